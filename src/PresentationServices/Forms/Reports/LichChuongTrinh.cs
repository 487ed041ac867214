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

        private DateTime _date;

        /// <summary>
        /// Ngày của lịch, in trong tiêu đề của phiếu.
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                DisplayName = string.Format("Lịch chương trình {0:dd/MM/yyyy}", value);
            }
        }
    }
}
