using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Phiếu hủy lịch phát sóng: các spot đã hủy của một ngày (PrintReports.GetPhieuHuyLichPhatSong_CYRAVIK).
    /// </summary>
    public class PhieuHuyLichPhatSong_CYRAVIK : XtraReport
    {
        public PhieuHuyLichPhatSong_CYRAVIK()
        {
            DisplayName = "Phiếu hủy lịch phát sóng";
        }
    }
}
