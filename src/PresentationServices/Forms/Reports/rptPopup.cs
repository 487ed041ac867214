using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch quảng bá của một ngày (popup, trailer, key logo...): giờ, block, mã và tên băng, thời lượng.
    /// </summary>
    public class rptPopup : XtraReport
    {
        /// <summary>
        /// Kiểu lịch in trên phiếu, ví dụ "popup".
        /// </summary>
        public string Style { get; set; }
    }
}
