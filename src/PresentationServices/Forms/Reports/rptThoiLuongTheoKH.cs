using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Bảng tổng hợp đối chiếu thời lượng: per customer, the spots by tape length, the popups, the amount and the duration.
    /// </summary>
    public class rptThoiLuongTheoKH : XtraReport
    {
        public rptThoiLuongTheoKH()
        {
            DisplayName = "Bảng tổng hợp đối chiếu thời lượng";
            Columns.Add("Customer", "Khách hàng");
            foreach (string length in new[] { "1800", "600", "300", "180", "60", "45", "30", "15", "5" })
                Columns.Add("Spot" + length, length + "s");
            Columns.Add("Popup", "Popup");
            Columns.Add("Amount", "Thành tiền");
            Columns.Add("Duration", "Tổng thời lượng");
        }
    }
}
