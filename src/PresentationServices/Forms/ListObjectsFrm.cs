using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;

namespace TVAMS.PresentationServices.Forms
{
    /// <summary>
    /// Base of the list forms: a grid of its controller's models (the properties of ObjType that
    /// have a Description), a search panel, and Add/Edit/Delete through its detail form. In the
    /// browse modes it is a modal picker that returns the chosen rows.
    /// </summary>
    public class ListObjectsFrm : Form
    {
        #region Fields
        protected UIListCtrl _uICtrl;
        protected SplitContainer splitContainer_Main;
        protected SplitContainer splitContainer_List;
        protected GridControl gridControl1;
        protected GridView gridView1;
        /// <summary>
        /// Column that holds the ParentID of a row, e.g. "[ContractID]"; null when rows have no host.
        /// </summary>
        protected string _parentField;
        private FlowLayoutPanel _searchPanel;
        private readonly Dictionary<string, TextBox> _searchBoxes = new Dictionary<string, TextBox>();
        private string _quickText = "";
        private IList _rows;
        private string _businessObject;
        private string _info;
        #endregion

        #region Constructors
        public ListObjectsFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.splitContainer_Main = new SplitContainer();
            this.splitContainer_List = new SplitContainer();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this._searchPanel = new FlowLayoutPanel();
            this.splitContainer_Main.Panel1.SuspendLayout();
            this.splitContainer_Main.Panel2.SuspendLayout();
            this.splitContainer_Main.SuspendLayout();
            this.splitContainer_List.Panel2.SuspendLayout();
            this.splitContainer_List.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer_Main.Dock = DockStyle.Fill;
            this.splitContainer_Main.Orientation = Orientation.Horizontal;
            this.splitContainer_Main.Panel1Collapsed = true;
            this.splitContainer_Main.Panel1.Controls.Add(this._searchPanel);
            this.splitContainer_Main.Panel2.Controls.Add(this.splitContainer_List);
            this.splitContainer_Main.Size = new Size(859, 514);
            this._searchPanel.Dock = DockStyle.Fill;
            this.splitContainer_List.Dock = DockStyle.Fill;
            this.splitContainer_List.Panel1Collapsed = true;
            this.splitContainer_List.Panel2.Controls.Add(this.gridControl1);
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.ViewCollection.Add(this.gridView1);
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.DoubleClick += new EventHandler(this.gridView1_DoubleClick);
            this.gridView1.KeyDown += new KeyEventHandler(this.gridView1_KeyDown);
            this.gridView1.FocusedRowChanged += delegate { ShowRowButtons(); };
            this.ClientSize = new Size(859, 514);
            this.Controls.Add(this.splitContainer_Main);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.ListObjectsFrm_Load);
            this.splitContainer_Main.Panel1.ResumeLayout(false);
            this.splitContainer_Main.Panel2.ResumeLayout(false);
            this.splitContainer_Main.ResumeLayout(false);
            this.splitContainer_List.Panel2.ResumeLayout(false);
            this.splitContainer_List.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Name of the kind of object shown; the window is captioned "Danh sách" and this name.
        /// </summary>
        public string Info
        {
            get { return _info; }
            set
            {
                _info = value;
                Text = "Danh sách " + value;
            }
        }

        /// <summary>
        /// Resource key of the permission; by default the class name less ListFrm/ListFrm2.
        /// </summary>
        public string BusinessObject
        {
            get { return _businessObject ?? GetType().Name.Replace("ListFrm2", "").Replace("ListFrm", ""); }
            set { _businessObject = value; }
        }

        public DetailFrm DetailFrm { get; set; }

        /// <summary>
        /// The main window of this MDI child; null for a picker.
        /// </summary>
        public MainFrm ParentFrm { get; set; }

        public Permission Permission
        {
            get { return SecurityManager.GetPermission(BusinessObject); }
        }

        public ListFrmMode Mode { get; set; }

        /// <summary>
        /// Host object whose rows are listed (e.g. the contract of the sections).
        /// </summary>
        public Guid ParentID { get; set; }

        /// <summary>
        /// Rows chosen in a browse mode.
        /// </summary>
        public IList<ObjectModel> SelectedObjects { get; private set; }

        protected ObjectModel FocusedObject
        {
            get
            {
                int row = gridView1.FocusedRowHandle;
                return row >= 0 && row < _uICtrl.ObjModels.Count ? _uICtrl.ObjModels[row] : null;
            }
        }
        #endregion

