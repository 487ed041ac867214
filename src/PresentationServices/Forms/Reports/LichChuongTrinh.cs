using System;
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch chương trình của một ngày: các chương trình phát vào thứ của ngày đó theo giờ (PrintReports.GetLichChuongTrinh).
    /// </summary>
    public class LichChuongTrinh : XtraReport
    {
        public LichChuongTrinh()
        {
            DisplayName = "Lịch chương trình";
        }

        /// <summary>
        /// Ngày của lịch in trên phiếu.
        /// </summary>
        public DateTime Date { get; set; }
    }
}
