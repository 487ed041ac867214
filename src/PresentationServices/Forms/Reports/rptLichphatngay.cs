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

        /// <summary>
        /// Ngày của lịch in trên phiếu.
        /// </summary>
        public DateTime Date { get; set; }
    }
}
