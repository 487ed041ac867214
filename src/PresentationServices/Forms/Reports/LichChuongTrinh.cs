namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch chương trình của một ngày: các chương trình phát vào thứ của ngày đó theo giờ (PrintReports.GetLichChuongTrinh).
    /// </summary>
    public class LichChuongTrinh : DailySheet
    {
        public LichChuongTrinh()
            : base("Lịch chương trình")
        {
        }
    }
}
