using System;
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// A sheet of one day, titled with its name and, once set, its date.
    /// </summary>
    public class DailySheet : XtraReport
    {
        private readonly string _title;
        private DateTime _date;

        protected DailySheet(string title)
        {
            _title = title;
            DisplayName = title;
        }

        /// <summary>
        /// Ngày của lịch, in trong tiêu đề của phiếu.
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set
            {
                _date = value;
                DisplayName = string.Format("{0} {1:dd/MM/yyyy}", _title, value);
            }
        }
    }
}
