/*
 * Lets the user pick a contract and a target contract type. It then sets CType on the contract and
 * on each of its sections, saves them through UCManageContractCtrl, and lists the sections in the
 * grid. Field places a labelled editor on the tool form, and Command adds a button that runs
 * Convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Chuyển đổi hợp đồng giữa hai loại của ContractModel.GetCTypeDic() (HĐ spot, HĐ GRP), cùng các điều
    /// khoản của nó; lưới hiện các điều khoản sau khi chuyển.
    /// </summary>
    public class ContractConvertFrm : ToolFrm
    {
        private ButtonEditUserCtrl buttonEditUserCtrl_Contract;
        private ComboBoxEdit comboBoxEdit_CType;

        public ContractConvertFrm()
        {
            buttonEditUserCtrl_Contract = Field("Hợp đồng", new ButtonEditUserCtrl { ListFrm = new ContractListFrm() });
            comboBoxEdit_CType = Field("Chuyển thành", new ComboBoxEdit());
            // Convert reads the selected index, not the text, so the order of these items decides
            // which type each entry sets.
            comboBoxEdit_CType.Properties.Items.AddRange(ContractModel.GetCTypeDic());
            Command("Chuyển đổi", delegate { Convert(); });
            Columns(gridView1, "Code", "Điều khoản", "Name", "Tên", "CType", "HĐ GRP");
            Text = "Chuyển đổi hợp đồng";
        }

        private void Convert()
        {
            UCManageContractCtrl ctrl = new UCManageContractCtrl();
            ContractDTO contract = (ContractDTO)ctrl.GetByCode(buttonEditUserCtrl_Contract.Code);
            // A code that finds no contract, or no selected type, only shows a prompt and changes
            // nothing.
            if (contract == null || comboBoxEdit_CType.SelectedIndex < 0)
            {
                XtraMessageBox.Show("Chọn hợp đồng và loại hợp đồng");
                return;
            }
            // Index 1 sets CType to true and index 0 sets it to false.
            contract.CType = comboBoxEdit_CType.SelectedIndex == 1;
            // The filter matches ContractID against this contract's ID, so only its own sections
            // are loaded and changed.
            IList<ContractSectionDTO> sections = new UCManageContractSectionCtrl().Search(new List<SearchFilter>
                { new SearchFilter { FieldName = "[ContractID]", Operator = "=", Value = contract.ID.ToString() } }).Cast<ContractSectionDTO>().ToList();
            foreach (ContractSectionDTO section in sections)
                section.CType = contract.CType;
            // Sections are saved with an empty payment-term list, and only if Update succeeded,
            // because || stops at the first false. Either failure shows the validation errors, one
            // per line.
            if (!ctrl.Update(contract) || !ctrl.SaveSections(sections, new List<PaymentTermDTO>()))
                XtraMessageBox.Show(String.Join(Environment.NewLine, ctrl.ValidationErrors));
            // The grid shows the sections with their new CType even when saving failed.
            gridControl1.DataSource = sections;
        }
    }
}
