/*
 * Edits a contract type's code, name, default section and description. The constructor builds the
 * editors, then sets _uICtrl to a UIContractTypeCtrl, and GetControlFields binds the editors in
 * display order.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết loại hợp đồng; điều khoản mặc định nhập theo mã (chưa có danh sách điều khoản để chọn).
    /// </summary>
    public class ContractTypeFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private ButtonEditUserCtrl buttonEditUserCtrl_ContractSection;
        private MemoEdit memoEdit_Description;

        /// <summary>
        /// The default-section picker opens the contract section list form, and its value is bound
        /// to ContractSectionCode. The description memo is 40 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.buttonEditUserCtrl_ContractSection = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_ContractSection.ListFrm = new TVAMS.PresentationServices.Forms.ListFrms.ContractSectionListFrm();
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết loại hợp đồng";
        }

        public ContractTypeFrm()
        {
            InitializeComponent();
            _uICtrl = new UIContractTypeCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(buttonEditUserCtrl_ContractSection, "Điều khoản mặc định", "ContractSectionCode"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
