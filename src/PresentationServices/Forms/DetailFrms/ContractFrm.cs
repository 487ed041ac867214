/*
 * Edits a contract together with its sections and the payment terms of the focused section. The
 * constructor builds the editors and two grids, then sets _uICtrl to a UIContractCtrl, whose
 * Sections and PaymentTerms lists feed the grids. DataToForm loads and binds the sections after
 * the base fill. Each focus change in the sections grid rebinds the terms grid through ShowTerms.
 * The two panel buttons add new items to the controller's lists, not to the grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết hợp đồng cùng các điều khoản của nó và các đợt thanh toán của điều khoản đang chọn, lưu cùng hợp đồng.
    /// </summary>
    public class ContractFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private ButtonEditUserCtrl buttonEditUserCtrl_Customer;
        private ButtonEditUserCtrl buttonEditUserCtrl_Employee;
        private ButtonEditUserCtrl buttonEditUserCtrl_Block;
        private ButtonEditUserCtrl buttonEditUserCtrl_ContractType;
        private DateEdit dateEdit_SignDate;
        private DateEdit dateEdit_ValidFrom;
        private DateEdit dateEdit_ValidTo;
        private ComboBoxEdit comboBoxEdit_SignSource;
        private ComboBoxEdit comboBoxEdit_Status;
        private ComboBoxEdit comboBoxEdit_CType;
        private MemoEdit memoEdit_Content;
        private TextEdit textEdit_Description;
        private GridControl gridControl_Sections;
        private GridView gridView_Sections;
        private GridControl gridControl_Terms;
        private GridView gridView_Terms;

        /// <summary>
        /// Pickers open their own list forms, combo boxes take their items from ContractModel
        /// dictionaries, and grid captions come from property descriptions. Both grids dock to the
        /// bottom. The sections grid is brought to the front last, so under WinForms docking order
        /// it sits above the terms grid, which takes the bottom edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.buttonEditUserCtrl_Customer = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Employee = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Block = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_ContractType = new ButtonEditUserCtrl();
            this.dateEdit_SignDate = new DateEdit();
            this.dateEdit_ValidFrom = new DateEdit();
            this.dateEdit_ValidTo = new DateEdit();
            this.comboBoxEdit_SignSource = new ComboBoxEdit();
            this.comboBoxEdit_Status = new ComboBoxEdit();
            this.comboBoxEdit_CType = new ComboBoxEdit();
            this.memoEdit_Content = new MemoEdit();
            this.textEdit_Description = new TextEdit();
            this.gridControl_Sections = new GridControl();
            this.gridView_Sections = new GridView();
            this.gridControl_Terms = new GridControl();
            this.gridView_Terms = new GridView();
            this.buttonEditUserCtrl_Customer.ListFrm = new CustomerListFrm();
            this.buttonEditUserCtrl_Employee.ListFrm = new EmployeeListFrm();
            this.buttonEditUserCtrl_Block.ListFrm = new BlockListFrm();
            this.buttonEditUserCtrl_ContractType.ListFrm = new ContractTypeListFrm();
            this.comboBoxEdit_SignSource.Properties.Items.AddRange(ContractModel.GetSignSourceDictionary());
            this.comboBoxEdit_Status.Properties.Items.AddRange(ContractModel.GetStatusDictionary());
            this.comboBoxEdit_CType.Properties.Items.AddRange(ContractModel.GetCTypeDic());
            this.memoEdit_Content.Height = 40;
            this.gridControl_Sections.MainView = this.gridView_Sections;
            this.gridControl_Sections.Dock = DockStyle.Bottom;
            this.gridControl_Sections.Height = 140;
            this.gridView_Sections.FocusedRowChanged += delegate { ShowTerms(); };
            AddColumns(this.gridView_Sections, typeof(ContractSectionModel), "Code", "Name", "ValidFrom", "ValidTo", "Value", "Discount");
            this.gridControl_Terms.MainView = this.gridView_Terms;
            this.gridControl_Terms.Dock = DockStyle.Bottom;
            this.gridControl_Terms.Height = 100;
            AddColumns(this.gridView_Terms, typeof(PaymentTermModel), "PaymentDate", "Amount", "Currency");
            AddPanelButton("Thêm điều khoản", new EventHandler(this.button_AddSection_Click));
            AddPanelButton("Thêm đợt TT", new EventHandler(this.button_AddTerm_Click));
            this.Controls.Add(this.gridControl_Terms);
            this.Controls.Add(this.gridControl_Sections);
            this.gridControl_Terms.BringToFront();
            this.gridControl_Sections.BringToFront();
            this.ClientSize = new Size(580, 770);
            this.Text = "Chi tiết hợp đồng";
        }

        public ContractFrm()
        {
            InitializeComponent();
            // Set after InitializeComponent. UICtrl casts this field, so it must remain a
            // UIContractCtrl.
            _uICtrl = new UIContractCtrl();
        }

        private UIContractCtrl UICtrl
        {
            get { return (UIContractCtrl)_uICtrl; }
        }

        private ContractSectionModel FocusedSection
        {
            // The focused row handle is used directly as an index into Sections, so grid rows must
            // stay in list order. A negative handle, as when no row is focused, gives null.
            get { return gridView_Sections.FocusedRowHandle >= 0 ? UICtrl.Sections[gridView_Sections.FocusedRowHandle] : null; }
        }

        /// <summary>
        /// Each field must name a property of type that carries a DescriptionAttribute, whose text
        /// becomes the column caption. Otherwise a lookup returns null and the call throws.
        /// </summary>
        private static void AddColumns(GridView view, Type type, params string[] fields)
        {
            foreach (string field in fields)
                view.Columns.Add(new GridColumn { FieldName = field, Visible = true,
                    Caption = ((DescriptionAttribute)Attribute.GetCustomAttribute(type.GetProperty(field), typeof(DescriptionAttribute))).Description });
        }

        /// <summary>
        /// The contract, then its sections and their payment terms.
        /// </summary>
        protected override void DataToForm()
        {
            base.DataToForm();
            UICtrl.LoadSections();
            gridControl_Sections.DataSource = UICtrl.Sections;
            ShowTerms();
        }

        /// <summary>
        /// Payment terms of the focused section.
        /// </summary>
        private void ShowTerms()
        {
            ContractSectionModel section = FocusedSection;
            // With no focused section the filter yields an empty list. Otherwise it keeps only the
            // terms whose SectionID equals the section's ID; for example, a section with ID S
            // shows only terms with SectionID S. Each call binds a fresh list.
            gridControl_Terms.DataSource = UICtrl.PaymentTerms.Where(t => section != null && t.SectionID == section.ID).ToList();
        }

        private void button_AddSection_Click(object sender, EventArgs e)
        {
            ContractModel contract = (ContractModel)_uICtrl.ObjModel;
            // The new section belongs to the current contract. It starts with the validity dates
            // now shown in the contract's editors, including edits that are not yet saved.
            UICtrl.Sections.Add(new ContractSectionModel { ContractID = contract.ID, ValidFrom = dateEdit_ValidFrom.DateTime, ValidTo = dateEdit_ValidTo.DateTime });
            gridView_Sections.FocusedRowHandle = UICtrl.Sections.Count - 1;
        }

        private void button_AddTerm_Click(object sender, EventArgs e)
        {
            if (FocusedSection == null)
                return;
            UICtrl.PaymentTerms.Add(new PaymentTermModel { SectionID = FocusedSection.ID });
            // The terms grid shows a filtered copy, so it is rebuilt to include the new term
            // before its last row is focused.
            ShowTerms();
            gridView_Terms.FocusedRowHandle = gridView_Terms.RowCount - 1;
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Số HĐ", "Code"), new MyControl(buttonEditUserCtrl_Customer, "Khách hàng", "CustomerCode"),
                new MyControl(buttonEditUserCtrl_Employee, "NV quản lý", "EmployeeCode"), new MyControl(buttonEditUserCtrl_Block, "Block tài trợ", "BlockCode"),
                new MyControl(buttonEditUserCtrl_ContractType, "Loại hợp đồng", "ContractTypeCode"), new MyControl(dateEdit_SignDate, "Ngày ký", "SignDate"),
                new MyControl(dateEdit_ValidFrom, "Hiệu lực từ", "ValidFrom"), new MyControl(dateEdit_ValidTo, "Hiệu lực đến", "ValidTo"),
                new MyControl(comboBoxEdit_SignSource, "Đơn vị ký", "SignSource"), new MyControl(comboBoxEdit_Status, "Trạng thái", "Status"),
                new MyControl(comboBoxEdit_CType, "Loại Rating", "CType"), new MyControl(memoEdit_Content, "Nội dung", "Content"),
                new MyControl(textEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
