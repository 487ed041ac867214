using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.BusinessObject;
using TVAMS.PresentationServices.Forms.Reports;
using TVAMS.PresentationServices.ReportController;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// The filter of the certificate, registration and schedule reports: the report filter form without its
    /// report choices. Each Display method shows it modally, then runs its report on the channels ticked and
    /// previews it; the Get methods give a report's rows for the filter as it stands.
    /// </summary>
    public class CNPSFiltersFrm : ReportFilterFrm
    {
        #region Fields
        /// <summary>
        /// The spots (b), contracts (c), tapes (t) and CUTs (sb) the reports below read.
        /// </summary>
        private const string FROM = " from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID inner join vwTape t on b.BS_TapeID = t.T_ID inner join SubBlock sb on sb.ID = b.S_SubBlockID ";
        /// <summary>
        /// The ad type (a) of the spot's tape; @AdType -1 keeps every type.
        /// </summary>
        private const string AD_TYPE = "inner join Tape tp on tp.ID = b.BS_TapeID left join AdType a on a.ID = tp.AddTypeID where (@AdType = -1 or a.Style = @AdType) and ";
        private const string CUSTOMER = "isnull(nullif(c.Cus_PrintedName, ''), c.Cus_Name)";
        private const string ACTIVE = "b.SP_Status in (0, 1, 4)";
        private static readonly DateTime MIN_DATE = new DateTime(1900, 1, 1);
        #endregion

        #region Constructors
        public CNPSFiltersFrm()
        {
            SplitContainer split = (SplitContainer)Controls.Find("splitContainer1", true)[0];
            Control view = Controls.Find("simpleButton_View", true)[0];
            split.Panel1Collapsed = true;
            Width -= split.SplitterDistance + split.SplitterWidth;
            view.Visible = false;
            SimpleButton ok = new SimpleButton { Text = view.Text, Bounds = view.Bounds, Anchor = view.Anchor, DialogResult = DialogResult.OK };
            Controls.Add(ok);
            AcceptButton = ok;
            StartPosition = FormStartPosition.CenterScreen;
        }
        #endregion

        #region Reports
        /// <summary>
        /// Chứng nhận phát sóng of the spots of the period.
        /// </summary>
        public void DisplayCNPS()
        {
            if (Ask("Chứng nhận phát sóng"))
                Print(GetCNPS(), PrintCNPS);
        }

        /// <summary>
        /// A row per spot, its position in its day's column, in the order PrintCNPS merges them by tape and CUT.
        /// </summary>
        public DataSet GetCNPS()
        {
            return Run("select " + CUSTOMER + " as Customer, c.CS_Code as SectionCode, t.P_Name as Product, t.T_Name as TapeName, t.T_Code as TapeCode, sb.Name as CUT, "
                + Days("case when day(b.SP_BookDate) = {0} then b.SP_Position end as date{0}") + FROM + "where " + ACTIVE + Where
                + " order by 1, 2, 3, 4, 5, 6, b.SP_BookDate");
        }

        /// <summary>
        /// Phiếu đăng ký quảng cáo: the filter form's registration query, printed by PrintPhieuDangKy.
        /// </summary>
        public void DisplayPhieuDKQC()
        {
            if (Ask("Phiếu đăng ký quảng cáo"))
                Print(GetPhieuDKQC(), PrintPhieuDangKy);
        }

        /// <summary>
        /// Rows of the registration form.
        /// </summary>
        public DataSet GetPhieuDKQC()
        {
            return Run(PhieuDangKyQC);
        }

        /// <summary>
        /// Kiểm tra spot 1 ngày 1 băng: the registration form of the tapes (or products) that have more than one spot a day.
        /// </summary>
        public void CheckPhieuDKQC(rptPhieuDangKyQuangCao.ShowStyle style)
        {
            if (Ask("Kiểm tra spot 1 ngày 1 băng"))
                Print(GetCheckPhieuDKQC(style), ds => new rptPhieuDangKyQuangCao { DisplayName = Title, DataSource = ds.Tables[0] }.ShowPreview());
        }

        /// <summary>
        /// Per tape (or product) of style, its number of spots on each day that has more than one, and their total.
        /// </summary>
        public DataSet GetCheckPhieuDKQC(rptPhieuDangKyQuangCao.ShowStyle style)
        {
            bool tape = style == rptPhieuDangKyQuangCao.ShowStyle.Tape;
            string key = tape ? "t.T_Code" : "t.P_Name";
            return Run("select x.K as " + (tape ? "TapeCode, " : "Product, ") + Days("max(case when day(x.BookDate) = {0} then x.Num end) as date{0}")
                + ", sum(x.Num) as SpotNum from (select " + key + " as K, b.SP_BookDate as BookDate, count(*) as Num" + FROM + "where " + ACTIVE + Where
                + " group by " + key + ", b.SP_BookDate having count(*) > 1) x group by x.K order by x.K");
        }

        /// <summary>
        /// Bảng tổng kết quảng cáo: the filter form's summary of the ads and their priority positions.
        /// </summary>
        public void TongKetQuangCao()
        {
            Grid("BangTongKetQuangCaoVaViTriUT", "Bảng tổng kết quảng cáo", () => BangTongKetQuangCaoVaViTriUT);
        }

        /// <summary>
        /// Thông tin hợp đồng: the filter form's statement of the contracts.
        /// </summary>
        public void DisplayThongTinHopDong()
        {
            Grid("BangKeHopDong", "Thông tin hợp đồng", () => BangKeHopDong);
        }

        /// <summary>
        /// Bảng kê chi tiết: the filter form's detailed statement of the TV ads.
        /// </summary>
        public void DisplayBangKeChiTiet()
        {
            Grid("BangKeChiTietQuangCaoTH", "Bảng kê chi tiết quảng cáo truyền hình", () => BangKeChiTietQCTH);
        }

        /// <summary>
        /// Bảng thống kê lịch xóa: the spots of the period set to "5 - Xóa", per booking schedule and month.
        /// </summary>
        public void DisplayBangThongKeLichXoa()
        {
            Grid("BangThongKeLichXoa", "Bảng thống kê lịch xóa", () => LichXoa);
        }

        /// <summary>
        /// Rows of the deleted-schedule statistics.
        /// </summary>
        public DataSet GetBangThongKeLichXoa()
        {
            return Run(LichXoa);
        }

        /// <summary>
        /// Lịch phát sóng tháng of the ad type whose style is adType (-1: every type).
        /// </summary>
        public void DisplayLichPhatSongThang(int adType)
        {
            if (Ask("Lịch phát sóng tháng"))
                Print(GetLichPhatSongThang(adType), ds => new rptLichPhatSongThang { DataSource = ds.Tables[0] }.ShowPreview());
        }

        /// <summary>
        /// Per customer, tape and CUT, its number of spots on each day of the month.
        /// </summary>
        public DataSet GetLichPhatSongThang(int adType)
        {
            const string GROUP = CUSTOMER + ", t.P_Name, t.T_Code, t.T_Name, t.T_Duration, t.AT_Name, sb.Name";
            return Run("select " + CUSTOMER + " as Customer, t.P_Name as Product, t.T_Code as TapeCode, t.T_Name as TapeName, t.T_Duration as Duration, t.AT_Name as AdType, sb.Name as CUT, "
                + Days("sum(case when day(b.SP_BookDate) = {0} then 1 else 0 end) as date{0}") + ", count(*) as SpotNum" + FROM + AD_TYPE + ACTIVE + Where
                + " group by " + GROUP + " order by 1, 3, 7", adType);
        }

        /// <summary>
        /// Phiếu hủy lịch phát sóng: the spots of the period set to "2 - Hủy" or "3 - Hủy để điều chỉnh".
        /// </summary>
        public void DisplayPhieuHuyLichPhat()
        {
            Grid("PhieuHuyLichPhat", "Phiếu hủy lịch phát sóng", () => Slip("2, 3"));
        }

        /// <summary>
        /// Rows of the cancellation slip.
        /// </summary>
        public DataSet GetPhieuHuyLichPhat()
        {
            return Run(Slip("2, 3"));
        }

        /// <summary>
        /// Phiếu bổ sung lịch phát sóng: the spots of the period set to "1 - Bổ sung" or "4 - Điều chỉnh".
        /// </summary>
        public void DisplayPhieuBoSung()
        {
            Grid("PhieuBoSung", "Phiếu bổ sung lịch phát sóng", () => Slip("1, 4"));
        }

        /// <summary>
        /// Rows of the supplementary slip.
        /// </summary>
        public DataSet GetPhieuBoSung()
        {
            return Run(Slip("1, 4"));
        }

        /// <summary>
        /// Bảng kê bán GRP: the filter form's GRP statement.
        /// </summary>
        public void DisplayBangKeGRP()
        {
            if (Ask("Bảng kê bán GRP"))
                Print(GetBangKeGRP(), ds => new TestProject.BangKeBanGRP { DataSource = ds.Tables[0] }.ShowPreview());
        }

        /// <summary>
        /// Tổng hợp doanh thu quảng cáo GRP: the filter form's GRP revenue summary.
        /// </summary>
        public void DisplayTongHopDoanhThu()
        {
            if (Ask("Tổng hợp doanh thu quảng cáo GRP"))
                Print(GetTongHopDoanhThuGRP(), ds => new rptCPP { DataSource = ds.Tables[0] }.ShowPreview());
        }

        /// <summary>
        /// Bảng tổng hợp đối chiếu thời lượng, printed by PrintBaoCaoThoiLuong.
        /// </summary>
        public void DisplayDoiChieuThoiLuong()
        {
            if (Ask("Bảng tổng hợp đối chiếu thời lượng"))
                Print(GetDoiChieuThoiLuong(), PrintBaoCaoThoiLuong);
        }

        /// <summary>
        /// Per customer, its spots by tape length (Spot5: up to 5s … Spot1800: over 600s), its popups, their amount and summed duration.
        /// </summary>
        public DataSet GetDoiChieuThoiLuong()
        {
            int[] lengths = { 1800, 600, 300, 180, 60, 45, 30, 15, 5, 0 };
            string sql = "select " + CUSTOMER + " as Customer";
            for (int i = 0; i < 9; i++)
                sql += string.Format(", sum(case when t.T_Duration > {0}{1} then 1 else 0 end) as Spot{2}", lengths[i + 1], i == 0 ? "" : " and t.T_Duration <= " + lengths[i], lengths[i]);
            return Run(sql + ", sum(case when a.Style = " + (int)AdType.Poppup + " then 1 else 0 end) as Popup, cast(sum(b.SP_Amount) as int) as Amount, sum(t.T_Duration) as Duration"
                + FROM + AD_TYPE + ACTIVE + Where + " group by " + CUSTOMER + " order by 1");
        }

        /// <summary>
        /// Plan quảng cáo: per booking schedule and month, its spots, their duration and value.
        /// </summary>
        public void DisplayPlan()
        {
            Grid("Plan", "Plan quảng cáo", () => Plan);
        }

        /// <summary>
        /// Rows of the ad plan.
        /// </summary>
        public DataSet GetPlan()
        {
            return Run(Plan);
        }

        /// <summary>
        /// Lịch quảng bá of the popups on the first day of the period.
        /// </summary>
        public void DisplayPopup()
        {
            QuangBa((int)AdType.Poppup, "popup");
        }

        /// <summary>
        /// Lịch quảng bá of the key logos on the first day of the period.
        /// </summary>
        public void DisplayKeyLogo()
        {
            QuangBa((int)AdType.KeyLogo, "key logo");
        }

        /// <summary>
        /// Lịch quảng bá of the text panels (bảng chữ) on the first day of the period.
        /// </summary>
        public void DisplayWordPanel()
        {
            QuangBa((int)AdType.BangChu, "bảng chữ");
        }

        /// <summary>
        /// Lịch quảng bá of the trailers on the first day of the period.
        /// </summary>
        public void DisplayTrailer()
        {
            QuangBa(7, "trailer");
        }

        /// <summary>
        /// The spots of date on the current database whose tape's ad type has the style adType, in broadcast order.
        /// </summary>
        public DataSet GetLichQuangBa(int adType, DateTime date)
        {
            return Run("select convert(varchar(5), sb.StartTime, 14) as Time, sb.Name as CUT, " + CUSTOMER + " as Customer, t.P_Name as Product, t.T_Code as TapeCode, t.T_Name as TapeName, t.T_Duration as Duration, b.SP_Position as Position"
                + FROM + AD_TYPE + ACTIVE + Where + " order by sb.StartTime, b.SP_Ord", ReportQuery.Current, date.Date, date.Date, adType);
        }
        #endregion

        #region Queries
        private string LichXoa
        {
            get
            {
                const string GROUP = CUSTOMER + ", c.C_Code, b.BS_Code, t.T_Code, year(b.SP_BookDate), month(b.SP_BookDate)";
                return "select " + CUSTOMER + " as [Khách hàng], c.C_Code as [Hợp đồng], b.BS_Code as [Lịch book], t.T_Code as [Mã băng], year(b.SP_BookDate) as [Năm], month(b.SP_BookDate) as [Tháng], "
                    + "count(*) as [Số spot xóa], sum(t.T_Duration) as [Thời lượng], sum(b.SP_Amount) as [Giá trị]" + FROM + "where b.SP_Status = 5" + Where + " group by " + GROUP + " order by 1, 2, 3, 5, 6";
            }
        }

        private string Plan
        {
            get
            {
                const string GROUP = CUSTOMER + ", c.C_Code, c.CS_Code, b.BS_Code, t.P_Name, t.T_Code, t.T_Duration, year(b.SP_BookDate), month(b.SP_BookDate)";
                return "select " + CUSTOMER + " as [Khách hàng], c.C_Code as [Hợp đồng], c.CS_Code as [Điều khoản], b.BS_Code as [Lịch book], t.P_Name as [Sản phẩm], t.T_Code as [Mã băng], "
                    + "t.T_Duration as [Thời lượng băng], year(b.SP_BookDate) as [Năm], month(b.SP_BookDate) as [Tháng], count(*) as [Số spot], sum(t.T_Duration) as [Tổng thời lượng], sum(b.SP_Amount) as [Giá trị]"
                    + FROM + "where " + ACTIVE + Where + " group by " + GROUP + " order by 1, 2, 3, 4, 8, 9";
            }
        }

        /// <summary>
        /// The spots of a slip: those of the period whose status is one of statuses, by day and time.
        /// </summary>
        private string Slip(string statuses)
        {
            return "select b.SP_BookDate as [Ngày], convert(varchar(5), sb.StartTime, 14) as [Giờ], sb.Name as [CUT], " + CUSTOMER + " as [Khách hàng], c.C_Code as [Hợp đồng], b.BS_Code as [Lịch book], "
                + "t.T_Code as [Mã băng], t.T_Name as [Tên băng], t.T_Duration as [Thời lượng], b.SP_Position as [Vị trí], case b.SP_Status when 1 then N'Bổ sung' when 2 then N'Hủy' "
                + "when 3 then N'Hủy để điều chỉnh' else N'Điều chỉnh' end as [Tình trạng], b.SP_Note as [Ghi chú]" + FROM + "where b.SP_Status in (" + statuses + ")" + Where + " order by b.SP_BookDate, sb.StartTime";
        }

        /// <summary>
        /// The filter's conditions: the period, the customers chosen, the contract, section, booking schedule, product and tape.
        /// </summary>
        private string Where
        {
            get
            {
                return " and b.SP_BookDate between @From and @To and (@Contract is null or c.C_Code = @Contract) and (@Section is null or c.CS_Code = @Section)"
                    + " and (@Book is null or b.BS_Code = @Book) and (@Product is null or t.P_Code = @Product) and (@Tape is null or t.T_Code = @Tape) and "
                    + GetCustomersPara(ChooseType.Customer, "c.Cus_Code");
            }
        }

        /// <summary>
        /// The 31 columns of a monthly sheet, each made from format ({0}: the day).
        /// </summary>
        private static string Days(string format)
        {
            return string.Join(", ", Enumerable.Range(1, 31).Select(d => string.Format(format, d)));
        }

        /// <summary>
        /// Runs sql on the channels ticked, for the period of the filter.
        /// </summary>
        private DataSet Run(string sql, int adType = -1)
        {
            return Run(sql, getlistChanelChecked(), FromDate < MIN_DATE ? MIN_DATE : FromDate, ToDate < MIN_DATE ? DateTime.MaxValue.Date : ToDate, adType);
        }

        /// <summary>
        /// Runs sql on databases with the filter's values as its parameters.
        /// </summary>
        private DataSet Run(string sql, IList<string> databases, DateTime from, DateTime to, int adType)
        {
            return ReportQuery.Run(sql, databases, new SqlParameter("@From", from), new SqlParameter("@To", to), Code("@Contract", Contract), Code("@Section", ContractSection),
                Code("@Book", BookSchedule), Code("@Product", Product), Code("@Tape", Tape), new SqlParameter("@AdType", (object)adType));
        }

        private static SqlParameter Code(string name, string code)
        {
            return new SqlParameter(name, SqlDbType.NVarChar, 100) { Value = string.IsNullOrEmpty(code) ? (object)DBNull.Value : code };
        }
        #endregion

        #region Display
        /// <summary>
        /// Shows the filter modally under title; true when the user asks to view.
        /// </summary>
        private bool Ask(string title)
        {
            Title = title;
            Text = title;
            return ShowDialog() == DialogResult.OK;
        }

        private static void Print(DataSet data, Action<DataSet> print)
        {
            if (data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
                XtraMessageBox.Show("Không có dữ liệu");
            else
                print(data);
        }

        /// <summary>
        /// Asks for the filter, then previews the rows of query in a grid report named name.
        /// </summary>
        private void Grid(string id, string name, Func<string> query)
        {
            if (!Ask(name))
                return;
            CurrentReport = new ReportName { ID = id, Name = name, Query = query() };
            new GridDataRpt().Execute(this, Run(CurrentReport.Query));
        }

        private void QuangBa(int adType, string style)
        {
            if (Ask("Lịch quảng bá " + style))
                Print(GetLichQuangBa(adType, FromDate), ds => new rptPopup { Style = style, Date = FromDate, DataSource = ds.Tables[0] }.ShowPreview());
        }
        #endregion
    }
}
