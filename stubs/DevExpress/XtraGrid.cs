// Part of the stand-in for DevExpress WinForms: XtraGrid (grid control, grid view, columns, events, localizer).
// GridControl hosts a DataGridView in virtual mode that its main GridView fills and drives; rows are never
// sorted, filtered or grouped, so a row handle is the index of the row in the data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>A level of the grid's level tree (designer value).</summary>
    public class GridLevelNode
    {
        public string RelationName { get; set; }
    }

    /// <summary>The grid's level tree (designer value).</summary>
    public class GridLevelTree
    {
        public ItemCollection<GridLevelNode> Nodes { get; } = new ItemCollection<GridLevelNode>(null, null);
    }

    /// <summary>Shows the rows of DataSource (an IList, IListSource, DataTable or DataSet) through its MainView.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>Handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;
        /// <summary>Handle of the auto filter row.</summary>
        public const int AutoFilterRowHandle = -999997;

        internal readonly DataGridView Table = new DataGridView();
        internal int InitCount;
        private object _dataSource;
        private IList _list;
        private BaseView _mainView;

        public GridControl()
        {
            ViewCollection = new ItemCollection<BaseView>(v => v.GridControl = this, null);
            Table.Dock = DockStyle.Fill;
            Table.VirtualMode = true;
            Table.AllowUserToAddRows = false;
            Table.AllowUserToDeleteRows = false;
            Table.AllowUserToOrderColumns = false;
            Table.CellValueNeeded += (s, e) => View?.OnCellValueNeeded(e);
            Table.CellValuePushed += (s, e) => View?.OnCellValuePushed(e);
            Table.CellBeginEdit += (s, e) => View?.OnCellBeginEdit(e);
            Table.CellPainting += (s, e) => View?.OnCellPainting(e);
            Table.CurrentCellChanged += (s, e) => View?.OnCurrentCellChanged();
            Table.CellMouseClick += (s, e) => View?.OnCellMouseClick(e, 1);
            Table.CellMouseDoubleClick += (s, e) => View?.OnCellMouseClick(e, 2);
            Table.DoubleClick += (s, e) => View?.OnDoubleClick(e);
            Table.KeyDown += (s, e) => View?.OnKeyDown(e);
            Table.KeyUp += (s, e) => View?.OnKeyUp(e);
            Controls.Add(Table);
        }

        protected override Size DefaultSize { get { return new Size(400, 200); } }

        private GridView View { get { return _mainView as GridView; } }

        /// <summary>The rows of DataSource, or null.</summary>
        internal IList List { get { return _list; } }

        /// <summary>The data shown; a list that raises ListChanged is re-read when it changes.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                IBindingList old = _list as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                _dataSource = value;
                DataSet set = value as DataSet;
                IListSource source = value as IListSource;
                _list = set != null ? (set.Tables.Count > 0 ? set.Tables[0].DefaultView : null) : source != null ? source.GetList() : value as IList;
                IBindingList list = _list as IBindingList;
                if (list != null) list.ListChanged += OnListChanged;
                if (_mainView != null) _mainView.OnDataSourceChanged();
            }
        }

        /// <summary>The view that shows the data.</summary>
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value == null) return;
                value.GridControl = this;
                value.OnDataSourceChanged();
            }
        }

        public ItemCollection<BaseView> ViewCollection { get; }
        public ItemCollection<RepositoryItem> RepositoryItems { get; } = new ItemCollection<RepositoryItem>(null, null);
        /// <summary>
        /// LevelTree and ViewCollection are kept, but only MainView is ever shown. No detail view
        /// opens for a relation, unlike DevExpress.
        /// </summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (_mainView != null) _mainView.OnDataSourceChanged();
        }

        /// <summary>Writes the main view's shown columns (captions, then the rows' values) to an .xlsx file, through ClosedXML.</summary>
        public void ExportToXlsx(string filePath)
        {
            GridView view = View;
            using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook())
            {
                ClosedXML.Excel.IXLWorksheet sheet = book.Worksheets.Add("Sheet1");
                for (int c = 0; c < view.VisibleColumns.Count; c++)
                {
                    sheet.Cell(1, c + 1).Value = view.VisibleColumns[c].GetTextCaption();
                    for (int r = 0; r < view.RowCount; r++)
                        sheet.Cell(r + 2, c + 1).Value = ClosedXML.Excel.XLCellValue.FromObject(view.GetRowCellValue(r, view.VisibleColumns[c].FieldName));
                }
                book.SaveAs(filePath);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            InitCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (--InitCount == 0 && _mainView != null) _mainView.OnDataSourceChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>Texts the grid shows.</summary>
    public enum GridStringId { GridGroupPanelText }

    /// <summary>Supplies the grid's texts; the program installs a translated subclass as Active.</summary>
    public class GridLocalizer
    {
        /// <summary>The localizer in use.</summary>
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        /// <summary>Text for an id (English by default).</summary>
        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.GridGroupPanelText: return "Drag a column header here to group by that column";
                default: return id.ToString();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Always }

    /// <summary>Base of the grid's views.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        internal int InitCount;

        public string Name { get; set; }

        /// <summary>The grid control that owns the view.</summary>
        public GridControl GridControl { get; set; }

        /// <summary>Re-reads the data source and shows it.</summary>
        internal abstract void OnDataSourceChanged();

        void ISupportInitialize.BeginInit()
        {
            InitCount++;
        }

        void ISupportInitialize.EndInit()
        {
            if (--InitCount == 0) OnDataSourceChanged();
        }
    }

    /// <summary>A cell: row handle and column.</summary>
    public class GridCell
    {
        public GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>Lets the program paint a cell; Handled = true skips the default painting.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, Rectangle bounds, int rowHandle, GridColumn column, string displayText, AppearanceObject appearance)
        {
            Graphics = graphics;
            Bounds = bounds;
            RowHandle = rowHandle;
            Column = column;
            DisplayText = displayText;
            Appearance = appearance;
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public string DisplayText { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>The focused row moved.</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Only the new handle is carried. DevExpress also passes the previously focused row
        /// handle.
        /// </summary>
        public FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>Asks for (IsGetData) or hands over (otherwise) the value of an unbound column's cell.</summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int rowHandle, object value, bool isGetData)
        {
            Column = column;
            RowHandle = rowHandle;
            IsGetData = isGetData;
            Value = value;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public bool IsGetData { get; }
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left }

    /// <summary>What the user may do with a column.</summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
    }

    /// <summary>A column of a grid view: a data field (FieldName) or an unbound column.</summary>
    public class GridColumn : Component
    {
        private readonly FormatInfo _displayFormat = new FormatInfo();
        private string _caption = "";
        private string _fieldName = "";
        private int _width = 75;
        private FixedStyle _fixed;
        private UnboundColumnType _unboundType;
        internal int VisibleKey = -1;
        internal GridView View;

        public GridColumn()
        {
            _displayFormat.Changed += delegate { Changed(false); };
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// ColumnEdit is stored, but every cell is still shown and edited as plain text. DevExpress
        /// uses the repository item as the column's in-place editor.
        /// </summary>
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public FormatInfo DisplayFormat { get { return _displayFormat; } }
        /// <summary>
        /// The grid view here never uses AppearanceHeader or AppearanceCell when it draws.
        /// DevExpress paints headers and cells with them.
        /// </summary>
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public string Caption { get { return _caption; } set { _caption = value ?? ""; Changed(false); } }
        public string FieldName { get { return _fieldName; } set { _fieldName = value ?? ""; Changed(false); } }
        public int Width { get { return _width; } set { _width = value; Changed(false); } }
        public UnboundColumnType UnboundType { get { return _unboundType; } set { _unboundType = value; Changed(false); } }
        public FixedStyle Fixed { get { return _fixed; } set { _fixed = value; Changed(true); } }

        /// <summary>Position in the view's Columns; -1 when in no view.</summary>
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        /// <summary>Whether the column is shown; showing it puts it last.</summary>
        public bool Visible
        {
            get { return VisibleKey >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        /// <summary>Position among the shown columns, -1 when hidden; setting it moves the column there.</summary>
        public int VisibleIndex
        {
            get { return View == null ? VisibleKey : View.VisibleColumns.IndexOf(this); }
            set
            {
                VisibleKey = value < 0 ? -1 : value;
                if (View != null)
                {
                    List<GridColumn> order = View.VisibleColumns.Where(c => c != this).ToList();
                    if (value >= 0) order.Insert(Math.Min(value, order.Count), this);
                    for (int i = 0; i < order.Count; i++) order[i].VisibleKey = i;
                }
                Changed(true);
            }
        }

        /// <summary>The header text: Caption, or the field name split into words.</summary>
        public string GetTextCaption()
        {
            return _caption.Length > 0 ? _caption : Regex.Replace(_fieldName, "(?<=[a-z])(?=[A-Z])", " ");
        }

        private void Changed(bool layout)
        {
            if (View != null) View.OnColumnChanged(this, layout);
        }
    }

    /// <summary>The columns of a grid view.</summary>
    public class GridColumnCollection : ItemCollection<GridColumn>
    {
        internal GridColumnCollection(GridView view) : base(c => c.View = view, () => view.OnColumnChanged(null, true))
        {
        }

        /// <summary>Adds a new hidden column and returns it.</summary>
        public GridColumn Add()
        {
            GridColumn column = new GridColumn();
            Add(column);
            return column;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    public class GridOptionsBehavior
    {
        /// <summary>Whether cells can be edited.</summary>
        public bool Editable { get; set; } = true;
        /// <summary>
        /// Incremental search is never applied here, whatever AllowIncrementalSearch says.
        /// </summary>
        public bool AllowIncrementalSearch { get; set; }
    }

    public class GridOptionsCustomization
    {
        /// <summary>
        /// The grid view here never applies these settings, and all of them start false. DevExpress
        /// lets users move and sort columns by default.
        /// </summary>
        public bool AllowColumnMoving { get; set; }
        public bool AllowQuickHideColumns { get; set; }
        public bool AllowSort { get; set; }
    }

    public class GridOptionsHint
    {
        /// <summary>
        /// Cell hints are never shown here, whatever ShowCellHints says.
        /// </summary>
        public bool ShowCellHints { get; set; }
    }

    public class GridOptionsLayout
    {
        public bool StoreAllOptions { get; set; }
    }

    public class GridOptionsNavigation
    {
        /// <summary>
        /// The grid view here never applies these navigation options.
        /// </summary>
        public bool AutoFocusNewRow { get; set; }
        public bool AutoMoveRowFocus { get; set; }
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsSelection
    {
        /// <summary>Whether several rows (or cells, with CellSelect) can be selected; applied when the data is shown.</summary>
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        /// <summary>
        /// Of the selection options, only MultiSelect and MultiSelectMode are applied. The others
        /// have no effect on drawing here.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool EnableAppearanceHideSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; }
    }

    public class GridOptionsView
    {
        /// <summary>Whether the columns share the grid's width; applied when the data is shown.</summary>
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// The view draws no auto filter row and no group panel, whatever these say. DevExpress
        /// shows the group panel when ShowGroupPanel is true, which is its default.
        /// </summary>
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>A cell was clicked (Clicks = 2 for a double click).</summary>
    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    /// <summary>Shows the rows of its grid control's data source in columns.</summary>
    public class GridView : BaseView
    {
        private readonly GridColumnCollection _columns;
        private readonly GridOptionsBehavior _optionsBehavior = new GridOptionsBehavior();
        private readonly GridOptionsSelection _optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsView _optionsView = new GridOptionsView();
        private int _focusedRow = GridControl.InvalidRowHandle;
        private GridColumn _focusedColumn;
        private int _rowCount;
        private IList _fieldsList;
        private PropertyDescriptorCollection _fields;
        private bool _columnsDirty = true;
        private bool _populate;
        private bool _syncing;

        public GridView()
        {
            _columns = new GridColumnCollection(this);
        }

        #region Events

        public event RowCellClickEventHandler RowCellClick;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event EventHandler DoubleClick;

        #endregion

        #region Settings

        public GridColumnCollection Columns { get { return _columns; } }
        public GridOptionsBehavior OptionsBehavior { get { return _optionsBehavior; } }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsSelection OptionsSelection { get { return _optionsSelection; } }
        public GridOptionsView OptionsView { get { return _optionsView; } }
        /// <summary>
        /// HorzScrollVisibility is only stored. The DataGridView keeps its own scroll bar
        /// behaviour.
        /// </summary>
        public ScrollVisibility HorzScrollVisibility { get; set; }

        /// <summary>The shown columns in display order.</summary>
        public ReadOnlyCollection<GridColumn> VisibleColumns
        {
            get { return new ReadOnlyCollection<GridColumn>(_columns.Where(c => c.Visible).OrderBy(c => c.VisibleKey).ToList()); }
        }

        #endregion

        #region Rows and cells

        /// <summary>Number of rows as last read from the data source.</summary>
        public int RowCount { get { return _rowCount; } }

        /// <summary>Focused row; GridControl.InvalidRowHandle (negative) when there is none.</summary>
        public int FocusedRowHandle
        {
            get { return _focusedRow; }
            set { if (value < _rowCount) SetFocusedRow(value < 0 ? GridControl.InvalidRowHandle : value, true); }
        }

        /// <summary>Focused column; the first shown column until another is focused.</summary>
        public GridColumn FocusedColumn
        {
            get
            {
                if (_focusedColumn != null && _focusedColumn.View == this && _focusedColumn.Visible) return _focusedColumn;
                return VisibleColumns.FirstOrDefault();
            }
            set
            {
                _focusedColumn = value;
                PushFocus();
            }
        }

        /// <summary>Value of a field (bound or unbound column, or any field of the data) in a row; null for no row.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = _columns.FirstOrDefault(c => c.FieldName == fieldName);
            if (column != null) return CellValue(rowHandle, column);
            PropertyDescriptor field = Field(fieldName);
            return field == null || !HasRow(rowHandle) ? null : field.GetValue(List[rowHandle]);
        }

        /// <summary>Stores a value into a row's field (converted to the field's type) and redraws the row.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            GridColumn column = _columns.FirstOrDefault(c => c.FieldName == fieldName);
            if (!HasRow(rowHandle)) return;
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, rowHandle, value, false));
            }
            else
            {
                PropertyDescriptor field = Field(fieldName);
                if (field == null) return;
                Type type = Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType;
                if (value != null && value != DBNull.Value && !type.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
                field.SetValue(List[rowHandle], value);
            }
            InvalidateRow(rowHandle);
        }

        /// <summary>Index of the row in the data source (rows keep data source order); InvalidRowHandle for no row.</summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < _rowCount ? rowHandle : GridControl.InvalidRowHandle;
        }

        /// <summary>Same as <see cref="GetDataSourceRowIndex"/>.</summary>
        public int ViewRowHandleToDataSourceIndex(int rowHandle)
        {
            return GetDataSourceRowIndex(rowHandle);
        }

        /// <summary>Whether a handle is a group row's: group rows have negative handles above the special ones.</summary>
        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && rowHandle > GridControl.AutoFilterRowHandle;
        }

        /// <summary>Expands a group row. The stand-in groups no rows, so every row is expanded already; the row is redrawn.</summary>
        public void ExpandGroupRow(int rowHandle)
        {
            InvalidateRow(rowHandle);
        }

        /// <summary>Focuses the next row.</summary>
        public void MoveNext()
        {
            MoveBy(1);
        }

        /// <summary>Moves the focus by a number of rows, staying within the rows.</summary>
        public void MoveBy(int delta)
        {
            if (_rowCount == 0) return;
            long target = _focusedRow < 0 ? 0 : (long)_focusedRow + delta;
            FocusedRowHandle = (int)Math.Max(0, Math.Min(_rowCount - 1, target));
        }

        /// <summary>Starts editing the focused cell when editing is allowed.</summary>
        public void ShowEditor()
        {
            DataGridView table = Table;
            if (table != null && _optionsBehavior.Editable && table.CurrentCell != null) table.BeginEdit(true);
        }

        /// <summary>Gives the keyboard focus to the grid.</summary>
        public void Focus()
        {
            if (Table != null) Table.Focus();
        }

        /// <summary>Re-reads the data source (row count and values) and redraws.</summary>
        public void RefreshData()
        {
            OnDataSourceChanged();
        }

        /// <summary>Redraws a cell.</summary>
        public void RefreshRowCell(int rowHandle, GridColumn column)
        {
            int index = TableIndex(column);
            if (index >= 0 && rowHandle >= 0 && rowHandle < Table.RowCount) Table.InvalidateCell(index, rowHandle);
        }

        /// <summary>Redraws a row.</summary>
        public void InvalidateRow(int rowHandle)
        {
            if (Table != null && rowHandle >= 0 && rowHandle < Table.RowCount) Table.InvalidateRow(rowHandle);
        }

        #endregion

        #region Selection

        /// <summary>Selected cells, by row then column.</summary>
        public GridCell[] GetSelectedCells()
        {
            if (Table == null) return new GridCell[0];
            return Table.SelectedCells.Cast<DataGridViewCell>().OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex)
                .Select(c => new GridCell(c.RowIndex, (GridColumn)Table.Columns[c.ColumnIndex].Tag)).ToArray();
        }

        /// <summary>Handles of the rows that hold a selected cell, in order.</summary>
        public int[] GetSelectedRows()
        {
            if (Table == null) return new int[0];
            return Table.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().OrderBy(r => r).ToArray();
        }

        /// <summary>Adds a cell to the selection.</summary>
        public void SelectCell(GridCell cell)
        {
            int index = TableIndex(cell.Column);
            if (index >= 0 && cell.RowHandle >= 0 && cell.RowHandle < Table.RowCount) Table[index, cell.RowHandle].Selected = true;
        }

        /// <summary>Whether the row, or a cell of it, is selected.</summary>
        public bool IsRowSelected(int rowHandle)
        {
            return Table != null && Table.SelectedCells.Cast<DataGridViewCell>().Any(c => c.RowIndex == rowHandle);
        }

        /// <summary>Copies the selected cells as tab-separated text, the column captions on the first line.</summary>
        public void CopyToClipboard()
        {
            GridCell[] cells = GetSelectedCells();
            if (cells.Length == 0) return;
            List<GridColumn> columns = cells.Select(c => c.Column).Distinct().OrderBy(c => TableIndex(c)).ToList();
            StringBuilder text = new StringBuilder(string.Join("\t", columns.Select(c => c.GetTextCaption())));
            foreach (int row in cells.Select(c => c.RowHandle).Distinct())
            {
                text.Append("\r\n").Append(string.Join("\t", columns.Select(col =>
                    cells.Any(c => c.RowHandle == row && c.Column == col) ? col.DisplayFormat.Format(CellValue(row, col)) : "")));
            }
            Clipboard.SetDataObject(text.ToString(), true);
        }

        #endregion

        #region Showing the data

        private DataGridView Table { get { return GridControl == null ? null : GridControl.Table; } }

        private IList List { get { return GridControl == null ? null : GridControl.List; } }

        private bool HasRow(int rowHandle)
        {
            return rowHandle >= 0 && List != null && rowHandle < List.Count;
        }

        private PropertyDescriptor Field(string name)
        {
            IList list = List;
            if (list == null) return null;
            if (_fieldsList != list || _fields == null)
            {
                _fields = ListBindingHelper.GetListItemProperties(list);
                _fieldsList = list;
            }
            return _fields.Find(name, true);
        }

        private object CellValue(int rowHandle, GridColumn column)
        {
            if (!HasRow(rowHandle)) return null;
            if (column.UnboundType == UnboundColumnType.Bound)
            {
                PropertyDescriptor field = Field(column.FieldName);
                return field == null ? null : field.GetValue(List[rowHandle]);
            }
            CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, rowHandle, null, true);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }

        private int TableIndex(GridColumn column)
        {
            DataGridView table = Table;
            if (table == null) return -1;
            for (int i = 0; i < table.ColumnCount; i++)
                if (table.Columns[i].Tag == column) return i;
            return -1;
        }

        internal override void OnDataSourceChanged()
        {
            _fields = null;
            _populate |= _columns.Count == 0;
            Sync();
        }

        internal void OnColumnChanged(GridColumn column, bool layout)
        {
            if (layout || column == null)
            {
                _columnsDirty = true;
                Sync();
                return;
            }
            int index = TableIndex(column);
            if (index < 0) return;
            Table.Columns[index].HeaderText = column.GetTextCaption();
            Table.Columns[index].Width = column.Width;
            Table.InvalidateColumn(index);
        }

        /// <summary>Brings the DataGridView in line with the columns, options, data and focus.</summary>
        private void Sync()
        {
            GridControl grid = GridControl;
            if (_syncing || grid == null || grid.MainView != this || InitCount > 0 || grid.InitCount > 0) return;
            _syncing = true;
            DataGridView table = grid.Table;
            IList list = grid.List;
            if (_populate && _columns.Count == 0 && list != null)
            {
                foreach (PropertyDescriptor field in ListBindingHelper.GetListItemProperties(list))
                    _columns.Add(new GridColumn { FieldName = field.Name, Caption = field.DisplayName, Visible = true });
            }
            _populate = false;
            table.MultiSelect = _optionsSelection.MultiSelect;
            table.SelectionMode = _optionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            table.AutoSizeColumnsMode = _optionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (_columnsDirty)
            {
                table.Columns.Clear();
                bool frozen = true;
                foreach (GridColumn column in VisibleColumns)
                {
                    // Only an unbroken run of Left-fixed columns at the start of the shown order
                    // is frozen. DevExpress moves every Left-fixed column to the left edge. For
                    // example, the shown order A(Left), B, C(Left) freezes only A, and C scrolls
                    // with B.
                    frozen &= column.Fixed == FixedStyle.Left;
                    // Every column is a text box column with sorting turned off, so clicking a
                    // header never sorts, unlike DevExpress, where sorting by header click is on
                    // by default. The column's AllowSort and AllowMove options are not read.
                    DataGridViewTextBoxColumn tableColumn = new DataGridViewTextBoxColumn
                    {
                        Tag = column, HeaderText = column.GetTextCaption(), Width = column.Width, FillWeight = Math.Max(1, column.Width),
                        SortMode = DataGridViewColumnSortMode.NotSortable, Frozen = frozen,
                        Resizable = column.OptionsColumn.AllowSize ? DataGridViewTriState.True : DataGridViewTriState.False
                    };
                    if (frozen) tableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    table.Columns.Add(tableColumn);
                }
                _columnsDirty = false;
            }
            _rowCount = list == null ? 0 : list.Count;
            int shown = table.ColumnCount > 0 ? _rowCount : 0;
            if (table.RowCount != shown) table.RowCount = shown;
            table.Invalidate();
            _syncing = false;
            int focus = _rowCount == 0 ? GridControl.InvalidRowHandle : _focusedRow < 0 ? 0 : Math.Min(_focusedRow, _rowCount - 1);
            SetFocusedRow(focus, true);
        }

        private void SetFocusedRow(int rowHandle, bool push)
        {
            int old = _focusedRow;
            _focusedRow = rowHandle;
            if (push) PushFocus();
            if (old != rowHandle) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(rowHandle));
        }

        /// <summary>Makes the DataGridView's current cell the focused row and column.</summary>
        private void PushFocus()
        {
            DataGridView table = Table;
            if (table == null || _syncing || GridControl.MainView != this) return;
            int column = Math.Max(0, TableIndex(FocusedColumn));
            _syncing = true;
            if (_focusedRow < 0 || _focusedRow >= table.RowCount || table.ColumnCount == 0) table.CurrentCell = null;
            else if (table.CurrentCell == null || table.CurrentCell.RowIndex != _focusedRow || table.CurrentCell.ColumnIndex != column)
                table.CurrentCell = table[column, _focusedRow];
            _syncing = false;
        }

        internal void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            GridColumn column = (GridColumn)Table.Columns[e.ColumnIndex].Tag;
            e.Value = column.DisplayFormat.Format(CellValue(e.RowIndex, column));
        }

        internal void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            SetRowCellValue(e.RowIndex, ((GridColumn)Table.Columns[e.ColumnIndex].Tag).FieldName, e.Value);
        }

        internal void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = !_optionsBehavior.Editable || !((GridColumn)Table.Columns[e.ColumnIndex].Tag).OptionsColumn.AllowEdit;
        }

        internal void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || CustomDrawCell == null) return;
            // Handlers get a fresh appearance, and any change they make to it is dropped, so only
            // Handled affects the cell. In DevExpress, changing e.Appearance without setting
            // Handled changes how the default painting looks.
            AppearanceObject appearance = new AppearanceObject { Font = e.CellStyle.Font, ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, e.CellBounds, e.RowIndex,
                (GridColumn)Table.Columns[e.ColumnIndex].Tag, Convert.ToString(e.FormattedValue, CultureInfo.CurrentCulture), appearance);
            CustomDrawCell(this, args);
            e.Handled = args.Handled;
        }

        internal void OnCurrentCellChanged()
        {
            if (_syncing) return;
            Point cell = Table.CurrentCellAddress;
            if (cell.X >= 0) _focusedColumn = (GridColumn)Table.Columns[cell.X].Tag;
            SetFocusedRow(cell.Y >= 0 ? cell.Y : GridControl.InvalidRowHandle, false);
        }

        internal void OnCellMouseClick(DataGridViewCellMouseEventArgs e, int clicks)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(new MouseEventArgs(e.Button, clicks, e.X, e.Y, e.Delta),
                e.RowIndex, (GridColumn)Table.Columns[e.ColumnIndex].Tag));
        }

        internal void OnDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal void OnKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        internal void OnKeyUp(KeyEventArgs e)
        {
            KeyUp?.Invoke(this, e);
        }

        #endregion
    }
}
