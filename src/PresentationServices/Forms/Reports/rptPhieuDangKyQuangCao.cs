using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Phiếu đăng ký quảng cáo: per product and tape, the positions booked on each day of the month.
    /// </summary>
    public class rptPhieuDangKyQuangCao : XtraReport
    {
        /// <summary>
        /// What a row of the form stands for: a product, or a tape.
        /// </summary>
        public enum ShowStyle
        {
            Product,
            Tape
        }

        public rptPhieuDangKyQuangCao()
        {
            DisplayName = "Phiếu đăng ký quảng cáo";
            Columns.Add("STT", "STT");
            Columns.Add("Book", "Lịch book");
            Columns.Add("Product", "Sản phẩm");
            Columns.Add("TapeCode", "Mã băng");
            Columns.Add("TapeDur", "Thời lượng");
            for (int d = 1; d <= 31; d++)
                Columns.Add("date" + d, d.ToString());
            Columns.Add("SpotNum", "Số spot");
            Columns.Add("PriorityNum", "Số spot ưu tiên");
        }
    }
}
