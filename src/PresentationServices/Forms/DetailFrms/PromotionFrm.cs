/*
 * Edits a promotion with the contract sections and programmes linked to it. After the base loads
 * the plain fields, DataToForm lists the customers and the linked sections and programmes, all
 * ticked. Choosing a customer fills the contract combo, choosing a contract appends that
 * contract's unlisted sections unticked, and the add button appends the picked programme.
 * FormToData passes only ticked items to the controller's Sections and Programs, so unticking an
 * item drops its link. FormToData does not read the customer and contract choices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết khuyến mãi; bên dưới, các điều khoản hợp đồng (chọn theo khách hàng, hợp đồng) và
    /// các chương trình của nó, đánh dấu là thuộc khuyến mãi.
    /// </summary>
    public class PromotionFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private DateEdit dateEdit_ValidFrom;
        private DateEdit dateEdit_ValidTo;
        private ButtonEditUserCtrl buttonEditUserCtrl_Block;
        private SpinEdit spinEdit_Style;
        private SpinEdit spinEdit_AdStyle;
        private SpinEdit spinEdit_Discount;
        private SpinEdit spinEdit_PriorityDiscount;
        private SpinEdit spinEdit_Value;
        private MemoEdit memoEdit_Content;
        private ComboBoxEdit comboBoxEdit_Customer;
        private ComboBoxEdit comboBoxEdit_Contract;
        /// <summary>
        /// Whether a section is ticked, not whether it is listed, decides if it is saved.
        /// </summary>
        private CheckedListBox checkedListBox_Section;
        private ButtonEditUserCtrl buttonEditUserCtrl_Program;
        private Button button_AddProgram;
        private CheckedListBox checkedListBox_Program;

        /// <summary>
        /// FormattingEnabled is turned on because the Format event that ShowCodeName handles fires
        /// only when it is true. Each group box gets its controls in reverse visual order, because
        /// WinForms docks the last-added control first. The customer combo ends up on top, then the
        /// contract combo, and the checked list fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.dateEdit_ValidFrom = new DateEdit();
            this.dateEdit_ValidTo = new DateEdit();
            this.buttonEditUserCtrl_Block = new ButtonEditUserCtrl();
            this.spinEdit_Style = new SpinEdit();
            this.spinEdit_AdStyle = new SpinEdit();
            this.spinEdit_Discount = new SpinEdit();
            this.spinEdit_PriorityDiscount = new SpinEdit();
            this.spinEdit_Value = new SpinEdit();
            this.memoEdit_Content = new MemoEdit();
            this.comboBoxEdit_Customer = new ComboBoxEdit();
            this.comboBoxEdit_Contract = new ComboBoxEdit();
            this.checkedListBox_Section = new CheckedListBox();
            this.buttonEditUserCtrl_Program = new ButtonEditUserCtrl();
            this.button_AddProgram = new Button();
            this.checkedListBox_Program = new CheckedListBox();
            this.spinEdit_Discount.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_PriorityDiscount.Properties.DisplayFormat.FormatString = "n2";
            this.spinEdit_Value.Properties.DisplayFormat.FormatString = "n0";
            this.memoEdit_Content.Height = 40;
            foreach (ListControl list in new ListControl[] { comboBoxEdit_Customer, comboBoxEdit_Contract, checkedListBox_Section, checkedListBox_Program })
            {
                list.FormattingEnabled = true;
                list.Format += new ListControlConvertEventHandler(this.ShowCodeName);
            }
            this.comboBoxEdit_Customer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEdit_Customer.SelectedIndexChanged += new EventHandler(this.comboBoxEdit_Customer_SelectedIndexChanged);
            this.comboBoxEdit_Contract.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEdit_Contract.SelectedIndexChanged += new EventHandler(this.comboBoxEdit_Contract_SelectedIndexChanged);
            this.button_AddProgram.Text = "Thêm chương trình";
            this.button_AddProgram.Click += new EventHandler(this.button_AddProgram_Click);
            GroupBox sections = new GroupBox { Text = "Điều khoản (khách hàng, hợp đồng)", Dock = DockStyle.Left, Width = 280 };
            GroupBox programs = new GroupBox { Text = "Chương trình", Dock = DockStyle.Fill };
            foreach (Control ctrl in new Control[] { checkedListBox_Section, checkedListBox_Program })
                ctrl.Dock = DockStyle.Fill;
            foreach (Control ctrl in new Control[] { comboBoxEdit_Customer, comboBoxEdit_Contract, buttonEditUserCtrl_Program, button_AddProgram })
                ctrl.Dock = DockStyle.Top;
            sections.Controls.AddRange(new Control[] { checkedListBox_Section, comboBoxEdit_Contract, comboBoxEdit_Customer });
            programs.Controls.AddRange(new Control[] { checkedListBox_Program, button_AddProgram, buttonEditUserCtrl_Program });
            Panel links = new Panel { Dock = DockStyle.Bottom, Height = 210 };
            links.Controls.AddRange(new Control[] { programs, sections });
            this.Controls.Add(links);
            links.BringToFront();
            this.ClientSize = new Size(560, 660);
            this.Text = "Chi tiết khuyến mãi";
        }

        /// <summary>
        /// The controls exist only after InitializeComponent, so the pickers' ListFrm is set
        /// afterwards.
        /// </summary>
        public PromotionFrm()
        {
            InitializeComponent();
            _uICtrl = new UIPromotionCtrl();
            buttonEditUserCtrl_Block.ListFrm = new BlockListFrm();
            buttonEditUserCtrl_Program.ListFrm = new ProgramListFrm();
        }

        /// <summary>
        /// The cast holds because the constructor sets _uICtrl to a UIPromotionCtrl.
        /// </summary>
        private UIPromotionCtrl Ctrl
        {
            get { return (UIPromotionCtrl)_uICtrl; }
        }

        /// <summary>
        /// The fields, then the customers (the promotion's first), its sections and programmes, all ticked.
        /// </summary>
        protected override void DataToForm()
        {
            base.DataToForm();
            Guid id = _uICtrl.ObjModel.GetID();
            comboBoxEdit_Customer.Items.Clear();
            // Customers from GetCustomerList(id, false) are listed before those from
            // GetCustomerList(id, true).
            comboBoxEdit_Customer.Items.AddRange(Ctrl.GetCustomerList(id, false).Concat(Ctrl.GetCustomerList(id, true)).ToArray());
            comboBoxEdit_Contract.Items.Clear();
            checkedListBox_Section.Items.Clear();
            foreach (ContractSectionDTO section in Ctrl.GetSections(id))
                checkedListBox_Section.Items.Add(section, true);
            checkedListBox_Program.Items.Clear();
            foreach (ProgramModel program in Ctrl.GetProgramsOfPromotion(id))
                checkedListBox_Program.Items.Add(program, true);
        }

        /// <summary>
        /// The fields, then the ticked sections and programmes, which the controller saves after the promotion.
        /// </summary>
        protected override void FormToData()
        {
            base.FormToData();
            // CheckedItems skips unticked entries, including sections appended from a contract and
            // never ticked.
            Ctrl.Sections = checkedListBox_Section.CheckedItems.Cast<ContractSectionDTO>().ToList();
            Ctrl.Programs = checkedListBox_Program.CheckedItems.Cast<ProgramModel>().ToList();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl>
            {
                new MyControl(textEdit_Code, "Mã", "Code"),
                new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(dateEdit_ValidFrom, "Hiệu lực từ", "ValidFrom"),
                new MyControl(dateEdit_ValidTo, "Hiệu lực đến", "ValidTo"),
                new MyControl(buttonEditUserCtrl_Block, "Block", "BlockCode"),
                new MyControl(spinEdit_Style, "Kiểu", "Style"),
                new MyControl(spinEdit_AdStyle, "Loại quảng cáo", "AdStyle"),
                new MyControl(spinEdit_Discount, "Chiết khấu (%)", "Discount"),
                new MyControl(spinEdit_PriorityDiscount, "CK ưu tiên (%)", "PriorityDiscount"),
                new MyControl(spinEdit_Value, "Giá trị", "Value"),
                new MyControl(memoEdit_Content, "Nội dung", "Content")
            };
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Shows a customer, contract, section or programme as "code - name".
        /// </summary>
        private void ShowCodeName(object sender, ListControlConvertEventArgs e)
        {
            // Reflection lets one handler serve every item type. An item without a Code or Name
            // property makes GetProperty return null, and this line then throws.
            Type type = e.ListItem.GetType();
            e.Value = ObjectModel.ToCode(Convert.ToString(type.GetProperty("Code").GetValue(e.ListItem, null)),
                Convert.ToString(type.GetProperty("Name").GetValue(e.ListItem, null)));
        }

        private void comboBoxEdit_Customer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is cleared first so the previous customer's contracts go away; sections
            // already appended from those contracts stay.
            comboBoxEdit_Contract.Items.Clear();
            CustomerDTO customer = comboBoxEdit_Customer.SelectedItem as CustomerDTO;
            if (customer != null)
                comboBoxEdit_Contract.Items.AddRange(Ctrl.GetContractsOfCustomer(customer.ID).ToArray());
        }

        /// <summary>
        /// Lists the contract's sections not yet listed, unticked.
        /// </summary>
        private void comboBoxEdit_Contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContractDTO contract = comboBoxEdit_Contract.SelectedItem as ContractDTO;
            if (contract == null)
                return;
            // Sections are matched by ID against every listed section, ticked or not, so existing
            // ticks survive. For example, if the list holds A (ticked) and B and the contract has
            // B and C, only C is appended, unticked.
            foreach (ContractSectionDTO section in Ctrl.GetSectionsOfContract(contract.ID))
                if (!checkedListBox_Section.Items.Cast<ContractSectionDTO>().Any(s => s.ID == section.ID))
                    checkedListBox_Section.Items.Add(section, false);
        }

        /// <summary>
        /// Adds the picked programme, ticked.
        /// </summary>
        private void button_AddProgram_Click(object sender, EventArgs e)
        {
            // An empty code means nothing was picked.
            if (buttonEditUserCtrl_Program.Code.Length == 0)
                return;
            ProgramModel program = Ctrl.GetProgram(buttonEditUserCtrl_Program.EditButtonText);
            // A programme already listed by ID is not added again, and its tick is left as it is.
            if (!checkedListBox_Program.Items.Cast<ProgramModel>().Any(p => p.ID == program.ID))
                checkedListBox_Program.Items.Add(program, true);
            // Clears the picker for the next pick.
            buttonEditUserCtrl_Program.EditButtonText = "";
        }
        #endregion
    }
}
