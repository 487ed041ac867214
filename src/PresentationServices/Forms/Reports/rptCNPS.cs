using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Chứng nhận phát sóng: per customer, section, tape and CUT, the positions of its spots on each day.
    /// </summary>
    public class rptCNPS : XtraReport
    {
        public rptCNPS()
        {
            DisplayName = "Chứng nhận phát sóng";
            Columns.Add("Customer", "Khách hàng");
            Columns.Add("SectionCode", "Điều khoản");
            Columns.Add("Product", "Sản phẩm");
            Columns.Add("TapeName", "Tên băng");
            Columns.Add("TapeCode", "Mã băng");
            Columns.Add("CUT", "CUT");
            for (int d = 1; d <= 31; d++)
                Columns.Add("date" + d, d.ToString());
        }
    }
}
