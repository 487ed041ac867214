using System;
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch quảng bá of a day (popup, key logo, bảng chữ, trailer): its spots in broadcast order.
    /// </summary>
    public class rptPopup : XtraReport
    {
        private string _style;
        private DateTime _date;

        public rptPopup()
        {
            DisplayName = "Lịch quảng bá";
            Columns.Add("Time", "Giờ");
            Columns.Add("CUT", "CUT");
            Columns.Add("Customer", "Khách hàng");
            Columns.Add("Product", "Sản phẩm");
            Columns.Add("TapeCode", "Mã băng");
            Columns.Add("TapeName", "Tên băng");
            Columns.Add("Duration", "Thời lượng");
            Columns.Add("Position", "Vị trí");
        }

        /// <summary>
        /// Kind of the sheet ("popup", "trailer"...), named in its title.
        /// </summary>
        public string Style
        {
            get { return _style; }
            set
            {
                _style = value;
                Date = _date;
            }
        }

        /// <summary>
        /// Day of the sheet, named in its title after its kind.
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                DisplayName = string.Format("Lịch quảng bá {0} {1:dd/MM/yyyy}", _style, value);
            }
        }
    }
}
