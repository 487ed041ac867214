/*
 * Declares the columns of the GRP revenue summary in display order. Customer, contract, product
 * and tape identify the row, year and month place it in time, and then come the spot count, GRP
 * figures, cost per rating point, value, discount, employee, channel and job code. Each
 * Columns.Add call pairs a data field name with the caption shown above it.
 */
using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Tổng hợp doanh thu quảng cáo GRP: per tape and month, the GRP bought and its value (cost per rating point).
    /// </summary>
    public class rptCPP : XtraReport
    {
        public rptCPP()
        {
            DisplayName = "Tổng hợp doanh thu quảng cáo GRP";
            Columns.Add("Cus_PrintedName", "Khách hàng");
            Columns.Add("C_Code", "Hợp đồng");
            Columns.Add("P_Name", "Sản phẩm");
            Columns.Add("P_BrandName", "Nhãn hiệu");
            Columns.Add("TapeCode", "Mã băng");
            Columns.Add("TapeName", "Tên băng");
            Columns.Add("Duration", "Thời lượng");
            Columns.Add("Campaign", "Chiến dịch");
            Columns.Add("Year", "Năm");
            Columns.Add("Month", "Tháng");
            Columns.Add("Spots", "Số spot");
            Columns.Add("CS_RequestRating", "GRP yêu cầu");
            Columns.Add("CS_MaxGRP", "GRP tối đa");
            // The data must carry a field named exactly "GPRP" for this column to bind.
            Columns.Add("GPRP", "GRP đạt");
            Columns.Add("GrossGRP", "GRP tính tiền");
            Columns.Add("CPRP", "CPRP");
            Columns.Add("GrossValue", "Giá trị");
            Columns.Add("Discount", "Chiết khấu");
            Columns.Add("Emp", "Nhân viên");
            Columns.Add("ChannelCode", "Kênh");
            Columns.Add("JobCode", "Job code");
        }
    }
}
