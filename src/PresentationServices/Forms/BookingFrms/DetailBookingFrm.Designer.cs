using System;
using System.Drawing;
using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.BookingFrms
{
    public class DetailBookingFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
         protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                foreach (System.Drawing.Brush brush in new System.Drawing.Brush[] { _disableWeekendSlotBrush, _disableSlotBrush, _weekendSlotBrush,
                    _canceledSlotBrush, _indianRedBrush, _limeBrush, _tealBrush, _appWorkspaceBrush, _normalSlotBrush })
                    brush.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailBookingFrm));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.button_SaveSpot = new System.Windows.Forms.Button();
            this.comboBox_Status = new System.Windows.Forms.ComboBox();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.spinEdit_GPRP = new DevExpress.XtraEditors.SpinEdit();
            this.textEdit_BroadcastTime = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Note = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textEdit_PriorityNet = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_BookNet = new DevExpress.XtraEditors.TextEdit();
            this.comboBox_Priority = new System.Windows.Forms.ComboBox();
            this.comboBox_Policy = new System.Windows.Forms.ComboBox();
            this.textEdit_PrioriyAmount = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_BookAmount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel_Priority = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Price = new System.Windows.Forms.LinkLabel();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_PriorityPercent = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_RemainDur = new DevExpress.XtraEditors.LabelControl();
            this.gridControl_Booking = new DevExpress.XtraGrid.GridControl();
            this.bookingVOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView_Spot = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDaySessionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintedName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubBlockName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpotNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.slotDTOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_PriorityValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_BookValue = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_PrioritySpots = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_SpotsCount = new DevExpress.XtraEditors.LabelControl();
            this.linkLabel_Tape = new System.Windows.Forms.LinkLabel();
            this.linkLabel_BookSchedule = new System.Windows.Forms.LinkLabel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBox_Spots = new System.Windows.Forms.ListBox();
            this.simpleButton_Close = new DevExpress.XtraEditors.SimpleButton();
            this.button_PrintCNPS = new System.Windows.Forms.Button();
            this.labelControl_VNDay = new DevExpress.XtraEditors.LabelControl();
            this.userDTOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_GPRP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BroadcastTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Note.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PriorityNet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BookNet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PrioriyAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BookAmount.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Booking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookingVOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Spot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slotDTOBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userDTOBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Green;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(74, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(101, 29);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Lịch Book";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(10, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(58, 23);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Chi tiết";
            // 
            // button_SaveSpot
            // 
            this.button_SaveSpot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_SaveSpot.Image = ((System.Drawing.Image)(resources.GetObject("button_SaveSpot.Image")));
            this.button_SaveSpot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_SaveSpot.Location = new System.Drawing.Point(920, 44);
            this.button_SaveSpot.Name = "button_SaveSpot";
            this.button_SaveSpot.Size = new System.Drawing.Size(53, 23);
            this.button_SaveSpot.TabIndex = 12;
            this.button_SaveSpot.Text = "Lưu";
            this.button_SaveSpot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_SaveSpot.UseVisualStyleBackColor = true;
            this.button_SaveSpot.Click += new System.EventHandler(this.button_SaveSpot_Click);
            // 
            // comboBox_Status
            // 
            this.comboBox_Status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Status.FormattingEnabled = true;
            this.comboBox_Status.Items.AddRange(new object[] {
            "0 - Mặc định",
            "1 - Bổ sung",
            "2 - Hủy",
            "3 - Hủy để điều chỉnh",
            "4 - Điều chỉnh",
            "5 - Xóa"});
            this.comboBox_Status.Location = new System.Drawing.Point(975, 16);
            this.comboBox_Status.Name = "comboBox_Status";
            this.comboBox_Status.Size = new System.Drawing.Size(111, 21);
            this.comboBox_Status.TabIndex = 1;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(920, 19);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(49, 13);
            this.labelControl21.TabIndex = 0;
            this.labelControl21.Text = "Trạng thái";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.spinEdit_GPRP);
            this.groupBox3.Controls.Add(this.textEdit_BroadcastTime);
            this.groupBox3.Controls.Add(this.labelControl9);
            this.groupBox3.Controls.Add(this.labelControl16);
            this.groupBox3.Controls.Add(this.textEdit_Note);
            this.groupBox3.Controls.Add(this.labelControl10);
            this.groupBox3.Location = new System.Drawing.Point(554, 4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(358, 66);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            // 
            // spinEdit_GPRP
            // 
            this.spinEdit_GPRP.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit_GPRP.Location = new System.Drawing.Point(234, 14);
            this.spinEdit_GPRP.Name = "spinEdit_GPRP";
            this.spinEdit_GPRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit_GPRP.Size = new System.Drawing.Size(113, 20);
            this.spinEdit_GPRP.TabIndex = 38;
            // 
            // textEdit_BroadcastTime
            // 
            this.textEdit_BroadcastTime.Location = new System.Drawing.Point(57, 14);
            this.textEdit_BroadcastTime.Name = "textEdit_BroadcastTime";
            this.textEdit_BroadcastTime.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.textEdit_BroadcastTime.Properties.Mask.EditMask = "([0-1][0-9]|2[0-3]):[0-5][0-9]:[0-5][0-9]";
            this.textEdit_BroadcastTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.textEdit_BroadcastTime.Size = new System.Drawing.Size(103, 20);
            this.textEdit_BroadcastTime.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl9.Location = new System.Drawing.Point(6, 41);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(35, 13);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "Ghi chú";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(202, 17);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(26, 13);
            this.labelControl16.TabIndex = 0;
            this.labelControl16.Text = "GPRP";
            // 
            // textEdit_Note
            // 
            this.textEdit_Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.textEdit_Note.Location = new System.Drawing.Point(57, 38);
            this.textEdit_Note.Name = "textEdit_Note";
            this.textEdit_Note.Size = new System.Drawing.Size(290, 20);
            this.textEdit_Note.TabIndex = 7;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(7, 17);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(22, 13);
            this.labelControl10.TabIndex = 0;
            this.labelControl10.Text = "Phát";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.textEdit_PriorityNet);
            this.groupBox2.Controls.Add(this.textEdit_BookNet);
            this.groupBox2.Controls.Add(this.comboBox_Priority);
            this.groupBox2.Controls.Add(this.comboBox_Policy);
            this.groupBox2.Controls.Add(this.textEdit_PrioriyAmount);
            this.groupBox2.Controls.Add(this.textEdit_BookAmount);
            this.groupBox2.Controls.Add(this.labelControl7);
            this.groupBox2.Controls.Add(this.labelControl8);
            this.groupBox2.Location = new System.Drawing.Point(235, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(313, 66);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Giá trị spot: (gross)/Net";
            // 
            // textEdit_PriorityNet
            // 
            this.textEdit_PriorityNet.Location = new System.Drawing.Point(115, 38);
            this.textEdit_PriorityNet.Name = "textEdit_PriorityNet";
            this.textEdit_PriorityNet.Properties.ReadOnly = true;
            this.textEdit_PriorityNet.Size = new System.Drawing.Size(59, 20);
            this.textEdit_PriorityNet.TabIndex = 12;
            // 
            // textEdit_BookNet
            // 
            this.textEdit_BookNet.Location = new System.Drawing.Point(115, 16);
            this.textEdit_BookNet.Name = "textEdit_BookNet";
            this.textEdit_BookNet.Properties.ReadOnly = true;
            this.textEdit_BookNet.Size = new System.Drawing.Size(59, 20);
            this.textEdit_BookNet.TabIndex = 11;
            // 
            // comboBox_Priority
            // 
            this.comboBox_Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Priority.FormattingEnabled = true;
            this.comboBox_Priority.Items.AddRange(new object[] {
            "0-Theo điều khoản",
            "1-Tính tiền",
            "2-Không tính tiền",
            "3-Book khuyến mãi"});
            this.comboBox_Priority.Location = new System.Drawing.Point(192, 38);
            this.comboBox_Priority.Name = "comboBox_Priority";
            this.comboBox_Priority.Size = new System.Drawing.Size(115, 21);
            this.comboBox_Priority.TabIndex = 10;
            // 
            // comboBox_Policy
            // 
            this.comboBox_Policy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Policy.FormattingEnabled = true;
            this.comboBox_Policy.Items.AddRange(new object[] {
            "0-Theo điều khoản",
            "1-Tính tiền",
            "2-Không tính tiền",
            "3-Book khuyến mãi"});
            this.comboBox_Policy.Location = new System.Drawing.Point(192, 15);
            this.comboBox_Policy.Name = "comboBox_Policy";
            this.comboBox_Policy.Size = new System.Drawing.Size(115, 21);
            this.comboBox_Policy.TabIndex = 9;
            // 
            // textEdit_PrioriyAmount
            // 
            this.textEdit_PrioriyAmount.Location = new System.Drawing.Point(50, 38);
            this.textEdit_PrioriyAmount.Name = "textEdit_PrioriyAmount";
            this.textEdit_PrioriyAmount.Size = new System.Drawing.Size(59, 20);
            this.textEdit_PrioriyAmount.TabIndex = 8;
            // 
            // textEdit_BookAmount
            // 
            this.textEdit_BookAmount.Location = new System.Drawing.Point(50, 16);
            this.textEdit_BookAmount.Name = "textEdit_BookAmount";
            this.textEdit_BookAmount.Size = new System.Drawing.Size(59, 20);
            this.textEdit_BookAmount.TabIndex = 7;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Location = new System.Drawing.Point(8, 19);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(27, 13);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Text = "Book:";
            // 
            // labelControl8
            // 
            this.labelControl8.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl8.Location = new System.Drawing.Point(6, 38);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(39, 13);
            this.labelControl8.TabIndex = 5;
            this.labelControl8.Text = "Ưu tiên:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.linkLabel_Priority);
            this.groupBox1.Controls.Add(this.linkLabel_Price);
            this.groupBox1.Controls.Add(this.labelControl20);
            this.groupBox1.Controls.Add(this.labelControl19);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(226, 66);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // linkLabel_Priority
            // 
            this.linkLabel_Priority.AutoSize = true;
            this.linkLabel_Priority.Location = new System.Drawing.Point(56, 44);
            this.linkLabel_Priority.Name = "linkLabel_Priority";
            this.linkLabel_Priority.Size = new System.Drawing.Size(55, 13);
            this.linkLabel_Priority.TabIndex = 12;
            this.linkLabel_Priority.TabStop = true;
            this.linkLabel_Priority.Text = "linkLabel2";
            this.linkLabel_Priority.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Priority_LinkClicked);
            // 
            // linkLabel_Price
            // 
            this.linkLabel_Price.AutoSize = true;
            this.linkLabel_Price.Location = new System.Drawing.Point(56, 16);
            this.linkLabel_Price.Name = "linkLabel_Price";
            this.linkLabel_Price.Size = new System.Drawing.Size(55, 13);
            this.linkLabel_Price.TabIndex = 1;
            this.linkLabel_Price.TabStop = true;
            this.linkLabel_Price.Text = "linkLabel1";
            this.linkLabel_Price.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Price_LinkClicked);
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(11, 44);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(39, 13);
            this.labelControl20.TabIndex = 5;
            this.labelControl20.Text = "Ưu tiên:";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(11, 16);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(16, 13);
            this.labelControl19.TabIndex = 4;
            this.labelControl19.Text = "Bo:";
            // 
            // labelControl_PriorityPercent
            // 
            this.labelControl_PriorityPercent.Location = new System.Drawing.Point(549, 31);
            this.labelControl_PriorityPercent.Name = "labelControl_PriorityPercent";
            this.labelControl_PriorityPercent.Size = new System.Drawing.Size(69, 13);
            this.labelControl_PriorityPercent.TabIndex = 13;
            this.labelControl_PriorityPercent.Text = "labelControl16";
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl6.Location = new System.Drawing.Point(549, 10);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(39, 13);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "T/L còn:";
            // 
            // labelControl_RemainDur
            // 
            this.labelControl_RemainDur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_RemainDur.Location = new System.Drawing.Point(594, 10);
            this.labelControl_RemainDur.Name = "labelControl_RemainDur";
            this.labelControl_RemainDur.Size = new System.Drawing.Size(6, 13);
            this.labelControl_RemainDur.TabIndex = 2;
            this.labelControl_RemainDur.Text = "0";
            // 
            // gridControl_Booking
            // 
            this.gridControl_Booking.DataSource = this.bookingVOBindingSource;
            this.gridControl_Booking.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gridControl_Booking.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl_Booking.Location = new System.Drawing.Point(0, 0);
            this.gridControl_Booking.MainView = this.gridView_Spot;
            this.gridControl_Booking.Name = "gridControl_Booking";
            this.gridControl_Booking.Size = new System.Drawing.Size(1205, 296);
            this.gridControl_Booking.TabIndex = 0;
            this.gridControl_Booking.TabStop = false;
            this.gridControl_Booking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Spot});
            // 
            // bookingVOBindingSource
            // 
            this.bookingVOBindingSource.DataSource = typeof(TVAMS.PresentationServices.ViewObjects.BookingModel);
            // 
            // gridView_Spot
            // 
            this.gridView_Spot.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDaySessionName,
            this.colPrintedName,
            this.colSubBlockName,
            this.colSpotNumber});
            this.gridView_Spot.GridControl = this.gridControl_Booking;
            this.gridView_Spot.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridView_Spot.Name = "gridView_Spot";
            this.gridView_Spot.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView_Spot.OptionsBehavior.Editable = false;
            this.gridView_Spot.OptionsCustomization.AllowColumnMoving = false;
            this.gridView_Spot.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView_Spot.OptionsCustomization.AllowSort = false;
            this.gridView_Spot.OptionsHint.ShowCellHints = false;
            this.gridView_Spot.OptionsLayout.StoreAllOptions = true;
            this.gridView_Spot.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridView_Spot.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView_Spot.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridView_Spot.OptionsSelection.MultiSelect = true;
            this.gridView_Spot.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gridView_Spot.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView_Spot.OptionsView.ColumnAutoWidth = false;
            this.gridView_Spot.OptionsView.ShowAutoFilterRow = true;
            this.gridView_Spot.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView_Spot_RowCellClick);
            this.gridView_Spot.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_Spot_CustomDrawCell);
            this.gridView_Spot.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_Spot_FocusedRowChanged);
            this.gridView_Spot.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridView_Spot_CustomUnboundColumnData);
            this.gridView_Spot.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridView_Spot_KeyUp);
            // 
            // colDaySessionName
            // 
            this.colDaySessionName.Caption = "Buổi";
            this.colDaySessionName.FieldName = "DaySessionName";
            this.colDaySessionName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colDaySessionName.Name = "colDaySessionName";
            this.colDaySessionName.OptionsColumn.AllowEdit = false;
            this.colDaySessionName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDaySessionName.Visible = true;
            this.colDaySessionName.VisibleIndex = 0;
            // 
            // colPrintedName
            // 
            this.colPrintedName.Caption = "Tên hiển thị";
            this.colPrintedName.FieldName = "PrintedName";
            this.colPrintedName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colPrintedName.Name = "colPrintedName";
            this.colPrintedName.OptionsColumn.AllowEdit = false;
            this.colPrintedName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPrintedName.Visible = true;
            this.colPrintedName.VisibleIndex = 1;
            // 
            // colSubBlockName
            // 
            this.colSubBlockName.Caption = "Block phụ";
            this.colSubBlockName.FieldName = "SubBlockName";
            this.colSubBlockName.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colSubBlockName.Name = "colSubBlockName";
            this.colSubBlockName.OptionsColumn.AllowEdit = false;
            this.colSubBlockName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSubBlockName.Visible = true;
            this.colSubBlockName.VisibleIndex = 2;
            // 
            // colSpotNumber
            // 
            this.colSpotNumber.Caption = "Số spot";
            this.colSpotNumber.DisplayFormat.FormatString = "{0:#,#}";
            this.colSpotNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colSpotNumber.FieldName = "SpotNumber";
            this.colSpotNumber.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colSpotNumber.Name = "colSpotNumber";
            this.colSpotNumber.OptionsColumn.AllowEdit = false;
            this.colSpotNumber.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSpotNumber.Visible = true;
            this.colSpotNumber.VisibleIndex = 3;
            this.colSpotNumber.Width = 59;
            // 
            // slotDTOBindingSource
            // 
            this.slotDTOBindingSource.DataSource = typeof(TVAMS.DataTranslationServices.DataTranslationObjects.SlotDTO);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(204, 31);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(54, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Lịch Book : ";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Appearance.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitContainerControl1.Appearance.Options.UseBackColor = true;
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.splitContainerControl1.Panel1.Controls.Add(this.groupBox4);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl_PriorityPercent);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl_PriorityValue);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl_BookValue);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl_PrioritySpots);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl_SpotsCount);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl6);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl_RemainDur);
            this.splitContainerControl1.Panel1.Controls.Add(this.linkLabel_Tape);
            this.splitContainerControl1.Panel1.Controls.Add(this.linkLabel_BookSchedule);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl4);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl3);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl2);
            this.splitContainerControl1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1205, 439);
            this.splitContainerControl1.SplitterPosition = 58;
            this.splitContainerControl1.TabIndex = 20;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.labelControl12);
            this.groupBox4.Controls.Add(this.labelControl5);
            this.groupBox4.Controls.Add(this.labelControl11);
            this.groupBox4.Controls.Add(this.labelControl13);
            this.groupBox4.Controls.Add(this.labelControl14);
            this.groupBox4.Controls.Add(this.labelControl15);
            this.groupBox4.Location = new System.Drawing.Point(1061, -1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(135, 54);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Trạng thái spots";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.IndianRed;
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Appearance.Options.UseForeColor = true;
            this.labelControl12.Location = new System.Drawing.Point(57, 24);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(75, 11);
            this.labelControl12.TabIndex = 5;
            this.labelControl12.Text = "Hủy để điều chỉnh";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(8, 14);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(37, 11);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "Mặc định";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Appearance.Options.UseForeColor = true;
            this.labelControl11.Location = new System.Drawing.Point(57, 14);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(18, 11);
            this.labelControl11.TabIndex = 5;
            this.labelControl11.Text = "Hủy";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Lime;
            this.labelControl13.Appearance.Options.UseFont = true;
            this.labelControl13.Appearance.Options.UseForeColor = true;
            this.labelControl13.Location = new System.Drawing.Point(57, 37);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(33, 11);
            this.labelControl13.TabIndex = 5;
            this.labelControl13.Text = "Bổ sung";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Teal;
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Appearance.Options.UseForeColor = true;
            this.labelControl14.Location = new System.Drawing.Point(8, 24);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(43, 11);
            this.labelControl14.TabIndex = 5;
            this.labelControl14.Text = "Điều chỉnh";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.labelControl15.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.labelControl15.Appearance.Options.UseFont = true;
            this.labelControl15.Appearance.Options.UseForeColor = true;
            this.labelControl15.Location = new System.Drawing.Point(8, 36);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(15, 11);
            this.labelControl15.TabIndex = 5;
            this.labelControl15.Text = "Xóa";
            // 
            // labelControl_PriorityValue
            // 
            this.labelControl_PriorityValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_PriorityValue.Location = new System.Drawing.Point(895, 31);
            this.labelControl_PriorityValue.Name = "labelControl_PriorityValue";
            this.labelControl_PriorityValue.Size = new System.Drawing.Size(69, 13);
            this.labelControl_PriorityValue.TabIndex = 9;
            this.labelControl_PriorityValue.Text = "labelControl22";
            // 
            // labelControl_BookValue
            // 
            this.labelControl_BookValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_BookValue.Location = new System.Drawing.Point(895, 11);
            this.labelControl_BookValue.Name = "labelControl_BookValue";
            this.labelControl_BookValue.Size = new System.Drawing.Size(69, 13);
            this.labelControl_BookValue.TabIndex = 8;
            this.labelControl_BookValue.Text = "labelControl18";
            // 
            // labelControl_PrioritySpots
            // 
            this.labelControl_PrioritySpots.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_PrioritySpots.Location = new System.Drawing.Point(804, 31);
            this.labelControl_PrioritySpots.Name = "labelControl_PrioritySpots";
            this.labelControl_PrioritySpots.Size = new System.Drawing.Size(69, 13);
            this.labelControl_PrioritySpots.TabIndex = 7;
            this.labelControl_PrioritySpots.Text = "labelControl17";
            // 
            // labelControl_SpotsCount
            // 
            this.labelControl_SpotsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_SpotsCount.Location = new System.Drawing.Point(804, 11);
            this.labelControl_SpotsCount.Name = "labelControl_SpotsCount";
            this.labelControl_SpotsCount.Size = new System.Drawing.Size(69, 13);
            this.labelControl_SpotsCount.TabIndex = 6;
            this.labelControl_SpotsCount.Text = "labelControl16";
            // 
            // linkLabel_Tape
            // 
            this.linkLabel_Tape.AutoSize = true;
            this.linkLabel_Tape.Location = new System.Drawing.Point(264, 10);
            this.linkLabel_Tape.Name = "linkLabel_Tape";
            this.linkLabel_Tape.Size = new System.Drawing.Size(32, 13);
            this.linkLabel_Tape.TabIndex = 4;
            this.linkLabel_Tape.TabStop = true;
            this.linkLabel_Tape.Text = "Tape";
            this.linkLabel_Tape.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Tape_LinkClicked);
            // 
            // linkLabel_BookSchedule
            // 
            this.linkLabel_BookSchedule.AutoSize = true;
            this.linkLabel_BookSchedule.Location = new System.Drawing.Point(264, 31);
            this.linkLabel_BookSchedule.Name = "linkLabel_BookSchedule";
            this.linkLabel_BookSchedule.Size = new System.Drawing.Size(77, 13);
            this.linkLabel_BookSchedule.TabIndex = 3;
            this.linkLabel_BookSchedule.TabStop = true;
            this.linkLabel_BookSchedule.Text = "BookSchedule";
            this.linkLabel_BookSchedule.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_BookSchedule_LinkClicked);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Maroon;
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.labelControl4.Location = new System.Drawing.Point(204, 11);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(57, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Băng hình : ";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listBox_Spots);
            this.splitContainer1.Panel1.Controls.Add(this.gridControl_Booking);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.comboBox_Status);
            this.splitContainer1.Panel2.Controls.Add(this.labelControl21);
            this.splitContainer1.Panel2.Controls.Add(this.simpleButton_Close);
            this.splitContainer1.Panel2.Controls.Add(this.button_PrintCNPS);
            this.splitContainer1.Panel2.Controls.Add(this.labelControl_VNDay);
            this.splitContainer1.Panel2.Controls.Add(this.button_SaveSpot);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(1205, 375);
            this.splitContainer1.SplitterDistance = 296;
            this.splitContainer1.TabIndex = 0;
            // 
            // listBox_Spots
            // 
            this.listBox_Spots.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_Spots.FormattingEnabled = true;
            this.listBox_Spots.Location = new System.Drawing.Point(371, 77);
            this.listBox_Spots.Name = "listBox_Spots";
            this.listBox_Spots.Size = new System.Drawing.Size(65, 69);
            this.listBox_Spots.TabIndex = 1;
            this.listBox_Spots.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBox_Spots_MouseClick);
            this.listBox_Spots.SelectedIndexChanged += new System.EventHandler(this.listBox_Spots_SelectedIndexChanged);
            this.listBox_Spots.DoubleClick += new System.EventHandler(this.listBox_Spots_DoubleClick);
            this.listBox_Spots.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBox_Spots_KeyUp);
            this.listBox_Spots.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_Spots_DrawItem);
            // 
            // simpleButton_Close
            // 
            this.simpleButton_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton_Close.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton_Close.Image")));
            this.simpleButton_Close.Location = new System.Drawing.Point(1118, 45);
            this.simpleButton_Close.Name = "simpleButton_Close";
            this.simpleButton_Close.Size = new System.Drawing.Size(75, 23);
            this.simpleButton_Close.TabIndex = 15;
            this.simpleButton_Close.Text = "Thoát";
            this.simpleButton_Close.Click += new System.EventHandler(this.simpleButton_Close_Click);
            // 
            // button_PrintCNPS
            // 
            this.button_PrintCNPS.Image = ((System.Drawing.Image)(resources.GetObject("button_PrintCNPS.Image")));
            this.button_PrintCNPS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_PrintCNPS.Location = new System.Drawing.Point(975, 44);
            this.button_PrintCNPS.Name = "button_PrintCNPS";
            this.button_PrintCNPS.Size = new System.Drawing.Size(53, 23);
            this.button_PrintCNPS.TabIndex = 14;
            this.button_PrintCNPS.Text = "In   ";
            this.button_PrintCNPS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_PrintCNPS.UseVisualStyleBackColor = true;
            this.button_PrintCNPS.Click += new System.EventHandler(this.button_PrintCNPS_Click);
            // 
            // labelControl_VNDay
            // 
            this.labelControl_VNDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_VNDay.Appearance.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl_VNDay.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl_VNDay.Appearance.Options.UseFont = true;
            this.labelControl_VNDay.Appearance.Options.UseForeColor = true;
            this.labelControl_VNDay.Location = new System.Drawing.Point(1026, 15);
            this.labelControl_VNDay.Name = "labelControl_VNDay";
            this.labelControl_VNDay.Size = new System.Drawing.Size(112, 22);
            this.labelControl_VNDay.TabIndex = 13;
            this.labelControl_VNDay.Text = "labelControl5";
            // 
            // userDTOBindingSource
            // 
            this.userDTOBindingSource.DataSource = typeof(TVAMS.DataTranslationServices.DataTranslationObjects.AppUserDTO);
            // 
            // DetailBookingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1205, 439);
            this.Controls.Add(this.splitContainerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DetailBookingFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Book lịch";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DetailBookingFrm_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_GPRP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BroadcastTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Note.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PriorityNet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BookNet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_PrioriyAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_BookAmount.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Booking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookingVOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Spot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slotDTOBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.userDTOBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.BindingSource slotDTOBindingSource;
        private System.Windows.Forms.BindingSource userDTOBindingSource;
        private System.Windows.Forms.BindingSource bookingVOBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colDaySessionName;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintedName;
        private DevExpress.XtraGrid.Columns.GridColumn colSubBlockName;
        private DevExpress.XtraGrid.Columns.GridColumn colSpotNumber;
        private DevExpress.XtraEditors.LabelControl labelControl_RemainDur;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.Button button_SaveSpot;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit textEdit_Note;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.TextEdit textEdit_PrioriyAmount;
        private DevExpress.XtraEditors.TextEdit textEdit_BookAmount;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.TextEdit textEdit_BroadcastTime;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private System.Windows.Forms.ComboBox comboBox_Status;

        private TVAMS.PresentationServices.UIController.UIBookingCtrl _uICtrl = null;
        private System.Guid _spotID = Guid.Empty;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private System.Windows.Forms.LinkLabel linkLabel_Priority;
        private System.Windows.Forms.LinkLabel linkLabel_Price;
        private string _layoutPath = Global.Global.RefPath + "\\Layouts\\Booking.xml";
        private string _subBlockName = "";
        
        private System.Windows.Forms.ComboBox comboBox_Policy;
        private System.Windows.Forms.ComboBox comboBox_Priority;
        
        public DevExpress.XtraGrid.Views.Grid.GridView gridView_Spot;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.LinkLabel linkLabel_BookSchedule;
        private System.Windows.Forms.LinkLabel linkLabel_Tape;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        public DevExpress.XtraGrid.GridControl gridControl_Booking;

        private bool _showDailySchedule = false;

        private System.Drawing.Drawing2D.HatchBrush _disableWeekendSlotBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent20, System.Drawing.Color.DarkGray, System.Drawing.Color.LightYellow);
        private System.Drawing.Drawing2D.HatchBrush _disableSlotBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent20, System.Drawing.Color.DarkGray, System.Drawing.Color.White);
        private System.Drawing.Drawing2D.HatchBrush _weekendSlotBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Color.White, System.Drawing.Color.LightYellow);
        private System.Drawing.Drawing2D.HatchBrush _canceledSlotBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Color.Red, System.Drawing.Color.Red);
        private System.Drawing.Drawing2D.HatchBrush _indianRedBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Color.IndianRed, System.Drawing.Color.IndianRed);
        private System.Drawing.Drawing2D.HatchBrush _limeBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Color.Lime, System.Drawing.Color.Lime);
        private System.Drawing.Drawing2D.HatchBrush _tealBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Color.Teal, System.Drawing.Color.Teal);
        private System.Drawing.Drawing2D.HatchBrush _appWorkspaceBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.SystemColors.AppWorkspace, System.Drawing.SystemColors.AppWorkspace);
        private System.Drawing.Drawing2D.HatchBrush _normalSlotBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, System.Drawing.Color.White, System.Drawing.Color.White);

        private System.Drawing.Brush _blackBrush = System.Drawing.Brushes.Black;
        private System.Drawing.Brush _chocolateBrush = System.Drawing.Brushes.Chocolate;
        private Security.Permission _permission;
        private System.Drawing.StringFormat _fmt = System.Drawing.StringFormat.GenericDefault;

        private int focusedRow = 0;
        private int indexDBRow = 0;
        private const int COLUMNS_NUM = 4;
        private const int FIXED_COLS = 4;
        string _cut = ""; 
        public bool _moved;
        public DetailBookingFrm()
        {
            InitializeComponent();
            this._fmt.Alignment = StringAlignment.Center;
            this._fmt.LineAlignment = StringAlignment.Center;
            gridView_Spot.KeyDown += new KeyEventHandler(this.gridView_Spot_KeyDown);
            this.FormClosing += new FormClosingEventHandler(this.DetailBookingFrm_FormClosing);
            this.listBox_Spots.Visible = false;
            labelControl_PriorityPercent.Text = "";
            _showDailySchedule = TVAMS.Configurations.BookRules.Settings.ShowDailySchedule;
            this.gridView_Spot.KeyDown += new KeyEventHandler(this.CopySpotsEvent);
            this.SetupSecurity();
        }
        private void CopySpotsEvent(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    gridView_Spot.CopyToClipboard();
                }
                if (e.KeyCode == Keys.V)
                {
                    string clipBoardData = ClipboardData;

                    string[] lines = clipBoardData.Split(new char[] { '\n' });
                    if (lines.Length < 1)
                    {
                        return;
                    }
                    try
                    {
                        for (int iLine = 1; iLine < lines.Length; iLine++)
                        {
                            if (lines[iLine] == String.Empty)
                            {
                                return;
                            }
                            string[] columns = lines[iLine].Split(new char[] { '\r', '\t' });
                            int rowHandle = gridView_Spot.FocusedRowHandle+iLine;
                            for (int iCol = 0; iCol < columns.Length; iCol++)
                            {
                                string theText = columns[iCol];
                                int colHandle = gridView_Spot.FocusedColumn.VisibleIndex + iCol;
                                if (!string.IsNullOrEmpty(theText))
                                {
                                    BookASpot(new KeyEventArgs(Keys.A), rowHandle-1, colHandle);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        #region Events

        private void DetailBookingFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void gridView_Spot_KeyDown(object sender, KeyEventArgs e)
        {
            this.focusedRow = this.gridView_Spot.FocusedRowHandle;
            this.indexDBRow = this.gridView_Spot.ViewRowHandleToDataSourceIndex(this.gridView_Spot.FocusedRowHandle);
        }
        #region Security Implementations

        public Security.Permission Permission
        {
            get { return _permission; }
        }

        public virtual void SetupSecurity()
        {
            //set a permission object type to use as a key to read the user's permission for this window  
            _permission = Security.SecurityManager.GetPermission("BookScheduler");
        }
        #endregion
        public void Display(Guid bookSchID)
        {
            if (!_permission.CanRead)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Bạn không có quyền xem lịch book. Vui lòng liên hệ với người quản trị để được cấp quyền",
                    "Không có quyền xem lịch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            if (bookSchID != Guid.Empty)
            {
                _uICtrl = new TVAMS.PresentationServices.UIController.UIBookingCtrl(bookSchID);
                this.ShowDialog();
            }
        }

        public void DisplaySpot(Guid spotID, string CUT)
        {
            if (!_permission.CanRead)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Bạn không có quyền xem lịch book. Vui lòng liên hệ với người quản trị để được cấp quyền",
                    "Không có quyền xem lịch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            _uICtrl = new TVAMS.PresentationServices.UIController.UIBookingCtrl(spotID, true);
            _spotID = spotID;
            _cut = CUT;
            this.ShowDialog();
        }
        private string ClipboardData
        {
            get
            {
                IDataObject ido = Clipboard.GetDataObject();
                if (ido == null) return "";
                if (ido.GetDataPresent(DataFormats.Text))
                    return (string)ido.GetData(DataFormats.Text);
                else
                    return "";
            }
            set
            {
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetDataObject(value, true, 2, 500);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
            }
        }
        private void DetailBookingFrm_Load(object sender, EventArgs e)
        {
            this.gridView_Spot.OptionsNavigation.AutoFocusNewRow = false;
            this.gridView_Spot.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridView_Spot.OptionsNavigation.EnterMoveNextColumn = false;
            this._moved = false;
            if (_uICtrl.Booking != null)
            {
                gridControl_Booking.DataSource = _uICtrl.Booking;
                linkLabel_BookSchedule.Text = TVAMS.PresentationServices.ViewObjects.ObjectModel.ToCode(_uICtrl.BookSchedulerObj.Code, _uICtrl.BookSchedulerObj.Name);
                linkLabel_Tape.Text = _uICtrl.TapeCode;
                linkLabel_Price.Text = "";
                linkLabel_Priority.Text = "";
                labelControl_VNDay.Text = "";
                this.EnableGroupBoxEditSpot(false);
                gridView_Spot.Focus();
                this.PopulateGridCols();
                for (int i = 0; i < gridView_Spot.RowCount; i++)
                {
                    InvalidateRow(i);
                }
            }
            this.gridView_Spot.OptionsView.ShowGroupPanel = false;

            UpdateBookInfo();
            _dailyFrm.AdType = _uICtrl.AdType;  
            if (!string.IsNullOrEmpty(_cut))
            {
                for (int i = 0; i < gridView_Spot.RowCount; i++)
                {
                    if (this.gridView_Spot.GetRowCellValue(i, "SubBlockName").ToString() == _cut) 
                    {
                        gridView_Spot.MoveBy(i);
                    }
                }

            }
        }

        private void UpdateBookInfo()
        {
            labelControl_SpotsCount.Text = string.Format("Số spot: {0:#,##0}", _uICtrl.SpotsCount);
            labelControl_PrioritySpots.Text = string.Format("Spot ưu tiên: {0:#,##0}", _uICtrl.PrioritySpots);
            labelControl_BookValue.Text = string.Format("Giá trị lịch book: {0:#,##0.####}", _uICtrl.BookValue);
            labelControl_PriorityValue.Text = string.Format("Giá trị ưu tiên: {0:#,##0.####}", _uICtrl.PriorityValue);
        }
        private void PopulateGridCols()
        {
            for (int i = this.gridView_Spot.Columns.Count - 1; i >= 0; i--)
            {
                if (this.gridView_Spot.Columns[i].UnboundType != DevExpress.Data.UnboundColumnType.Bound &&
                    this.gridView_Spot.Columns[i].Fixed == DevExpress.XtraGrid.Columns.FixedStyle.None)
                    this.gridView_Spot.Columns.RemoveAt(i);
            }
            // One column a day from the first date to the last, across the end of a month too; each
            // takes its own field name, under which its cells are read.
            for (DateTime day = _uICtrl.StartDate.Date; day <= _uICtrl.EndDate.Date; day = day.AddDays(1))
            {
                int i = day.Day;
                DevExpress.XtraGrid.Columns.GridColumn dynamicCol = gridView_Spot.Columns.Add();
                dynamicCol.Caption = i.ToString();
                dynamicCol.Name = "colDay" + i;
                dynamicCol.FieldName = "colDay" + day.ToString("yyyyMMdd");
                dynamicCol.UnboundType = DevExpress.Data.UnboundColumnType.String;
                dynamicCol.Width = 35;
                dynamicCol.Visible = true;
                dynamicCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                dynamicCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                dynamicCol.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                dynamicCol.OptionsColumn.AllowMove = false;
                dynamicCol.OptionsColumn.AllowSize = false;
                dynamicCol.Tag = day;
            }
        }
        private void MoveToNextColumn()
        {
            int nextCol = gridView_Spot.FocusedColumn.AbsoluteIndex + 1;
            while (nextCol < gridView_Spot.Columns.Count)
            {
                if (this._uICtrl.CanThisBeBooked(gridView_Spot.GetDataSourceRowIndex(gridView_Spot.FocusedRowHandle), nextCol))
                {
                    gridView_Spot.FocusedColumn = gridView_Spot.VisibleColumns[nextCol];
                    break;
                }
                nextCol++;
            }
            if (nextCol >= gridView_Spot.Columns.Count)
            {
                    
                for (int i = gridView_Spot.FocusedRowHandle + 1; i < gridView_Spot.RowCount; i++)
                {
                    if (this._uICtrl.CanThisBeBooked(gridView_Spot.GetDataSourceRowIndex(i), FIXED_COLS))
                    {
                        gridView_Spot.FocusedRowHandle = i;
                        gridView_Spot.FocusedColumn = gridView_Spot.VisibleColumns[FIXED_COLS];
                        gridView_Spot.ShowEditor();
                        break;
                    }

              }
            }
            FocusCell();
        }
        private string SubBlockName
        {
            get
            {
                _subBlockName = (string)this.gridView_Spot.GetRowCellValue(this.gridView_Spot.FocusedRowHandle, "SubBlockName");
                return _subBlockName;
            }
            set
            {
                _subBlockName = value;
            }
        }

        public DateTime Date
        {
            get
            {
                if (gridView_Spot.FocusedColumn.AbsoluteIndex > (FIXED_COLS-1))
                {
                    return (DateTime)gridView_Spot.FocusedColumn.Tag;
                }
                return DateTime.MinValue;
            }
        }

        private void gridView_Spot_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (e.Column.AbsoluteIndex > (FIXED_COLS - 1))
            {
                FocusCell();
            }
            if (e.Clicks == 2)
                if (Date != DateTime.MinValue)
                {
                    Guid focusedSpotID = _uICtrl.GetFocusedSpot(0) != null ? _uICtrl.GetFocusedSpot(0).ID : Guid.Empty;

                    _dailyFrm.Display(Date, _uICtrl.Chanel, focusedSpotID);


                    InvalidateRow(SubBlockName);
                }
        }

        private void FocusCell()
        {
            _uICtrl.SubBlockName = SubBlockName;
            _uICtrl.SetRowHandle(gridView_Spot.ViewRowHandleToDataSourceIndex(gridView_Spot.FocusedRowHandle));
            _uICtrl.Date = Date;
            labelControl_VNDay.Text = string.Format("{0}, {1:dd/MM/yyyy}", TVAMS.UTIL.DateTimeUtil.GetVNDay(Date), Date);
            this.SetDefaultValues();
            if (!_uICtrl.CanThisBeBooked(gridView_Spot.ViewRowHandleToDataSourceIndex(gridView_Spot.FocusedRowHandle),
                gridView_Spot.FocusedColumn.AbsoluteIndex))
            {
                this.EnableGroupBoxEditSpot(false);
                return;
            }
            int totalSecondOfDay;
            int remainingDur = _uICtrl.GetRemainingDurationOfSlot(SubBlockName, Date, out totalSecondOfDay);
            labelControl_RemainDur.Text = string.Format("{0}s ({1:00.00}%)", remainingDur, 1.0 * remainingDur / totalSecondOfDay * 100);
            labelControl_PriorityPercent.Text = string.Format("% ƯT còn: {0:00.00}%", _uICtrl.PriorityPercentInDate(SubBlockName, Date));
            System.Collections.Generic.IList<TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO> spots = _uICtrl.GetFocusedSpots();
            listBox_Spots.Visible = (spots.Count > 1);
            if (spots.Count == 1)
            {
                TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO spot = spots[0];
                this.ShowSpotDetail(spot);
            }
            else if (spots.Count > 1)
            {
                listBox_Spots.DataSource = spots;
                listBox_Spots.DisplayMember = "Position";
                listBox_Spots.ValueMember = "ID";
                Point scrPoint = listBox_Spots.Parent.PointToClient(Cursor.Position);
                scrPoint.X = scrPoint.X - 30;
                scrPoint.Y = scrPoint.Y - 60;
                listBox_Spots.Location = scrPoint;
            }
            else
            {
                this.ShowSpotDetail(0);
                textEdit_BroadcastTime.Text = "00:00:00";
                this.EnableGroupBoxEditSpot(false);
            }
            linkLabel_Price.Text = _uICtrl.PriceCode();
            linkLabel_Priority.Text = _uICtrl.PriorityCode();

        }

        private void ShowSpotDetail(int spotNum)
        {
            decimal bookPrice;
            decimal priorityPrice;
            int status;
            decimal priorityDiscount;
            decimal sectionDiscount = _uICtrl.GetPriceOfSpot(out bookPrice, out priorityPrice, spotNum, out status, out priorityDiscount);
            textEdit_BookAmount.Text = string.Format("{0:#,##0.####}", bookPrice);
            textEdit_PrioriyAmount.Text = string.Format("{0:#,##0.####}", priorityPrice);
            textEdit_BookNet.Text = string.Format("{0:#,##0.####}", (100 - sectionDiscount) / 100m * bookPrice);
            textEdit_PriorityNet.Text = string.Format("{0:#,##0.####}", (100 - sectionDiscount) / 100m * priorityPrice);
            spinEdit_GPRP.Value = 0;
            this.comboBox_Status.SelectedIndex = status;
        }
        private void ShowSpotDetail(TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO spot)
        {
            decimal bookAmount = spot.Amount;
            decimal priorityAmount = spot.PriorityAmount;
            int status = spot.Status;
            decimal sectionDiscount = _uICtrl.SectionDiscount;
            decimal priorSectDiscount = _uICtrl.SectionPriorityDiscount;
            
            textEdit_BookAmount.Text = bookAmount.ToString("#,##0.####");
            textEdit_PrioriyAmount.Text = priorityAmount.ToString("#,##0.####");
            textEdit_Note.Text = spot.Note;
            textEdit_BookNet.Text = string.Format("{0:#,##0.####}", (100 - sectionDiscount) / 100m * bookAmount);
            textEdit_PriorityNet.Text = string.Format("{0:#,##0.####}", (100 - priorSectDiscount) / 100m * priorityAmount);
            this.comboBox_Policy.SelectedIndex = spot.Policty;
            this.comboBox_Priority.SelectedIndex = spot.Priority;
            spinEdit_GPRP.Value = spot.GPRP;
            this.comboBox_Status.SelectedIndex = status;
            EnableGroupBoxEditSpot(true);
        }
        private void SetDefaultValues()
        {
            textEdit_BookAmount.Text = "0";
            textEdit_PrioriyAmount.Text = "0";
            labelControl_RemainDur.Text = "0";
            textEdit_BroadcastTime.Text = "00:00:00";
            this.comboBox_Status.SelectedIndex = 0;
            this.comboBox_Policy.SelectedIndex = 0;
            this.comboBox_Priority.SelectedIndex = 0;
            textEdit_BookNet.Text = "0";
            textEdit_PriorityNet.Text = "0";
            textEdit_Note.Text = "";
        }

        private void EnableGroupBoxEditSpot(bool enable)
        {
            groupBox2.Enabled = enable;
            groupBox3.Enabled = enable;
        }


        private void gridView_Spot_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle >= 0 && e.Column.UnboundType != DevExpress.Data.UnboundColumnType.Bound &&
                e.Column.Fixed == DevExpress.XtraGrid.Columns.FixedStyle.None && e.Column.Tag != null)
            {
                Rectangle rect = new Rectangle(e.Bounds.Left - 1, e.Bounds.Top - 1,
                    e.Bounds.Width + 2, e.Bounds.Height + 2);
                DateTime date = (DateTime)e.Column.Tag;
                bool canBeBooked = _uICtrl.CanThisBeBooked(gridView_Spot.ViewRowHandleToDataSourceIndex(e.RowHandle),
                    e.Column.AbsoluteIndex);
                bool inSel = false;
                DevExpress.XtraGrid.Views.Base.GridCell[] selCells = gridView_Spot.GetSelectedCells();
                if (gridView_Spot.IsRowSelected(e.RowHandle))
                {
                    for (int i = 0; i<selCells.Length; i++)
                    {
                        if (selCells[i].Column == e.Column)
                        {
                            inSel = true;
                            break;
                        }
                    }
                }
                string stringDate = "";
                int nbSpot = 0, state=0;
                Guid spotID;
                nbSpot = _uICtrl.BookedSpots(this._subBlockName = (string)this.gridView_Spot.GetRowCellValue(e.RowHandle, "SubBlockName"), date, out stringDate, out spotID, out  state);
                if (TVAMS.UTIL.DateTimeUtil.IsWeekendDay(date))
                {
                    if (!canBeBooked)
                    {
                        e.Graphics.FillRectangle(_disableWeekendSlotBrush, rect);
                    }
                    else
                    {
                        rect = DrawCellByStatus(e, rect, nbSpot, true);

                    }
                }
                else
                {
                    if (!canBeBooked)
                    {
                        e.Graphics.FillRectangle(_disableSlotBrush, rect);
                    }
                    else
                    {
                        rect = DrawCellByStatus(e, rect, nbSpot, false);

                    }
                }
                string spotsString = "";
                for (int i = 0; i < e.DisplayText.Length; i++)
                {
                    spotsString += ((char)(e.DisplayText[i] - 10)).ToString();
                }
                System.Drawing.Brush bBrush = _blackBrush;
                if (state != 0)
                {
                    bBrush = _chocolateBrush;
                }
                e.Graphics.DrawString(spotsString, e.Appearance.Font, bBrush, e.Bounds, _fmt);

                if (inSel)
                {
                    ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
                }
                if (_spotID != Guid.Empty)
                {
                    if (_spotID == spotID)
                    {

                        ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds);
                        if (!_moved)
                        {
                            gridView_Spot.FocusedRowHandle = e.RowHandle;
                            gridView_Spot.MoveNext();
                            if (gridView_Spot.FocusedRowHandle > 0)
                                gridView_Spot.FocusedRowHandle = gridView_Spot.FocusedRowHandle - 1;
                            _moved = true;
                        }
                    }
                }
                e.Handled = true;
            }
        }

        private Rectangle DrawCellByStatus(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e, Rectangle rect, int status, bool isWeekend)
        {
            System.Drawing.Drawing2D.HatchBrush hb = _weekendSlotBrush;
            hb = GetBrushByStatus(status, isWeekend, hb);
            e.Graphics.FillRectangle(hb, rect);
            return rect;
        }

        private System.Drawing.Drawing2D.HatchBrush GetBrushByStatus(int status, bool isWeekend, System.Drawing.Drawing2D.HatchBrush hb)
        {
            switch (status)
            {
                case 0:
                    if (isWeekend) { hb = _weekendSlotBrush; } else { hb = _normalSlotBrush; }
                    break;
                case 1:
                    hb = _limeBrush;
                    break;
                case 2:
                    hb = _canceledSlotBrush;
                    break;
                case 3:
                    hb = _indianRedBrush;
                    break;
                case 4:
                    hb = _tealBrush;
                    break;
                case 5:
                    hb = _appWorkspaceBrush;
                    break;
                default: break;
            }
            return hb;
        }

        private void gridView_Spot_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8) { AuditSpot(0); return; }
            if (e.KeyCode == Keys.A || e.KeyCode == Keys.D1)
                this.gridView_Spot.FocusedRowHandle = this.focusedRow;
            if (e.KeyCode == Keys.F1)
            {
                string link = "";
                string title = "Booking";
                link = TVAMS.UTIL.Util.CallHelpProvider(link, title);
            }
            FocusCell();
            BookSpots(e);
        }

        private void AuditSpot(int spotIndex)
        {
            TVAMS.PresentationServices.Forms.OtherFrms.AuditObjectListFrm ef = new TVAMS.PresentationServices.Forms.OtherFrms.AuditObjectListFrm();
            TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO spotDTO = _uICtrl.GetFocusedSpot(spotIndex);
            if (spotDTO != null)
            {
                ef.Display(spotDTO.ID);
            }
        }

        public bool IsUpdated { get; set; }

        private void BookSpots(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.A || e.KeyCode == Keys.Delete)
            {
                DevExpress.XtraGrid.Views.Base.GridCell[] sel = gridView_Spot.GetSelectedCells();
                for (int i = 0; i < sel.Length; i++)
                {
                    int rowHandle = sel[i].RowHandle;
                    int colHandle = sel[i].Column.AbsoluteIndex;
                    gridView_Spot.FocusedRowHandle = rowHandle;
                    _uICtrl.SetRowHandle(rowHandle);
                    this.BookASpot(e, rowHandle, colHandle);
                }
                MoveToNextColumn();
            }
            else if(e.KeyCode == Keys.S)
                MoveToNextColumn();
        }

        private void BookASpot(KeyEventArgs e, int rowHandle, int colHandle)
        {
            int gridRowIndex = gridView_Spot.GetDataSourceRowIndex(rowHandle);
            if (this._uICtrl.CanThisBeBooked(gridRowIndex, colHandle))
            {
                if (!_permission.CanUpdate)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bạn không có quyền nhập lịch book. Vui lòng liên hệ với người quản trị để được cấp quyền",
                        "Không có quyền nhập lịch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                decimal bookAmount = 0;
                decimal priorityAmount = 0;
                try
                {
                    bookAmount = decimal.Parse(textEdit_BookAmount.Text, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (Exception) { }
                try
                {

                    priorityAmount = decimal.Parse(textEdit_PrioriyAmount.Text, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (Exception) { }
                decimal finalPrice;
                string msg = "";
                if ((e.KeyCode == Keys.D1 || e.KeyCode == Keys.A) & _uICtrl.IsOverBookTime(ref msg))
                {
                    DialogResult result = (DevExpress.XtraEditors.XtraMessageBox.Show(msg, "Cảnh báo",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Warning));
                    switch (result)
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            return;
                    }
                }
                string subBlockName = (string)this.gridView_Spot.GetRowCellValue(rowHandle, "SubBlockName");
                DateTime day = (DateTime)gridView_Spot.Columns[colHandle].Tag;
                DateTime time = TVAMS.UTIL.DateTimeUtil.FixedDate;
                DateTime schTime = new DateTime(time.Year, time.Month, time.Day,
                    int.Parse(textEdit_BroadcastTime.Text.Substring(0, 2)),
                    int.Parse(textEdit_BroadcastTime.Text.Substring(3, 2)),
                    int.Parse(textEdit_BroadcastTime.Text.Substring(6, 2)));
                if (_uICtrl.BookSpot(e.KeyCode, e.Shift, e.Shift, subBlockName, day,
                    textEdit_Note.Text, ref bookAmount, ref priorityAmount, out finalPrice, comboBox_Status.Text, schTime ))
                {
                    gridView_Spot.RefreshRowCell(rowHandle,gridView_Spot.Columns[colHandle]);
                    gridView_Spot.RefreshRowCell(rowHandle,gridView_Spot.Columns[3]);
                    textEdit_BookAmount.Text = bookAmount.ToString();
                    textEdit_PrioriyAmount.Text = priorityAmount.ToString();
                    UpdateBookInfo();
                    IsUpdated = true;
                    if (e.Control) return; //Use Control key is COPY to new date mode
                    if (e.KeyCode != Keys.A && e.KeyCode != Keys.Delete && _showDailySchedule)
                    {
                        Guid focusedSpotID = _uICtrl.GetFocusedSpot(0) != null ? _uICtrl.GetFocusedSpot(0).ID : Guid.Empty;
                        _dailyFrm.Display(Date, _uICtrl.Chanel, focusedSpotID);
                        InvalidateRow(subBlockName);

                    }
                    this.gridView_Spot.FocusedRowHandle = this.focusedRow;
                }
            }
        }

        private void linkLabel_Price_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TVAMS.PresentationServices.Forms.DetailFrms.PriceFrm ef = new TVAMS.PresentationServices.Forms.DetailFrms.PriceFrm();
            ef.Display(linkLabel_Price.Text);
        }

        private void linkLabel_Priority_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TVAMS.PresentationServices.Forms.DetailFrms.PriorityPolicyFrm ef = new TVAMS.PresentationServices.Forms.DetailFrms.PriorityPolicyFrm();
            ef.Display(linkLabel_Priority.Text);
        }

        private void button_SaveSpot_Click(object sender, EventArgs e)
        {
            if (!_permission.CanUpdate)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Bạn không có quyền chỉnh sửa lịch book. Vui lòng liên hệ với người quản trị để được cấp quyền",
                    "Không có quyền chỉnh sửa lịch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            DevExpress.XtraGrid.Views.Base.GridCell[] sel = gridView_Spot.GetSelectedCells();
            for (int i = 0; i < sel.Length; i++)
            {
                if (sel[i].Column.Tag != null && Convert.ToString(this.gridView_Spot.GetRowCellValue(sel[i].RowHandle, sel[i].Column.FieldName)) != "")
                {
                    string subBlock = (string)this.gridView_Spot.GetRowCellValue(sel[i].RowHandle, "SubBlockName");
                    DateTime day = (DateTime)sel[i].Column.Tag;
                    TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO dto = new TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO();

                    if (string.IsNullOrEmpty(textEdit_BookAmount.Text))
                    {
                        dto.Amount = 0;
                    }
                    else
                    {
                        dto.Amount = decimal.Parse(textEdit_BookAmount.Text, System.Globalization.CultureInfo.CurrentCulture);
                    }

                    if (string.IsNullOrEmpty(textEdit_PrioriyAmount.Text))
                    {
                        dto.PriorityAmount = 0;
                    }
                    else
                    {
                        dto.PriorityAmount = decimal.Parse(textEdit_PrioriyAmount.Text, System.Globalization.CultureInfo.CurrentCulture);
                    }
                    dto.Note = textEdit_Note.Text;
                    dto.Status = (short)(comboBox_Status.Text[0] - 48);
                    DateTime time = TVAMS.UTIL.DateTimeUtil.FixedDate;
                    DateTime schTime = new DateTime(time.Year, time.Month, time.Day,
                        int.Parse(textEdit_BroadcastTime.Text.Substring(0, 2)),
                        int.Parse(textEdit_BroadcastTime.Text.Substring(3, 2)),
                        int.Parse(textEdit_BroadcastTime.Text.Substring(6, 2)));
                    dto.ScheduleTime = schTime;
                    dto.Policty = (short)(comboBox_Policy.Text[0] - 48);
                    dto.Priority = (short)(comboBox_Priority.Text[0] - 48);
                    dto.GPRP = spinEdit_GPRP.Value;
                    int currentIndex = 0;
                    if (listBox_Spots.Visible)
                    {
                        currentIndex = listBox_Spots.SelectedIndex;
                    }
                    if (_uICtrl.UpdateSpot(dto, subBlock, day, currentIndex))
                    {
                        UpdateBookInfo();
                        InvalidateRow(this.gridView_Spot.FocusedRowHandle);
                        IsUpdated = true;
                    }
                    gridView_Spot.SelectCell(sel[i]);
                    this.gridView_Spot.SetRowCellValue(sel[i].RowHandle, "SpotNumber", TVAMS.BusinessServices.UCController.UCBookCtrl.GetSpotNumber);
                }
            }
            MoveToNextColumn();
            gridView_Spot.RefreshData();
        }

        private void linkLabel_BookSchedule_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TVAMS.PresentationServices.Forms.DetailFrms.BookSchedulerFrm bsForm = new TVAMS.PresentationServices.Forms.DetailFrms.BookSchedulerFrm();
            bsForm.Display(TVAMS.PresentationServices.ViewObjects.ObjectModel.GetCodeFrom(linkLabel_BookSchedule.Text));
        }

        private void linkLabel_Tape_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TVAMS.PresentationServices.Forms.DetailFrms.TapeFrm tapeFrm = new TVAMS.PresentationServices.Forms.DetailFrms.TapeFrm();
            tapeFrm.Display(TVAMS.PresentationServices.ViewObjects.ObjectModel.GetCodeFrom(linkLabel_Tape.Text));
        }

        private void gridView_Spot_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData || e.Column.Tag == null || e.RowHandle < 0 || !_flgUpdated)
                return;
            if (e.Column.AbsoluteIndex >= FIXED_COLS)
            {
                int nbSpot;
                string stringDate = "";
                DateTime date = (DateTime)e.Column.Tag;
                string subBlockName = (string)this.gridView_Spot.GetRowCellValue(e.RowHandle, "SubBlockName");
                Guid spotID;
                int state;
                nbSpot = _uICtrl.BookedSpots(subBlockName, date, out stringDate, out spotID, out  state);

                e.Value = stringDate;
            }

        }

        private void InvalidateRow(string subBlock)
        {
            _uICtrl.InvalidateRow(subBlock);
            gridView_Spot.InvalidateRow(this.gridView_Spot.FocusedRowHandle);
        }

        private void InvalidateRow(int rowHandle)
        {
        }

        private void listBox_Spots_SelectedIndexChanged(object sender, EventArgs e)
        {
            TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO spot = (TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO)this.listBox_Spots.SelectedItem;
            this.ShowSpotDetail(spot);

        }

        private void listBox_Spots_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (!_permission.CanUpdate)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Bạn không có quyền nhập lịch book. Vui lòng liên hệ với người quản trị để được cấp quyền",
                        "Không có quyền nhập lịch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
               _uICtrl.DeleteSpot(SubBlockName, Date, listBox_Spots.SelectedIndex);
                listBox_Spots.Visible = false;
                InvalidateRow(SubBlockName);
                MoveToNextColumn();
            }
            if (e.KeyCode == Keys.F8)
            {
                AuditSpot(listBox_Spots.SelectedIndex);
            }
        }

        private void listBox_Spots_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO spot = (TVAMS.DataTranslationServices.DataTranslationObjects.SpotDTO)listBox_Spots.Items[e.Index];
            System.Drawing.Drawing2D.HatchBrush hb = _weekendSlotBrush;
            hb = GetBrushByStatus(spot.Status, false, hb);
            if (spot.Status == 0)
            {
                if (spot.Policty != 0)
                {
                    e.Graphics.DrawString(spot.Position.ToString(), e.Font, Brushes.Chocolate, e.Bounds, StringFormat.GenericDefault);
                }
                else
                {
                    e.Graphics.DrawString(spot.Position.ToString(), e.Font, Brushes.Black, e.Bounds, StringFormat.GenericDefault);
                }
            }
            else
            {
                e.Graphics.DrawString(spot.Position.ToString(), e.Font, hb, e.Bounds, StringFormat.GenericDefault);
            }
            e.DrawFocusRectangle();
        }

        private void gridView_Spot_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (gridView_Spot.IsGroupRow(e.FocusedRowHandle))
            {
                gridView_Spot.ExpandGroupRow(e.FocusedRowHandle);
                gridView_Spot.MoveNext();
            }

        }

        private void button_PrintCNPS_Click(object sender, EventArgs e)
        {
            TVAMS.PresentationServices.Forms.OtherFrms.CNPSFiltersFrm cNPSFiltersFrm = new TVAMS.PresentationServices.Forms.OtherFrms.CNPSFiltersFrm();
            cNPSFiltersFrm.Text = "Chứng nhận phát sóng";
            cNPSFiltersFrm.DisplayCNPS();
        }

        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
            
        }
        #endregion

        private void listBox_Spots_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void listBox_Spots_DoubleClick(object sender, EventArgs e)
        {
            if (Date != DateTime.MinValue)
            {
                Guid focusedSpotID = _uICtrl.GetFocusedSpot(listBox_Spots.SelectedIndex) != null ? _uICtrl.GetFocusedSpot(listBox_Spots.SelectedIndex).ID : Guid.Empty;

                _dailyFrm.Display(Date, _uICtrl.Chanel, focusedSpotID);


                InvalidateRow(SubBlockName);
            }
        }

        private TVAMS.PresentationServices.Forms.DetailFrms.DailySchedulerOrderFrm _dailyFrm = new TVAMS.PresentationServices.Forms.DetailFrms.DailySchedulerOrderFrm();

        private bool _flgUpdated = true;
       



        private DevExpress.XtraEditors.SimpleButton simpleButton_Close;
        private System.Windows.Forms.Button button_PrintCNPS;
        private DevExpress.XtraEditors.LabelControl labelControl_VNDay;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit textEdit_PriorityNet;
        private DevExpress.XtraEditors.TextEdit textEdit_BookNet;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl_PriorityValue;
        private DevExpress.XtraEditors.LabelControl labelControl_BookValue;
        private DevExpress.XtraEditors.LabelControl labelControl_PrioritySpots;
        private DevExpress.XtraEditors.LabelControl labelControl_SpotsCount;
        private DevExpress.XtraEditors.LabelControl labelControl_PriorityPercent;
        private DevExpress.XtraEditors.SpinEdit spinEdit_GPRP;
        private System.Windows.Forms.ListBox listBox_Spots;

        
    }
}
