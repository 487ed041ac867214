/*
 * Edits a customer record. The constructor builds the editors, then sets _uICtrl to a
 * UICustomerCtrl, and GetControlFields pairs each editor with its caption and field name.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết khách hàng; nhóm khách hàng chọn từ danh sách nhóm khách hàng.
    /// </summary>
    public class CustomerFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private TextEdit textEdit_PrintedName;
        private TextEdit textEdit_Address;
        /// <summary>
        /// Kind and Status are numeric spin editors rather than combo boxes, so their codes are
        /// typed as numbers.
        /// </summary>
        private SpinEdit spinEdit_Kind;
        private SpinEdit spinEdit_Status;
        private TextEdit textEdit_Phone;
        private TextEdit textEdit_Fax;
        private TextEdit textEdit_TaxCode;
        private ButtonEditUserCtrl buttonEditUserCtrl_CustomerGroup;
        private TextEdit textEdit_ERPCode;
        private MemoEdit memoEdit_Description;

        /// <summary>
        /// Only the customer group editor is a picker; it opens the customer group list form, and
        /// its value is bound to CustomerGroupCode. Every other field is typed in directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.textEdit_PrintedName = new TextEdit();
            this.textEdit_Address = new TextEdit();
            this.spinEdit_Kind = new SpinEdit();
            this.spinEdit_Status = new SpinEdit();
            this.textEdit_Phone = new TextEdit();
            this.textEdit_Fax = new TextEdit();
            this.textEdit_TaxCode = new TextEdit();
            this.buttonEditUserCtrl_CustomerGroup = new ButtonEditUserCtrl();
            this.textEdit_ERPCode = new TextEdit();
            this.memoEdit_Description = new MemoEdit();
            this.buttonEditUserCtrl_CustomerGroup.ListFrm = new CustomerGroupListFrm();
            this.Text = "Chi tiết khách hàng";
        }

        public CustomerFrm()
        {
            InitializeComponent();
            _uICtrl = new UICustomerCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(textEdit_PrintedName, "Tên khi in", "PrintedName"), new MyControl(textEdit_Address, "Địa chỉ", "Address"),
                new MyControl(spinEdit_Kind, "Loại", "Kind"), new MyControl(spinEdit_Status, "Trạng thái", "Status"),
                new MyControl(textEdit_Phone, "Điện thoại", "Phone"), new MyControl(textEdit_Fax, "Fax", "Fax"),
                new MyControl(textEdit_TaxCode, "Mã số thuế", "TaxCode"), new MyControl(buttonEditUserCtrl_CustomerGroup, "Nhóm khách hàng", "CustomerGroupCode"),
                new MyControl(textEdit_ERPCode, "Mã ERP", "ERPCode"), new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
