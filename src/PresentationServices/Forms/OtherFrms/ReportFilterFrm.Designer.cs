using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.UserControls;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// The report choices on the left (shown by DisplayReports), the period, the filters, the
        /// customer and block lists and the channels on the right, View and Exit below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl_Title = new LabelControl();
            this.splitContainer1 = new SplitContainer();
            this.groupBox5 = new GroupBox();
            this.radioButton_BangKeThucBook = new RadioButton();
            this.radioButton_BangKeVTUT = new RadioButton();
            this.radioButton_BangKeQC = new RadioButton();
            this.radioButton_BangKeHD = new RadioButton();
            this.radioButton_TinhHinhTraQuyenLoi = new RadioButton();
            this.radioButton_BangKeTraQuyenLoi = new RadioButton();
            this.radioButton_BangKeGRP = new RadioButton();
            this.radioButton_DoanhThuPSTH = new RadioButton();
            this.radioButton_TLTongHop = new RadioButton();
            this.radioButton_ContractConvert = new RadioButton();
            this.radioButton_ThoiLuong = new RadioButton();
            this.radioButton_DoanhThuPS = new RadioButton();
            this.radioButton_BangKeChiTietQCTH = new RadioButton();
            this.radioButton_NotBroadcastYet = new RadioButton();
            this.radioButton_BangTongKetQuangCaoVaViTriUT = new RadioButton();
            this.radioButton_BangGiaPS = new RadioButton();
            this.radioButton_TheoDoiDiscountGRP = new RadioButton();
            this.radioButton_BangTheoDoiTLPS_MelriTra = new RadioButton();
            this.radioButton_ChiTietDoanhThuGRP = new RadioButton();
            this.radioButton_CusTape = new RadioButton();
            this.radioButton_TongHopDoanhThuGRP = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.radioButton_Date = new RadioButton();
            this.radioButton_Month = new RadioButton();
            this.radioButton_Quarter = new RadioButton();
            this.radioButton_Year = new RadioButton();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.labelControl7 = new LabelControl();
            this.labelControl8 = new LabelControl();
            this.labelControl9 = new LabelControl();
            this.dateEdit_FromDate = new DateEdit();
            this.dateEdit_ToDate = new DateEdit();
            this.dateEdit_FromMonth = new DateEdit();
            this.dateEdit_ToMonth = new DateEdit();
            this.comboBoxEdit_FromQuarter = new ComboBoxEdit();
            this.comboBoxEdit_ToQuarter = new ComboBoxEdit();
            this.dateEdit_FromYear = new DateEdit();
            this.dateEdit_ToYear = new DateEdit();
            this.groupBox2 = new GroupBox();
            this.checkEdit_Block = new CheckEdit();
            this.labelControl12 = new LabelControl();
            this.buttonEditUserCtrl_BlockCodeFrom = new ButtonEditUserCtrl();
            this.labelControl13 = new LabelControl();
            this.buttonEditUserCtrl_BlockCodeTo = new ButtonEditUserCtrl();
            this.checkEdit_Product = new CheckEdit();
            this.buttonEditUserCtrl_ProductCode = new ButtonEditUserCtrl();
            this.checkEdit_Tape = new CheckEdit();
            this.buttonEditUserCtrl_TapeCode = new ButtonEditUserCtrl();
            this.checkEdit_Contract = new CheckEdit();
            this.buttonEditUserCtrl_Contract = new ButtonEditUserCtrl();
            this.checkEdit_ContractSection = new CheckEdit();
            this.buttonEditUserCtrl_ContractSection = new ButtonEditUserCtrl();
            this.checkEdit_BookSchedule = new CheckEdit();
            this.buttonEditUserCtrl_BookSchedule = new ButtonEditUserCtrl();
            this.groupBox3 = new GroupBox();
            this.checkEdit_Customer = new CheckEdit();
            this.listChooseObjCtrl_Customers = new ListChooseObjCtrl();
            this.checkEdit_BlockList = new CheckEdit();
            this.listChooseObjCtrl_Blocks = new ListChooseObjCtrl();
            this.groupBox6 = new GroupBox();
            this.checkedListBox_choseChanel = new CheckedListBox();
            this.groupBox4 = new GroupBox();
            this.simpleButton_Up = new SimpleButton();
            this.simpleButton_Down = new SimpleButton();
            this.checkEdit_GRP = new CheckEdit();
            this.checkEdit_Goi = new CheckEdit();
            this.checkEdit_Spot = new CheckEdit();
            this.simpleButton_View = new SimpleButton();
            this.simpleButton_Exit = new SimpleButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl_Title
            // 
            this.labelControl_Title.AutoSize = true;
            this.labelControl_Title.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelControl_Title.Location = new Point(12, 9);
            this.labelControl_Title.Name = "labelControl_Title";
            this.labelControl_Title.Text = "Báo cáo";
            this.labelControl_Title.Click += new System.EventHandler(this.labelControl_Title_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new Point(12, 36);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new Size(876, 572);
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox5);
            this.splitContainer1.Panel2.Controls.AddRange(new Control[] { this.groupBox1, this.groupBox2, this.groupBox3, this.groupBox6, this.groupBox4 });
            // 
            // groupBox5: the report choices, placed and shown by DisplayReports
            // 
            this.groupBox5.Dock = DockStyle.Fill;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "Báo cáo";
            Report(this.radioButton_BangKeThucBook, "radioButton_BangKeThucBook", "Bảng kê thực book qua từng thời kỳ");
            Report(this.radioButton_BangKeVTUT, "radioButton_BangKeVTUT", "Bảng kê theo dõi vị trí ưu tiên");
            Report(this.radioButton_BangKeQC, "radioButton_BangKeQC", "Bảng kê quảng cáo");
            Report(this.radioButton_BangKeHD, "radioButton_BangKeHD", "Bảng kê hợp đồng");
            Report(this.radioButton_TinhHinhTraQuyenLoi, "radioButton_TinhHinhTraQuyenLoi", "Tình hình trả quyền lợi quảng cáo");
            Report(this.radioButton_BangKeTraQuyenLoi, "radioButton_BangKeTraQuyenLoi", "Bảng kê theo dõi trả quyền lợi");
            Report(this.radioButton_BangKeGRP, "radioButton_BangKeGRP", "Bảng kê bán GRP");
            Report(this.radioButton_DoanhThuPSTH, "radioButton_DoanhThuPSTH", "Doanh thu phát sóng tổng hợp");
            Report(this.radioButton_TLTongHop, "radioButton_TLTongHop", "Thời lượng tổng hợp");
            Report(this.radioButton_ContractConvert, "radioButton_ContractConvert", "Chuyển đổi hợp đồng");
            Report(this.radioButton_ThoiLuong, "radioButton_ThoiLuong", "Báo cáo thời lượng");
            Report(this.radioButton_DoanhThuPS, "radioButton_DoanhThuPS", "Báo cáo doanh thu");
            Report(this.radioButton_BangKeChiTietQCTH, "radioButton_BangKeChiTietQCTH", "Bảng kê chi tiết quảng cáo truyền hình");
            Report(this.radioButton_NotBroadcastYet, "radioButton_NotBroadcastYet", "Bảng kê spot không phát");
            Report(this.radioButton_BangTongKetQuangCaoVaViTriUT, "radioButton_BangTongKetQuangCaoVaViTriUT", "Bảng tổng kết quảng cáo và vị trí ưu tiên");
            Report(this.radioButton_BangGiaPS, "radioButton_BangGiaPS", "Bảng giá phát sóng");
            Report(this.radioButton_TheoDoiDiscountGRP, "radioButton_TheoDoiDiscountGRP", "Theo dõi discount GRP");
            Report(this.radioButton_BangTheoDoiTLPS_MelriTra, "radioButton_BangTheoDoiTLPS_MelriTra", "Bảng theo dõi thời lượng phát sóng");
            Report(this.radioButton_ChiTietDoanhThuGRP, "radioButton_ChiTietDoanhThuGRP", "Chi tiết doanh thu phát sóng GRP");
            Report(this.radioButton_CusTape, "radioButton_CusTape", "Danh sách khách hàng của băng hình");
            Report(this.radioButton_TongHopDoanhThuGRP, "radioButton_TongHopDoanhThuGRP", "Tổng hợp doanh thu quảng cáo GRP");
            // 
            // groupBox1: the period, by date, month, quarter or year
            // 
            this.groupBox1.Location = new Point(3, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(575, 128);
            this.groupBox1.Text = "Thời gian";
            Period(this.groupBox1, 20, this.radioButton_Date, "radioButton_Date", "Ngày", this.labelControl2, "Từ ngày", this.dateEdit_FromDate, "dateEdit_FromDate", this.labelControl3, "Đến ngày", this.dateEdit_ToDate, "dateEdit_ToDate");
            Period(this.groupBox1, 46, this.radioButton_Month, "radioButton_Month", "Tháng", this.labelControl4, "Từ tháng", this.dateEdit_FromMonth, "dateEdit_FromMonth", this.labelControl5, "Đến tháng", this.dateEdit_ToMonth, "dateEdit_ToMonth");
            Period(this.groupBox1, 72, this.radioButton_Quarter, "radioButton_Quarter", "Quý", this.labelControl6, "Từ quý", this.comboBoxEdit_FromQuarter, "comboBoxEdit_FromQuarter", this.labelControl7, "Đến quý", this.comboBoxEdit_ToQuarter, "comboBoxEdit_ToQuarter");
            Period(this.groupBox1, 98, this.radioButton_Year, "radioButton_Year", "Năm", this.labelControl8, "Từ năm", this.dateEdit_FromYear, "dateEdit_FromYear", this.labelControl9, "Đến năm", this.dateEdit_ToYear, "dateEdit_ToYear");
            this.radioButton_Date.Checked = true;
            this.dateEdit_FromMonth.Properties.DisplayFormat.FormatString = "MM/yyyy";
            this.dateEdit_ToMonth.Properties.DisplayFormat.FormatString = "MM/yyyy";
            this.dateEdit_FromYear.Properties.DisplayFormat.FormatString = "yyyy";
            this.dateEdit_ToYear.Properties.DisplayFormat.FormatString = "yyyy";
            this.comboBoxEdit_FromQuarter.Properties.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.comboBoxEdit_ToQuarter.Properties.Items.AddRange(new object[] { "1", "2", "3", "4" });
            // 
            // groupBox2: block range and the single pickers, each enabled by its check box
            // 
            this.groupBox2.Location = new Point(3, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(575, 182);
            this.groupBox2.Text = "Điều kiện";
            Filter(this.groupBox2, 20, this.checkEdit_Block, "checkEdit_Block", "Block", this.buttonEditUserCtrl_BlockCodeFrom, "buttonEditUserCtrl_BlockCodeFrom");
            this.buttonEditUserCtrl_BlockCodeFrom.Location = new Point(150, 20);
            this.buttonEditUserCtrl_BlockCodeFrom.Size = new Size(180, 20);
            this.labelControl12.Location = new Point(125, 24);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Text = "Từ";
            this.labelControl12.AutoSize = true;
            this.labelControl13.Location = new Point(340, 24);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Text = "Đến";
            this.labelControl13.AutoSize = true;
            this.buttonEditUserCtrl_BlockCodeTo.Enabled = false;
            this.buttonEditUserCtrl_BlockCodeTo.Location = new Point(375, 20);
            this.buttonEditUserCtrl_BlockCodeTo.Name = "buttonEditUserCtrl_BlockCodeTo";
            this.buttonEditUserCtrl_BlockCodeTo.Size = new Size(190, 20);
            this.groupBox2.Controls.AddRange(new Control[] { this.labelControl12, this.labelControl13, this.buttonEditUserCtrl_BlockCodeTo });
            Filter(this.groupBox2, 46, this.checkEdit_Product, "checkEdit_Product", "Sản phẩm", this.buttonEditUserCtrl_ProductCode, "buttonEditUserCtrl_ProductCode");
            Filter(this.groupBox2, 72, this.checkEdit_Tape, "checkEdit_Tape", "Băng hình", this.buttonEditUserCtrl_TapeCode, "buttonEditUserCtrl_TapeCode");
            Filter(this.groupBox2, 98, this.checkEdit_Contract, "checkEdit_Contract", "Hợp đồng", this.buttonEditUserCtrl_Contract, "buttonEditUserCtrl_Contract");
            Filter(this.groupBox2, 124, this.checkEdit_ContractSection, "checkEdit_ContractSection", "Điều khoản", this.buttonEditUserCtrl_ContractSection, "buttonEditUserCtrl_ContractSection");
            Filter(this.groupBox2, 150, this.checkEdit_BookSchedule, "checkEdit_BookSchedule", "Lịch book", this.buttonEditUserCtrl_BookSchedule, "buttonEditUserCtrl_BookSchedule");
            this.checkEdit_Block.CheckedChanged += new System.EventHandler(this.checkEdit_Block_CheckedChanged);
            this.checkEdit_Product.CheckedChanged += new System.EventHandler(this.checkEdit_Product_CheckedChanged);
            this.checkEdit_Tape.CheckedChanged += new System.EventHandler(this.checkEdit_Tape_CheckedChanged);
            this.checkEdit_Contract.CheckedChanged += new System.EventHandler(this.checkEdit_Contract_CheckedChanged);
            this.checkEdit_ContractSection.CheckedChanged += new System.EventHandler(this.checkEdit_ContractSection_CheckedChanged);
            this.checkEdit_BookSchedule.CheckedChanged += new System.EventHandler(this.checkEdit_BookSchedule_CheckedChanged);
            // 
            // groupBox3: the customers and blocks chosen one by one
            // 
            this.groupBox3.Location = new Point(3, 318);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(575, 152);
            this.groupBox3.Text = "Danh sách chọn";
            this.checkEdit_Customer.Location = new Point(10, 14);
            this.checkEdit_Customer.Name = "checkEdit_Customer";
            this.checkEdit_Customer.Size = new Size(120, 20);
            this.checkEdit_Customer.Properties.Caption = "Khách hàng";
            this.checkEdit_Customer.CheckedChanged += new System.EventHandler(this.checkEdit_Customer_CheckedChanged_1);
            this.listChooseObjCtrl_Customers.Enabled = false;
            this.listChooseObjCtrl_Customers.Location = new Point(10, 36);
            this.listChooseObjCtrl_Customers.Name = "listChooseObjCtrl_Customers";
            this.listChooseObjCtrl_Customers.Size = new Size(275, 109);
            this.checkEdit_BlockList.Location = new Point(292, 14);
            this.checkEdit_BlockList.Name = "checkEdit_BlockList";
            this.checkEdit_BlockList.Size = new Size(120, 20);
            this.checkEdit_BlockList.Properties.Caption = "Block";
            this.checkEdit_BlockList.CheckedChanged += new System.EventHandler(this.checkEdit_BlockList_CheckedChanged);
            this.listChooseObjCtrl_Blocks.Enabled = false;
            this.listChooseObjCtrl_Blocks.Location = new Point(292, 36);
            this.listChooseObjCtrl_Blocks.Name = "listChooseObjCtrl_Blocks";
            this.listChooseObjCtrl_Blocks.Size = new Size(275, 109);
            this.groupBox3.Controls.AddRange(new Control[] { this.checkEdit_Customer, this.listChooseObjCtrl_Customers, this.checkEdit_BlockList, this.listChooseObjCtrl_Blocks });
            // 
            // groupBox6: the channels (databases) the report runs on
            // 
            this.groupBox6.Location = new Point(3, 474);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(285, 94);
            this.groupBox6.Text = "Kênh";
            this.checkedListBox_choseChanel.CheckOnClick = true;
            this.checkedListBox_choseChanel.Dock = DockStyle.Fill;
            this.checkedListBox_choseChanel.Name = "checkedListBox_choseChanel";
            this.groupBox6.Controls.Add(this.checkedListBox_choseChanel);
            // 
            // groupBox4: order of the rows and kinds of sale
            // 
            this.groupBox4.Location = new Point(293, 474);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(285, 94);
            this.groupBox4.Text = "Sắp xếp";
            this.simpleButton_Up.Location = new Point(10, 20);
            this.simpleButton_Up.Name = "simpleButton_Up";
            this.simpleButton_Up.Text = "Lên";
            this.simpleButton_Up.Click += new System.EventHandler(this.simpleButton_Up_Click);
            this.simpleButton_Down.Location = new Point(10, 52);
            this.simpleButton_Down.Name = "simpleButton_Down";
            this.simpleButton_Down.Text = "Xuống";
            this.simpleButton_Down.Click += new System.EventHandler(this.simpleButton_Down_Click);
            this.checkEdit_GRP.Location = new Point(110, 18);
            this.checkEdit_GRP.Name = "checkEdit_GRP";
            this.checkEdit_GRP.Properties.Caption = "GRP";
            this.checkEdit_Goi.Location = new Point(110, 42);
            this.checkEdit_Goi.Name = "checkEdit_Goi";
            this.checkEdit_Goi.Properties.Caption = "Gói";
            this.checkEdit_Spot.Location = new Point(110, 66);
            this.checkEdit_Spot.Name = "checkEdit_Spot";
            this.checkEdit_Spot.Properties.Caption = "Spot";
            this.groupBox4.Controls.AddRange(new Control[] { this.simpleButton_Up, this.simpleButton_Down, this.checkEdit_GRP, this.checkEdit_Goi, this.checkEdit_Spot });
            // 
            // simpleButton_View, simpleButton_Exit
            // 
            this.simpleButton_View.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_View.Location = new Point(732, 617);
            this.simpleButton_View.Name = "simpleButton_View";
            this.simpleButton_View.Text = "Xem";
            this.simpleButton_View.Click += new System.EventHandler(this.simpleButton_View_Click);
            this.simpleButton_Exit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Exit.Location = new Point(813, 617);
            this.simpleButton_Exit.Name = "simpleButton_Exit";
            this.simpleButton_Exit.Text = "Thoát";
            this.simpleButton_Exit.Click += new System.EventHandler(this.simpleButton_Exit_Click);
            // 
            // ReportFilterFrm
            // 
            this.ClientSize = new Size(900, 652);
            this.Controls.AddRange(new Control[] { this.labelControl_Title, this.splitContainer1, this.simpleButton_View, this.simpleButton_Exit });
            this.Name = "ReportFilterFrm";
            this.Text = "Báo cáo";
            this.Load += new System.EventHandler(this.ReportFilterFrm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A report choice of groupBox5, hidden until DisplayReports places it.
        /// </summary>
        private void Report(RadioButton radio, string name, string text)
        {
            radio.AutoSize = true;
            radio.Name = name;
            radio.Text = text;
            radio.Visible = false;
            this.groupBox5.Controls.Add(radio);
        }

        /// <summary>
        /// A row of the period box at y: its option, then "from" and "to" with their editors.
        /// </summary>
        private static void Period(GroupBox box, int y, RadioButton radio, string radioName, string text, LabelControl fromLabel, string fromText,
            Control from, string fromName, LabelControl toLabel, string toText, Control to, string toName)
        {
            radio.Location = new Point(10, y);
            radio.Name = radioName;
            radio.Size = new Size(75, 20);
            radio.Text = text;
            fromLabel.AutoSize = true;
            fromLabel.Location = new Point(90, y + 4);
            fromLabel.Text = fromText;
            from.Location = new Point(160, y);
            from.Name = fromName;
            from.Size = new Size(150, 20);
            toLabel.AutoSize = true;
            toLabel.Location = new Point(330, y + 4);
            toLabel.Text = toText;
            to.Location = new Point(400, y);
            to.Name = toName;
            to.Size = new Size(150, 20);
            box.Controls.AddRange(new Control[] { radio, fromLabel, from, toLabel, to });
        }

        /// <summary>
        /// A row of the filter box at y: its check box and the picker it enables.
        /// </summary>
        private static void Filter(GroupBox box, int y, CheckEdit check, string checkName, string text, ButtonEditUserCtrl picker, string pickerName)
        {
            check.Location = new Point(10, y);
            check.Name = checkName;
            check.Properties.Caption = text;
            check.Size = new Size(110, 20);
            picker.Enabled = false;
            picker.Location = new Point(150, y);
            picker.Name = pickerName;
            picker.Size = new Size(415, 20);
            box.Controls.AddRange(new Control[] { check, picker });
        }
        #endregion
    }
}
