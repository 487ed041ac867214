// Part of the stand-in for DevExpress XtraReports: XtraReport, previewed as a window listing the report's rows.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A report over DataSource. The stand-in's preview lists the rows of DataSource (a tab per table of a DataSet).</summary>
    public class XtraReport : Component
    {
        /// <summary>The report's data: a DataTable, a DataSet, a list or any other grid data source.</summary>
        public object DataSource { get; set; }

        /// <summary>The report's title: the caption of its preview window.</summary>
        public string DisplayName { get; set; }

        /// <summary>The columns the report shows (field name, caption) in order; none shows every field of the data.</summary>
        public IDictionary<string, string> Columns { get; } = new Dictionary<string, string>();

        /// <summary>Opens the preview window and returns at once.</summary>
        public void ShowPreview()
        {
            CreatePreview().Show();
        }

        /// <summary>Opens the preview window modally.</summary>
        public void ShowPreviewDialog()
        {
            using (Form form = CreatePreview())
            {
                form.ShowDialog();
            }
        }

        private Form CreatePreview()
        {
            Form form = new Form { Text = DisplayName ?? GetType().Name, Size = new Size(900, 600), StartPosition = FormStartPosition.CenterScreen };
            DataSet set = DataSource as DataSet;
            if (set != null && set.Tables.Count > 1)
            {
                TabControl tabs = new TabControl { Dock = DockStyle.Fill };
                foreach (DataTable table in set.Tables)
                {
                    TabPage page = new TabPage(table.TableName);
                    page.Controls.Add(CreateTable(table, Columns));
                    tabs.TabPages.Add(page);
                }
                form.Controls.Add(tabs);
            }
            else form.Controls.Add(CreateTable(set != null && set.Tables.Count == 1 ? set.Tables[0] : DataSource, Columns));
            return form;
        }

        private static DataGridView CreateTable(object data, IDictionary<string, string> columns)
        {
            DataGridView table = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells, AutoGenerateColumns = columns.Count == 0
            };
            foreach (KeyValuePair<string, string> column in columns)
                table.Columns.Add(new DataGridViewTextBoxColumn { Name = column.Key, DataPropertyName = column.Key, HeaderText = column.Value });
            table.DataSource = data;
            return table;
        }
    }
}
