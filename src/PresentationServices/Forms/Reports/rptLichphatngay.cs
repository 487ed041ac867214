using System;
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch phát ngày gửi đài: các spot của ngày theo giờ, block, CUT và thứ tự, mã và tên băng, thời lượng (PrintReports.GetLichphatngay).
    /// </summary>
    public class rptLichphatngay : XtraReport
    {
        public rptLichphatngay()
        {
            DisplayName = "Lịch phát ngày (đài)";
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
                DisplayName = string.Format("Lịch phát ngày (đài) {0:dd/MM/yyyy}", value);
            }
        }
    }
}
