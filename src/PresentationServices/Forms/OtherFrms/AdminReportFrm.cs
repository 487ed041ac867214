/*
 * Builds a per-customer summary for a date range: the number of booking schedules, the number of
 * spots and their amount, from one grouped SQL query. Xem runs the query with the two dates as
 * parameters and keeps the result table in _data, which the grid binds and In later previews as a
 * report. Printing before any view, or after one that returned no rows, shows a message instead.
 * The In button is enabled only with the AdminReports print permission.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using TVAMS.PresentationServices.ReportController;
using TVAMS.Security;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Báo cáo thống kê: for a period, per customer, the number of booking schedules with spots in it, of
    /// those spots and their amount, in a grid that can be printed.
    /// </summary>
    public class AdminReportFrm : Form
    {
        #region Fields
        private const string QUERY = "select cus.Code as [Mã khách hàng], cus.Name as [Khách hàng], count(distinct bs.ID) as [Số lịch book], count(sp.ID) as [Số spot], "
            + "sum(sp.Amount) as [Thành tiền] from Spot sp inner join BookScheduler bs on bs.ID = sp.BookScheudlerID inner join ContractSection cs on cs.ID = bs.ContractSectionID "
            + "inner join Contract ct on ct.ID = cs.ContractID inner join Customer cus on cus.ID = ct.CustomerID "
            + "where sp.Status in (0, 1, 4) and sp.BookDate between @From and @To group by cus.Code, cus.Name order by cus.Code";
        private DateEdit dateEdit_From;
        private DateEdit dateEdit_To;
        private SimpleButton simpleButton_View;
        private SimpleButton simpleButton_Print;
        private GridControl gridControl1;
        private GridView gridView1;
        private DataTable _data;
        #endregion

        #region Constructors
        public AdminReportFrm()
        {
            InitializeComponent();
            dateEdit_From.DateTime = DateTimeUtil.GetFirstDateOfMonth(DateTime.Today);
            dateEdit_To.DateTime = DateTimeUtil.GetLastDateOfMonth(DateTime.Today);
            // This is read once at construction, so a permission change shows only in a newly
            // opened form.
            simpleButton_Print.Enabled = SecurityManager.GetPermission("AdminReports").CanPrintReport;
        }

        private void InitializeComponent()
        {
            Panel top = new Panel { Dock = DockStyle.Top, Height = 44 };
            this.dateEdit_From = new DateEdit { Location = new Point(70, 12), Size = new Size(120, 20) };
            this.dateEdit_To = new DateEdit { Location = new Point(265, 12), Size = new Size(120, 20) };
            this.simpleButton_View = new SimpleButton { Location = new Point(400, 10), Text = "Xem" };
            this.simpleButton_Print = new SimpleButton { Location = new Point(485, 10), Text = "In" };
            this.gridControl1 = new GridControl { Dock = DockStyle.Fill };
            this.gridView1 = new GridView();
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.Add(this.gridView1);
            this.gridView1.OptionsBehavior.Editable = false;
            this.simpleButton_View.Click += new EventHandler(this.simpleButton_View_Click);
            this.simpleButton_Print.Click += new EventHandler(this.simpleButton_Print_Click);
            top.Controls.AddRange(new Control[] { new LabelControl { Text = "Từ ngày", Location = new Point(12, 15), AutoSize = true }, this.dateEdit_From,
                new LabelControl { Text = "Đến ngày", Location = new Point(205, 15), AutoSize = true }, this.dateEdit_To, this.simpleButton_View, this.simpleButton_Print });
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(top);
            this.ClientSize = new Size(760, 480);
            this.Text = "Báo cáo thống kê";
        }
        #endregion

        #region Handlers
        private void simpleButton_View_Click(object sender, EventArgs e)
        {
            // Tables[0] holds the grouped rows. The table is kept so that printing reuses exactly
            // what the grid shows, without querying again.
            _data = ReportQuery.Run(QUERY, ReportQuery.Current, new SqlParameter("@From", dateEdit_From.DateTime), new SqlParameter("@To", dateEdit_To.DateTime)).Tables[0];
            gridControl1.DataSource = _data;
        }

        private void simpleButton_Print_Click(object sender, EventArgs e)
        {
            // Covers both cases: Xem never pressed (null) and a period with no rows.
            if (_data == null || _data.Rows.Count == 0)
                XtraMessageBox.Show("Không có dữ liệu");
            else
                new XtraReport { DisplayName = Text, DataSource = _data }.ShowPreview();
        }
        #endregion
    }
}
