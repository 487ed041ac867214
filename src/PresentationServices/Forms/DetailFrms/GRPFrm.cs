/*
 * Edits a single GRP record tied to a tape and a contract section. DataToForm copies the
 * controller's GRPModel into the editors, and FormToData builds a new GRPModel from the editors
 * and hands it back to the controller through _uICtrl.ObjModel. CPRP is shown scaled down by
 * MONEY_UNIT and stored scaled up by it. The contract section ID is not editable: it is carried
 * across in _contractSectionID, or replaced by ParentID when one is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    public class GRPFrm : DetailFrm
    {
        private IContainer components;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private TVAMS.PresentationServices.Forms.UserControls.ButtonEditUserCtrl buttonEditUserCtrl_Tape;
        private DevExpress.XtraEditors.SpinEdit spinEdit_RequestGRP;
        private DevExpress.XtraEditors.SpinEdit spinEdit_MaxGRP;
        private DevExpress.XtraEditors.SpinEdit spinEdit_MaxGRPPercent;
        private DevExpress.XtraEditors.SpinEdit spinEdit_CPRP;
        private DevExpress.XtraEditors.MemoEdit memoEdit_Note;
        private DevExpress.XtraEditors.SpinEdit spinEdit_GPRP;
        private LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit spinEdit_PurchaseGRP;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.DateEdit dateEdit_BookMonth;
        private LabelControl labelControl10;
        /// <summary>
        /// Keeps the section ID read in DataToForm so FormToData can write it back when ParentID is
        /// Guid.Empty; it is Guid.Empty if DataToForm has not run.
        /// </summary>
        private Guid _contractSectionID;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditUserCtrl_Tape = new TVAMS.PresentationServices.Forms.UserControls.ButtonEditUserCtrl();
            this.spinEdit_RequestGRP = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_MaxGRP = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_MaxGRPPercent = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_CPRP = new DevExpress.XtraEditors.SpinEdit();
            this.memoEdit_Note = new DevExpress.XtraEditors.MemoEdit();
            this.spinEdit_GPRP = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinEdit_PurchaseGRP = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.dateEdit_BookMonth = new DevExpress.XtraEditors.DateEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_RequestGRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_MaxGRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_MaxGRPPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_CPRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Note.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_GPRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_PurchaseGRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_BookMonth.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_BookMonth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // detailInfrmUserCtrl2
            // 
            this.detailInfrmUserCtrl2.DetailName = "GRP";
            this.detailInfrmUserCtrl2.Size = new System.Drawing.Size(455, 50);
            // 
            // button_Add
            // 
            this.button_Add.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.button_Add.Location = new System.Drawing.Point(203, 4);
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point(284, 4);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(365, 4);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 355);
            this.panel1.Size = new System.Drawing.Size(453, 50);
            // 
            // button_Search
            // 
            this.button_Search.Location = new System.Drawing.Point(284, 4);

            this.labelControl2.Location = new System.Drawing.Point(12, 71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(47, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Băng hình";
            this.labelControl2.Click += new System.EventHandler(this.labelControl2_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 98);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(61, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "GRP yêu cầu";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(267, 98);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(50, 13);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "GRP tối đa";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(263, 163);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(67, 13);
            this.labelControl5.TabIndex = 11;
            this.labelControl5.Text = "% vượt tối đa";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(11, 130);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(74, 13);
            this.labelControl6.TabIndex = 12;
            this.labelControl6.Text = "Đơn giá (CPRP)";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(11, 216);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(35, 13);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "Ghi chú";
            this.labelControl7.Click += new System.EventHandler(this.labelControl7_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(13, 303);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(66, 13);
            this.labelControl8.TabIndex = 14;
            this.labelControl8.Text = "GRP đạt được";
            // 
            // buttonEditUserCtrl_Tape
            // 
            this.buttonEditUserCtrl_Tape.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditUserCtrl_Tape.EditButtonText = "";
            this.buttonEditUserCtrl_Tape.ListFrm = null;
            this.buttonEditUserCtrl_Tape.Location = new System.Drawing.Point(101, 65);
            this.buttonEditUserCtrl_Tape.Name = "buttonEditUserCtrl_Tape";
            this.buttonEditUserCtrl_Tape.ParentID = new System.Guid("00000000-0000-0000-0000-000000000000");
            this.buttonEditUserCtrl_Tape.SelectedID = "";
            this.buttonEditUserCtrl_Tape.Size = new System.Drawing.Size(339, 22);
            this.buttonEditUserCtrl_Tape.TabIndex = 0;
            // 
            // spinEdit_RequestGRP
            // 
            this.spinEdit_RequestGRP.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_RequestGRP.Location = new System.Drawing.Point(101, 97);
            this.spinEdit_RequestGRP.Name = "spinEdit_RequestGRP";
            this.spinEdit_RequestGRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_RequestGRP.Properties.DisplayFormat.FormatString = "{0:0.##}";
            this.spinEdit_RequestGRP.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_RequestGRP.Size = new System.Drawing.Size(131, 20);
            this.spinEdit_RequestGRP.TabIndex = 1;
            // 
            // spinEdit_MaxGRP
            // 
            this.spinEdit_MaxGRP.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_MaxGRP.Location = new System.Drawing.Point(341, 95);
            this.spinEdit_MaxGRP.Name = "spinEdit_MaxGRP";
            this.spinEdit_MaxGRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_MaxGRP.Properties.DisplayFormat.FormatString = "{0:0.##}";
            this.spinEdit_MaxGRP.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_MaxGRP.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_MaxGRP.TabIndex = 2;
            // 
            // spinEdit_MaxGRPPercent
            // 
            this.spinEdit_MaxGRPPercent.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_MaxGRPPercent.Location = new System.Drawing.Point(336, 160);
            this.spinEdit_MaxGRPPercent.Name = "spinEdit_MaxGRPPercent";
            this.spinEdit_MaxGRPPercent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_MaxGRPPercent.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_MaxGRPPercent.TabIndex = 4;
            // 
            // spinEdit_CPRP
            // 
            this.spinEdit_CPRP.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_CPRP.Location = new System.Drawing.Point(100, 130);
            this.spinEdit_CPRP.Name = "spinEdit_CPRP";
            this.spinEdit_CPRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_CPRP.Properties.DisplayFormat.FormatString = "{0:n0}";
            this.spinEdit_CPRP.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_CPRP.Size = new System.Drawing.Size(133, 20);
            this.spinEdit_CPRP.TabIndex = 3;
            // 
            // memoEdit_Note
            // 
            this.memoEdit_Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit_Note.Location = new System.Drawing.Point(101, 213);
            this.memoEdit_Note.Name = "memoEdit_Note";
            this.memoEdit_Note.Size = new System.Drawing.Size(340, 43);
            this.memoEdit_Note.TabIndex = 5;
            this.memoEdit_Note.EditValueChanged += new System.EventHandler(this.memoEdit_Note_EditValueChanged);
            // 
            // spinEdit_GPRP
            // 
            this.spinEdit_GPRP.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_GPRP.Location = new System.Drawing.Point(102, 300);
            this.spinEdit_GPRP.Name = "spinEdit_GPRP";
            this.spinEdit_GPRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_GPRP.Properties.DisplayFormat.FormatString = "{0:0.##}";
            this.spinEdit_GPRP.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_GPRP.Size = new System.Drawing.Size(131, 20);
            this.spinEdit_GPRP.TabIndex = 6;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(268, 303);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 13);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "GRP tính tiền";
            // 
            // spinEdit_PurchaseGRP
            // 
            this.spinEdit_PurchaseGRP.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_PurchaseGRP.Location = new System.Drawing.Point(341, 300);
            this.spinEdit_PurchaseGRP.Name = "spinEdit_PurchaseGRP";
            this.spinEdit_PurchaseGRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_PurchaseGRP.Properties.DisplayFormat.FormatString = "{0:0.##}";
            this.spinEdit_PurchaseGRP.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEdit_PurchaseGRP.Size = new System.Drawing.Size(100, 20);
            this.spinEdit_PurchaseGRP.TabIndex = 4;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(11, 163);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(56, 13);
            this.labelControl9.TabIndex = 12;
            this.labelControl9.Text = "Tháng book";
            // 
            // dateEdit_BookMonth
            // 
            this.dateEdit_BookMonth.EditValue = null;
            this.dateEdit_BookMonth.Location = new System.Drawing.Point(102, 160);
            this.dateEdit_BookMonth.Name = "dateEdit_BookMonth";
            this.dateEdit_BookMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_BookMonth.Properties.DisplayFormat.FormatString = "MM/yyyy";
            this.dateEdit_BookMonth.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdit_BookMonth.Properties.EditFormat.FormatString = "MM/yyyy";
            this.dateEdit_BookMonth.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdit_BookMonth.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEdit_BookMonth.Size = new System.Drawing.Size(130, 20);
            this.dateEdit_BookMonth.TabIndex = 15;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(238, 133);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(51, 13);
            this.labelControl10.TabIndex = 10;
            this.labelControl10.Text = "ngàn đồng";
            // 
            // GRPFrm
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(453, 405);
            this.Controls.Add(this.buttonEditUserCtrl_Tape);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.dateEdit_BookMonth);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.spinEdit_GPRP);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.spinEdit_MaxGRP);
            this.Controls.Add(this.spinEdit_RequestGRP);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.spinEdit_CPRP);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.memoEdit_Note);
            this.Controls.Add(this.spinEdit_PurchaseGRP);
            this.Controls.Add(this.spinEdit_MaxGRPPercent);
            this.Info = "GRP";
            this.Name = "GRPFrm";
            this.Text = "Chi tiết GRP";
            this.Load += new System.EventHandler(this.GRPFrm_Load);
            this.Controls.SetChildIndex(this.spinEdit_MaxGRPPercent, 0);
            this.Controls.SetChildIndex(this.spinEdit_PurchaseGRP, 0);
            this.Controls.SetChildIndex(this.memoEdit_Note, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl7, 0);
            this.Controls.SetChildIndex(this.labelControl8, 0);
            this.Controls.SetChildIndex(this.spinEdit_CPRP, 0);
            this.Controls.SetChildIndex(this.labelControl5, 0);
            this.Controls.SetChildIndex(this.spinEdit_RequestGRP, 0);
            this.Controls.SetChildIndex(this.spinEdit_MaxGRP, 0);
            this.Controls.SetChildIndex(this.labelControl3, 0);
            this.Controls.SetChildIndex(this.spinEdit_GPRP, 0);
            this.Controls.SetChildIndex(this.labelControl9, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.labelControl6, 0);
            this.Controls.SetChildIndex(this.labelControl10, 0);
            this.Controls.SetChildIndex(this.dateEdit_BookMonth, 0);
            this.Controls.SetChildIndex(this.labelControl4, 0);
            this.Controls.SetChildIndex(this.buttonEditUserCtrl_Tape, 0);
            this.Controls.SetChildIndex(this.detailInfrmUserCtrl2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_RequestGRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_MaxGRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_MaxGRPPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_CPRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Note.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_GPRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_PurchaseGRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_BookMonth.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_BookMonth.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public GRPFrm()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent, and DataToForm and FormToData
            // read and write its ObjModel.
            _uICtrl = new UIGRPCtrl();
            base.BusinessObject = "GRP";
            _objIdentify = "TapeCode";
            this.Info = "GRP";
            // Gives the tape picker its list form, from which a tape is chosen; the chosen code is
            // then read back through EditButtonText.
            this.buttonEditUserCtrl_Tape.ListFrm = new TVAMS.PresentationServices.Forms.ListFrms.TapeListFrm2();
            // This runs after InitializeComponent, so the editors exist. Controls holds only the
            // form's direct children, so controls nested inside panel1 get none of these handlers.
            foreach (Control c in this.Controls)
            {
                c.TextChanged += new EventHandler(ChildControlsChanged);
                c.Enter += new EventHandler(ctrl_Enter);
                c.Leave += new EventHandler(ctrl_Leave);
            }
        }

        protected override void DataToForm()
        {
            // The cast throws if ObjModel holds anything other than a GRPModel.
            GRPModel model = (GRPModel)_uICtrl.ObjModel;
            buttonEditUserCtrl_Tape.EditButtonText = model.TapeCode;
            // The editor shows CPRP divided by MONEY_UNIT and FormToData multiplies it back, so both
            // lines must use the same factor.
            spinEdit_CPRP.Value = model.CPRP / new decimal(MONEY_UNIT);
            spinEdit_GPRP.Value = model.GPRP;
            spinEdit_MaxGRP.Value = model.MaxGRP;
            spinEdit_MaxGRPPercent.Value = model.MaxGRPPercent;
            spinEdit_RequestGRP.Value = model.RequestGRP;
            // The section ID has no editor on the form, so it is held in a field until FormToData
            // runs.
            _contractSectionID = model.ContractSectionID;
            memoEdit_Note.Text = model.Note;
            spinEdit_PurchaseGRP.Value = model.PurchaseGRP;
            dateEdit_BookMonth.DateTime = model.BookMonth;
            
        }

        protected override void FormToData()
        {
            // A fresh model is built rather than editing the loaded one, so any GRPModel property
            // not set below keeps its default.
            GRPModel model = new GRPModel();
            model.TapeCode = buttonEditUserCtrl_Tape.EditButtonText;
            model.CPRP = spinEdit_CPRP.Value * new decimal(MONEY_UNIT);
            model.GPRP = spinEdit_GPRP.Value;
            model.MaxGRP = spinEdit_MaxGRP.Value;
            model.MaxGRPPercent = spinEdit_MaxGRPPercent.Value;
            model.RequestGRP = spinEdit_RequestGRP.Value;
            model.ContractSectionID = _contractSectionID;
            model.Note = memoEdit_Note.Text;
            model.PurchaseGRP = spinEdit_PurchaseGRP.Value;
            // Drops the day so only month and year are stored. For example, 17/03 of a year
            // becomes the 1st of March of that year.
            model.BookMonth = new DateTime( dateEdit_BookMonth.DateTime.Year, dateEdit_BookMonth.DateTime.Month,1);
            // A non-empty ParentID overrides the section ID loaded in DataToForm. Otherwise the
            // loaded value is kept.
            if (ParentID != Guid.Empty)
            {
                model.ContractSectionID = ParentID;
            }
            // Replaces the controller's model with the new object rather than updating the old
            // one.
            _uICtrl.ObjModel = model;
        }

        #region IEntryForm Members

        public override IList<MyControl> GetControlFields()
        {
            IList<MyControl> listCtrl = new List<MyControl>();
          
            return listCtrl;
        }

        #endregion

        private void labelControl7_Click(object sender, EventArgs e)
        {

        }

        private void labelControl2_Click(object sender, EventArgs e)
        {

        }

        private void GRPFrm_Load(object sender, EventArgs e)
        {

        }

        private void memoEdit_Note_EditValueChanged(object sender, EventArgs e)
        {

        }

    }
}