        #region Data
        /// <summary>
        /// Runs the search and binds its rows to the grid.
        /// </summary>
        protected virtual void BindData()
        {
            _uICtrl.Search(GetSearchString());
            _rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(_uICtrl.ObjType));
            RefreshDataSource();
            gridControl1.DataSource = _rows;
        }

        /// <summary>
        /// Copies the controller's rows into the list the grid is bound to.
        /// </summary>
        protected virtual void RefreshDataSource()
        {
            _rows.Clear();
            foreach (ObjectModel model in _uICtrl.ObjModels)
                _rows.Add(model);
        }

        /// <summary>
        /// Reruns the last search and redraws the grid.
        /// </summary>
        protected void Reload()
        {
            if (_quickText.Length > 0)
                _uICtrl.QuickSearch(_quickText, GetSearchString());
            else
                _uICtrl.Search(GetSearchString());
            RefreshDataSource();
            gridView1.RefreshData();
            RowsBound();
        }

        /// <summary>
        /// Tells the main window the row count and which record buttons apply.
        /// </summary>
        private void RowsBound()
        {
            if (ParentFrm != null)
                ParentFrm.UpdateRowCount(gridView1.RowCount);
            ShowRowButtons();
        }

        /// <summary>
        /// Edit and Delete of the main window follow the permission and the focused row.
        /// </summary>
        private void ShowRowButtons()
        {
            if (ParentFrm == null)
                return;
            bool row = FocusedObject != null;
            Permission permission = Permission;
            ParentFrm.ShowEditBt(row && permission.CanUpdate);
            ParentFrm.ShowDelBt(row && permission.CanDelete);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            ShowRowButtons();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (ParentFrm != null)
                ParentFrm.CloseMe(this);
        }

        /// <summary>
        /// Filters of the search panel (LIKE) and of ParentID.
        /// </summary>
        protected IList<SearchFilter> GetSearchString()
        {
            List<SearchFilter> filters = _searchBoxes.Where(b => b.Value.Text.Trim().Length > 0)
                .Select(b => new SearchFilter { FieldName = b.Key, Operator = "LIKE", Value = b.Value.Text.Trim() }).ToList();
            if (_parentField != null && ParentID != Guid.Empty)
                filters.Add(new SearchFilter { FieldName = _parentField, Operator = "=", Value = ParentID.ToString() });
            return filters;
        }

        private void ListObjectsFrm_Load(object sender, EventArgs e)
        {
            if (gridView1.Columns.Count == 0)
                AddColumns(gridView1, _uICtrl.ObjType);
            BindData();
            RowsBound();
        }

        /// <summary>
        /// A column per property of type that has a Description (its caption); Guid ones hidden.
        /// </summary>
        public static void AddColumns(GridView view, Type type)
        {
            foreach (PropertyInfo property in type.GetProperties())
            {
                DescriptionAttribute caption = (DescriptionAttribute)Attribute.GetCustomAttribute(property, typeof(DescriptionAttribute));
                if (caption != null)
                    view.Columns.Add(new GridColumn { FieldName = property.Name, Caption = caption.Description, Visible = property.PropertyType != typeof(Guid) });
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Creates the detail form XFrm of DetailFrms for a list form XListFrm once.
        /// </summary>
        public virtual void LoadDetailFrm()
        {
            if (this.DetailFrm == null)
            {
                this.DetailFrm = (DetailFrm)Activator.CreateInstance(GetType().Assembly.GetType(typeof(DetailFrm).Namespace + "." + BusinessObject + "Frm", true));
                this.DetailFrm.BusinessObject = this.BusinessObject;
                this.DetailFrm.Info = this.Info;
            }
        }

        public virtual void Add()
        {
            if (!Permission.CanCreate)
            {
                XtraMessageBox.Show("Bạn không có quyền thêm " + Info);
                return;
            }
            LoadDetailFrm();
            DetailFrm.ParentID = ParentID;
            DetailFrm.DisplayNew();
            Reload();
        }

        public virtual void Edit()
        {
            ObjectModel model = FocusedObject;
            if (model == null)
                return;
            LoadDetailFrm();
            DetailFrm.ParentID = ParentID;
            DetailFrm.Display(model.GetID());
            Reload();
        }

        public virtual void Delete()
        {
            ObjectModel model = FocusedObject;
            if (model == null)
                return;
            if (!Permission.CanDelete)
            {
                XtraMessageBox.Show("Bạn không có quyền xóa " + Info);
                return;
            }
            if (XtraMessageBox.Show("Xóa " + Info + " " + GetDisplayText(model) + "?", Info, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (!_uICtrl.Delete(model.GetID()))
                XtraMessageBox.Show(String.Join(Environment.NewLine, _uICtrl.ValidationErrors), Info, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Reload();
        }

        /// <summary>
        /// The shown columns of the rows in a report preview titled as the window.
        /// </summary>
        public virtual void Print()
        {
            DataTable table = new DataTable(Info);
            IList<GridColumn> columns = gridView1.VisibleColumns;
            foreach (GridColumn column in columns)
                table.Columns.Add(column.Caption);
            for (int row = 0; row < gridView1.RowCount; row++)
                table.Rows.Add(columns.Select(c => Convert.ToString(gridView1.GetRowCellValue(row, c.FieldName))).ToArray());
            XtraReport report = new XtraReport { DisplayName = Text };
            report.DataSource = table;
            report.ShowPreview();
        }

        /// <summary>
        /// Lets the user tick the columns to show.
        /// </summary>
        public virtual void SelectColumns()
        {
            using (Form dialog = new Form { Text = "Chọn cột", StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                foreach (GridColumn column in gridView1.Columns)
                    list.Items.Add(column.Caption, column.Visible);
                dialog.Controls.Add(list);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                for (int i = 0; i < gridView1.Columns.Count; i++)
                    gridView1.Columns[i].Visible = list.GetItemChecked(i);
            }
        }

        /// <summary>
        /// Shows the search panel: a box per field of the search file.
        /// </summary>
        public virtual void ShowSearch()
        {
            if (_searchBoxes.Count == 0)
            {
                foreach (KeyValuePair<string, string> field in _uICtrl.GetSearchFields())
                {
                    _searchPanel.Controls.Add(new Label { Text = field.Value, AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
                    _searchBoxes[field.Key] = new TextBox();
                    _searchPanel.Controls.Add(_searchBoxes[field.Key]);
                }
                Button search = new Button { Text = "Tìm" };
                search.Click += delegate { _quickText = ""; Reload(); };
                _searchPanel.Controls.Add(search);
            }
            splitContainer_Main.Panel1Collapsed = false;
            splitContainer_Main.SplitterDistance = 40;
        }

        /// <summary>
        /// Rows in which any search field (code, name...) holds the text.
        /// </summary>
        public virtual void QuickSearch(string text)
        {
            _quickText = (text ?? "").Trim();
            Reload();
        }

        /// <summary>
        /// "code - name" of the object a typed text names.
        /// </summary>
        public string GetFullCode(string text)
        {
            return _uICtrl.GetFullCode(text);
        }

        /// <summary>
        /// "code - name" of a row, or its code where it has no name.
        /// </summary>
        public static string GetDisplayText(ObjectModel model)
        {
            PropertyInfo code = model.GetType().GetProperty("Code");
            PropertyInfo name = model.GetType().GetProperty("Name");
            if (code == null)
                return model.GetID().ToString();
            string text = Convert.ToString(code.GetValue(model, null));
            return name == null ? text : ObjectModel.ToCode(text, Convert.ToString(name.GetValue(model, null)));
        }

        /// <summary>
        /// In a browse mode, returns the focused row (or the selected rows) and closes.
        /// </summary>
        private void Choose()
        {
            if (Mode == ListFrmMode.MultilBrowse)
                SelectedObjects = gridView1.GetSelectedRows().Select(r => _uICtrl.ObjModels[r]).ToList();
            else
                SelectedObjects = FocusedObject == null ? new List<ObjectModel>() : new List<ObjectModel> { FocusedObject };
            DialogResult = DialogResult.OK;
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (Mode == ListFrmMode.SingleBrowse || Mode == ListFrmMode.MultilBrowse)
                Choose();
            else if (Permission.CanUpdate || Permission.CanRead)
                Edit();
        }

        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                gridView1_DoubleClick(sender, e);
        }
        #endregion

        #region IUIListCommon Members
        /// <summary>
        /// Dictionary of a coded field; none by default.
        /// </summary>
        public virtual object GetDictionary(string name)
        {
            return null;
        }
        #endregion
    }
}
