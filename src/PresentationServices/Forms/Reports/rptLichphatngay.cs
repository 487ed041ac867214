namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch phát ngày gửi đài: các spot của ngày theo giờ, block, CUT và thứ tự, mã và tên băng, thời lượng (PrintReports.GetLichphatngay).
    /// </summary>
    public class rptLichphatngay : DailySheet
    {
        public rptLichphatngay()
            : base("Lịch phát ngày (đài)")
        {
        }
    }
}
