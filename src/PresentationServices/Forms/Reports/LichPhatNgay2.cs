using System;
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch phát ngày (bản nội bộ): các spot của ngày theo giờ, block, CUT và thứ tự, với khách hàng, lịch book và ghi chú (PrintReports.GetLichphatngay2).
    /// </summary>
    public class LichPhatNgay2 : XtraReport
    {
        public LichPhatNgay2()
        {
            DisplayName = "Lịch phát ngày";
        }

        /// <summary>
        /// Ngày của lịch in trên phiếu.
        /// </summary>
        public DateTime Date { get; set; }
    }
}
