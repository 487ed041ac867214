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
                DisplayName = string.Format("Lịch phát ngày {0:dd/MM/yyyy}", value);
            }
        }
    }
}
