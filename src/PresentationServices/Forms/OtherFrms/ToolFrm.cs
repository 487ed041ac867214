using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Base of the tool dialogs: a strip of captioned inputs and commands above a result grid.
    /// </summary>
    public class ToolFrm : Form
    {
        #region Fields
        protected FlowLayoutPanel panel1;
        protected GridControl gridControl1;
        protected GridView gridView1;
        #endregion

        #region Constructors
        public ToolFrm()
        {
            this.panel1 = new FlowLayoutPanel();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.panel1.Dock = DockStyle.Top;
            this.panel1.AutoSize = true;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridControl1.MainView = this.gridView1;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.ClientSize = new Size(900, 520);
            this.StartPosition = FormStartPosition.CenterParent;
        }
        #endregion

        #region Methods
        /// <summary>
        /// A dialog that hides its grid takes the room of its fields, on one line.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!gridControl1.Visible)
                ClientSize = panel1.PreferredSize;
        }

        /// <summary>
        /// Adds an input with its caption to the strip.
        /// </summary>
        protected T Field<T>(string caption, T control) where T : Control
        {
            panel1.Controls.Add(new Label { Text = caption, AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            panel1.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Adds a box for a workbook's path, with a button that browses for it.
        /// </summary>
        protected TextEdit FileField(string caption)
        {
            TextEdit file = Field(caption, new TextEdit { Width = 260 });
            Command("...", delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Excel (*.xls;*.xlsx)|*.xls;*.xlsx" })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        file.Text = dialog.FileName;
            });
            return file;
        }

        /// <summary>
        /// Adds a command button to the strip.
        /// </summary>
        protected Button Command(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            panel1.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The booking schedules valid on a day of the period.
        /// </summary>
        protected static IList<BookSchedulerDTO> BooksOf(DateTime from, DateTime to)
        {
            return new UCManageBookSchedulerCtrl().Search(new List<SearchFilter>
            {
                new SearchFilter { FieldName = "[ValidFrom]", Operator = "<=", Value = to.Date.AddDays(1).AddSeconds(-1).ToString() },
                new SearchFilter { FieldName = "[ValidToDate]", Operator = ">=", Value = from.Date.ToString() }
            }).Cast<BookSchedulerDTO>().ToList();
        }

        /// <summary>
        /// Shows these fields of a view's rows: field name and caption, in pairs.
        /// </summary>
        protected static void Columns(GridView view, params string[] fields)
        {
            view.Columns.Clear();
            for (int i = 0; i < fields.Length; i += 2)
                view.Columns.Add(new GridColumn { FieldName = fields[i], Caption = fields[i + 1], Visible = true });
        }
        #endregion
    }
}
