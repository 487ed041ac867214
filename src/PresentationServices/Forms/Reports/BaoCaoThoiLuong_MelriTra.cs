using DevExpress.XtraReports.UI;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Bảng theo dõi thời lượng phát sóng: per block and month, the minutes booked on each day against the block's maximum.
    /// </summary>
    public class BaoCaoThoiLuong_MelriTra : XtraReport
    {
        public BaoCaoThoiLuong_MelriTra()
        {
            DisplayName = "Bảng theo dõi thời lượng phát sóng";
            Columns.Add("Block", "Block");
            Columns.Add("BroadcastTime", "Giờ phát sóng");
            Columns.Add("MaxBlock", "Tối đa (phút)");
            Columns.Add("Year", "Năm");
            Columns.Add("SpotDate", "Tháng");
            for (int d = 1; d <= 31; d++)
                Columns.Add("date" + d, d.ToString());
        }
    }
}
