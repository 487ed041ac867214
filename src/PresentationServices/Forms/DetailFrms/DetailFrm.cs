using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Base of the detail forms, shown modally: a header with the object's identifier, the
    /// subclass's fields and a bottom panel with Add, Save and Close. By default the fields of
    /// GetControlFields are copied to and from the model's properties of the same name.
    /// </summary>
    public class DetailFrm : Form
    {
        #region Fields
        /// <summary>
        /// Money amounts are edited in thousands of đồng.
        /// </summary>
        protected const int MONEY_UNIT = 1000;
        protected UIDetailCtrl _uICtrl;
        /// <summary>
        /// Model property shown in the header as the object's identifier.
        /// </summary>
        protected string _objIdentify = "Code";
        protected DetailInfrmUserCtrl detailInfrmUserCtrl2;
        protected Panel panel1;
        protected Button button_Add;
        protected Button button_Save;
        protected Button button_Close;
        protected Button button_Search;
        private string _businessObject;
        private Color _backColor;
        private bool _laidOut;
        #endregion

        #region Constructors
        public DetailFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.detailInfrmUserCtrl2 = new DetailInfrmUserCtrl();
            this.panel1 = new Panel();
            this.button_Add = new Button();
            this.button_Save = new Button();
            this.button_Close = new Button();
            this.button_Search = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.detailInfrmUserCtrl2.Dock = DockStyle.Top;
            this.detailInfrmUserCtrl2.Size = new Size(422, 50);
            this.button_Add.Text = "Thêm";
            this.button_Add.Location = new Point(172, 4);
            this.button_Add.Click += new EventHandler(this.button_Add_Click);
            this.button_Save.Text = "Lưu";
            this.button_Save.Location = new Point(253, 4);
            this.button_Save.Click += new EventHandler(this.button_Save_Click);
            this.button_Close.Text = "Đóng";
            this.button_Close.Location = new Point(334, 4);
            this.button_Close.DialogResult = DialogResult.Cancel;
            this.button_Search.Text = "Tìm";
            this.button_Search.Location = new Point(253, 4);
            this.button_Search.Visible = false;
            foreach (Button button in new Button[] { button_Add, button_Save, button_Close, button_Search })
            {
                button.FlatStyle = FlatStyle.Flat;
                button.Size = new Size(75, 40);
                this.panel1.Controls.Add(button);
            }
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Size = new Size(422, 50);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new Size(422, 318);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.detailInfrmUserCtrl2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Name of the kind of object, shown in the header.
        /// </summary>
        public string Info { get; set; }

        /// <summary>
        /// Resource key of the permission; by default the class name less "Frm".
        /// </summary>
        public string BusinessObject
        {
            get { return _businessObject ?? GetType().Name.Replace("Frm", ""); }
            set { _businessObject = value; }
        }

        /// <summary>
        /// Host object of a new child object (e.g. the contract section of a GRP).
        /// </summary>
        public Guid ParentID { get; set; }

        public DetailFrmState State { get; set; }

        public Permission Permission
        {
            get { return SecurityManager.GetPermission(BusinessObject); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the object with this ID for editing.
        /// </summary>
        public void Display(Guid id)
        {
            if (_uICtrl.Load(id))
                ShowObject(Permission.CanUpdate ? DetailFrmState.Editting : DetailFrmState.Viewing);
        }

        /// <summary>
        /// Shows the object with this code (or "code - name") for editing.
        /// </summary>
        public void Display(string code)
        {
            if (_uICtrl.Load(ObjectModel.GetCodeFrom(code)))
                ShowObject(Permission.CanUpdate ? DetailFrmState.Editting : DetailFrmState.Viewing);
            else
                XtraMessageBox.Show("Không tìm thấy " + Info + " " + code);
        }

        /// <summary>
        /// Shows a new object to fill in.
        /// </summary>
        public void DisplayNew()
        {
            _uICtrl.New();
            ShowObject(DetailFrmState.Creating);
        }

        private void ShowObject(DetailFrmState state)
        {
            LoadState(state);
            ShowDialog();
        }

        /// <summary>
        /// Puts the loaded model in the controls in this state.
        /// </summary>
        protected void LoadState(DetailFrmState state)
        {
            State = state;
            DataToForm();
            object identify = _uICtrl.ObjModel.GetType().GetProperty(_objIdentify) == null ? null
                : _uICtrl.ObjModel.GetType().GetProperty(_objIdentify).GetValue(_uICtrl.ObjModel, null);
            detailInfrmUserCtrl2.DetailName = Info;
            detailInfrmUserCtrl2.Code = state == DetailFrmState.Creating ? "" : Convert.ToString(identify);
            button_Save.Enabled = state != DetailFrmState.Viewing;
            button_Add.Enabled = Permission.CanCreate;
        }

        /// <summary>
        /// Saves the fields; on failure the rule's messages are shown and the form stays open.
        /// </summary>
        public bool Save()
        {
            FormToData();
            if (!_uICtrl.Save())
            {
                XtraMessageBox.Show(String.Join(Environment.NewLine, _uICtrl.ValidationErrors), Info, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            DialogResult = DialogResult.OK;
            return true;
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            _uICtrl.New();
            LoadState(DetailFrmState.Creating);
        }

        /// <summary>
        /// Model to controls.
        /// </summary>
        protected virtual void DataToForm()
        {
            foreach (MyControl field in GetControlFields())
                SetValue(field.Control, _uICtrl.ObjModel.GetType().GetProperty(field.FieldName).GetValue(_uICtrl.ObjModel, null));
        }

        /// <summary>
        /// Controls to the model.
        /// </summary>
        protected virtual void FormToData()
        {
            foreach (MyControl field in GetControlFields())
            {
                PropertyInfo property = _uICtrl.ObjModel.GetType().GetProperty(field.FieldName);
                object value = GetValue(field.Control);
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(_uICtrl.ObjModel, value == null || value.GetType() == type ? value
                    : Convert.ChangeType(value, type, CultureInfo.CurrentCulture), null);
            }
        }

        private static void SetValue(Control ctrl, object value)
        {
            ButtonEditUserCtrl buttonEdit = ctrl as ButtonEditUserCtrl;
            PropertyInfo editValue = ctrl.GetType().GetProperty("EditValue");
            if (buttonEdit != null)
                buttonEdit.EditButtonText = Convert.ToString(value);
            else if (editValue != null)
                editValue.SetValue(ctrl, value, null);
            else
                ctrl.Text = Convert.ToString(value);
        }

        private static object GetValue(Control ctrl)
        {
            ButtonEditUserCtrl buttonEdit = ctrl as ButtonEditUserCtrl;
            PropertyInfo editValue = ctrl.GetType().GetProperty("EditValue");
            if (buttonEdit != null)
                return buttonEdit.EditButtonText;
            return editValue != null ? editValue.GetValue(ctrl, null) : ctrl.Text;
        }

        /// <summary>
        /// Lays out the fields that the subclass left unplaced under the header, each with its
        /// caption, and hooks their change and focus handlers.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!_laidOut)
            {
                _laidOut = true;
                int y = detailInfrmUserCtrl2.Bottom + 14;
                foreach (MyControl field in GetControlFields())
                {
                    if (field.Control.Parent != null)
                        continue;
                    Controls.Add(new Label { Text = field.Caption, Location = new Point(12, y + 3), AutoSize = true });
                    field.Control.Location = new Point(130, y);
                    field.Control.Width = ClientSize.Width - 142;
                    field.Control.TextChanged += new EventHandler(ChildControlsChanged);
                    field.Control.Enter += new EventHandler(ctrl_Enter);
                    field.Control.Leave += new EventHandler(ctrl_Leave);
                    Controls.Add(field.Control);
                    y += field.Control.Height + 8;
                }
                ClientSize = new Size(ClientSize.Width, Math.Max(ClientSize.Height, y + panel1.Height));
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// A button on the bottom panel, right of Close and of the buttons added before it.
        /// </summary>
        protected void AddPanelButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, FlatStyle = FlatStyle.Flat, Size = new Size(75, 40), Location = new Point(415 + 81 * (panel1.Controls.Count - 4), 4) };
            button.Click += click;
            panel1.Controls.Add(button);
        }

        /// <summary>
        /// "Thêm dòng" and "Xóa dòng" on the bottom panel, for a grid of rows saved with the form.
        /// </summary>
        protected void AddRowButtons(EventHandler add, EventHandler delete)
        {
            AddPanelButton("Thêm dòng", add);
            AddPanelButton("Xóa dòng", delete);
        }

        /// <summary>
        /// Removes the focused row of a grid of rows saved with the form.
        /// </summary>
        protected static void DeleteFocusedRow(GridView view)
        {
            if (view.FocusedRowHandle >= 0)
                ((IList)view.GridControl.DataSource).RemoveAt(view.FocusedRowHandle);
        }
        #endregion

        #region IEntryForm Members
        /// <summary>
        /// The fields of the form: control, caption and model property.
        /// </summary>
        public virtual IList<MyControl> GetControlFields()
        {
            return new List<MyControl>();
        }
        #endregion

        #region Handlers
        /// <summary>
        /// A changed field may be saved unless the form only shows the object.
        /// </summary>
        protected void ChildControlsChanged(object sender, EventArgs e)
        {
            button_Save.Enabled = State != DetailFrmState.Viewing;
        }

        /// <summary>
        /// Highlights the field that has the focus.
        /// </summary>
        protected void ctrl_Enter(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            _backColor = ctrl.BackColor;
            ctrl.BackColor = Color.LightYellow;
        }

        protected void ctrl_Leave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = _backColor;
        }
        #endregion
    }
}
