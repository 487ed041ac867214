using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Doanh thu phát sóng tổng hợp: per broadcast time, programme and CUT, the revenue and the spots of each month.
    /// </summary>
    public class rptDoanhThuPhatSong : XtraReport
    {
        public rptDoanhThuPhatSong()
        {
            DisplayName = "Doanh thu phát sóng tổng hợp";
            Columns.Add("BroadcastTime", "Giờ phát sóng");
            Columns.Add("Kênh", "Kênh");
            Columns.Add("B_PrintedName", "Chương trình");
            Columns.Add("BG_Code", "Nhóm block");
            Columns.Add("SB_Name", "CUT");
            string[] months = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            for (int m = 0; m < 12; m++)
            {
                Columns.Add(months[m], "Doanh thu T" + (m + 1));
                Columns.Add(months[m] + "Book", "Spot T" + (m + 1));
            }
        }
    }
}
