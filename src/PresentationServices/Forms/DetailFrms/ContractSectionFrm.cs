/*
 * Edits one contract section: code, name, contract type, validity dates, values, discount
 * percentages, spot limit and the GRP flag. The constructor builds the editors and sets _uICtrl to
 * a UIContractSectionCtrl. GetControlFields maps each editor to its field. After the base copy,
 * FormToData gives a section that has no contract the parent contract held in ParentID.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết điều khoản hợp đồng; điều khoản mới thuộc hợp đồng ParentID.
    /// </summary>
    public class ContractSectionFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private ButtonEditUserCtrl buttonEditUserCtrl_ContractType;
        private DateEdit dateEdit_ValidFrom;
        private DateEdit dateEdit_ValidTo;
        private SpinEdit spinEdit_Value;
        private SpinEdit spinEdit_ExcludeValue;
        private SpinEdit spinEdit_Discount;
        private SpinEdit spinEdit_PriorityDiscount;
        private SpinEdit spinEdit_BonusDiscount;
        private SpinEdit spinEdit_MaxBookSpot;
        private CheckEdit checkEdit_CType;
        private TextEdit textEdit_Description;

        /// <summary>
        /// The three discount editors keep two decimal places, so a percentage such as 12.75 is
        /// entered without being rounded to a whole number. The contract type picker opens the
        /// contract type list.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.buttonEditUserCtrl_ContractType = new ButtonEditUserCtrl();
            this.dateEdit_ValidFrom = new DateEdit();
            this.dateEdit_ValidTo = new DateEdit();
            this.spinEdit_Value = new SpinEdit();
            this.spinEdit_ExcludeValue = new SpinEdit();
            this.spinEdit_Discount = new SpinEdit();
            this.spinEdit_PriorityDiscount = new SpinEdit();
            this.spinEdit_BonusDiscount = new SpinEdit();
            this.spinEdit_MaxBookSpot = new SpinEdit();
            this.checkEdit_CType = new CheckEdit();
            this.textEdit_Description = new TextEdit();
            this.buttonEditUserCtrl_ContractType.ListFrm = new ContractTypeListFrm();
            this.spinEdit_Discount.DecimalPlaces = 2;
            this.spinEdit_PriorityDiscount.DecimalPlaces = 2;
            this.spinEdit_BonusDiscount.DecimalPlaces = 2;
            this.Text = "Chi tiết điều khoản hợp đồng";
        }

        public ContractSectionFrm()
        {
            InitializeComponent();
            _uICtrl = new UIContractSectionCtrl();
        }

        /// <summary>
        /// A section without a contract takes ParentID.
        /// </summary>
        protected override void FormToData()
        {
            // Runs first so that the model's ContractID reflects the edit before it is tested.
            base.FormToData();
            ContractSectionModel model = (ContractSectionModel)_uICtrl.ObjModel;
            // A section that already has a contract keeps it. Only a section with an empty
            // ContractID is given ParentID, so reopening a saved section does not move it to
            // another contract.
            if (model.ContractID == Guid.Empty)
                model.ContractID = ParentID;
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(buttonEditUserCtrl_ContractType, "Loại hợp đồng", "ContractTypeCode"),
                new MyControl(dateEdit_ValidFrom, "Hiệu lực từ", "ValidFrom"), new MyControl(dateEdit_ValidTo, "Hiệu lực đến", "ValidTo"),
                new MyControl(spinEdit_Value, "Giá trị", "Value"), new MyControl(spinEdit_ExcludeValue, "Giá trị không tính", "ExcludeValue"),
                new MyControl(spinEdit_Discount, "Chiết khấu (%)", "Discount"), new MyControl(spinEdit_PriorityDiscount, "CK ưu tiên (%)", "PriorityDiscount"),
                new MyControl(spinEdit_BonusDiscount, "CK thưởng (%)", "BonusDiscount"), new MyControl(spinEdit_MaxBookSpot, "Số spot tối đa", "MaxBookSpot"),
                new MyControl(checkEdit_CType, "Điều khoản GRP", "CType"), new MyControl(textEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
