namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch phát ngày (bản nội bộ): các spot của ngày theo giờ, block, CUT và thứ tự, với khách hàng, lịch book và ghi chú (PrintReports.GetLichphatngay2).
    /// </summary>
    public class LichPhatNgay2 : DailySheet
    {
        public LichPhatNgay2()
            : base("Lịch phát ngày")
        {
        }
    }
}
