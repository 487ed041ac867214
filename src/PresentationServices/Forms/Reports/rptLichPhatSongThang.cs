using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Lịch phát sóng tháng: per customer, tape and CUT, the number of spots on each day of the month.
    /// </summary>
    public class rptLichPhatSongThang : XtraReport
    {
        public rptLichPhatSongThang()
        {
            DisplayName = "Lịch phát sóng tháng";
            Columns.Add("Customer", "Khách hàng");
            Columns.Add("Product", "Sản phẩm");
            Columns.Add("TapeCode", "Mã băng");
            Columns.Add("TapeName", "Tên băng");
            Columns.Add("Duration", "Thời lượng");
            Columns.Add("AdType", "Loại quảng cáo");
            Columns.Add("CUT", "CUT");
            for (int d = 1; d <= 31; d++)
                Columns.Add("date" + d, d.ToString());
            Columns.Add("SpotNum", "Số spot");
        }
    }
}
