/*
 * Defines the GRP sales listing by name and columns only. The constructor sets the display name
 * and adds seventeen columns, each pairing a data field name with its Vietnamese heading.
 */
using DevExpress.XtraReports.UI;

namespace TestProject
{
    /// <summary>
    /// Bảng kê bán GRP: per tape and month, the GRP asked, reached and billed, and its value.
    /// </summary>
    public class BangKeBanGRP : XtraReport
    {
        public BangKeBanGRP()
        {
            DisplayName = "Bảng kê bán GRP";
            Columns.Add("Cus_PrintedName", "Khách hàng");
            Columns.Add("C_Code", "Hợp đồng");
            Columns.Add("P_Name", "Sản phẩm");
            Columns.Add("T_Code", "Mã băng");
            Columns.Add("T_Name", "Tên băng");
            Columns.Add("T_Duration", "Thời lượng");
            Columns.Add("Year", "Năm");
            Columns.Add("Month", "Tháng");
            Columns.Add("Spots", "Số spot");
            // The GRP columns run from asked to maximum, reached and billed, and are followed by
            // CPRP and value.
            Columns.Add("CS_RequestRating", "GRP yêu cầu");
            Columns.Add("CS_MaxGRP", "GRP tối đa");
            Columns.Add("GPRP", "GRP đạt");
            Columns.Add("GrossGRP", "GRP tính tiền");
            Columns.Add("CPRP", "CPRP");
            Columns.Add("GrossValue", "Giá trị");
            Columns.Add("Discount", "Chiết khấu");
            Columns.Add("Emp", "Nhân viên");
        }
    }
}
