/*
 * Sets up the discount GRP tracking report with a fixed title and eleven columns: the customer's
 * contact details, the contract and section codes, the year and month, the value and two
 * discounts.
 */
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Theo dõi discount GRP: per customer, section and month, the GRP value and the discounts.
    /// </summary>
    public class TheoDoiDiscountGRPRpt : XtraReport
    {
        public TheoDoiDiscountGRPRpt()
        {
            // The title is fixed and never carries a date, unlike DailySheet and rptPopup.
            DisplayName = "Theo dõi discount GRP";
            Columns.Add("Cus_PrintedName", "Khách hàng");
            Columns.Add("Cus_Address", "Địa chỉ");
            Columns.Add("Cus_Phone", "Điện thoại");
            Columns.Add("Cus_Fax", "Fax");
            Columns.Add("C_Code", "Hợp đồng");
            Columns.Add("CS_Code", "Điều khoản");
            // Year and Month together give the month of each row.
            Columns.Add("Year", "Năm");
            Columns.Add("Month", "Tháng");
            Columns.Add("Value", "Giá trị");
            Columns.Add("CS_Discount", "Chiết khấu");
            Columns.Add("CS_BonusDiscount", "Chiết khấu thưởng");
        }
    }
}
