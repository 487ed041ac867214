using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for contracts. Along with the contract, it saves the contract's sections and
    /// their payment terms.
    /// </summary>
    internal class UIContractCtrl : UIDetailCtrl
    {
        public UIContractCtrl()
        {
            _uCCtrl = new UCManageContractCtrl();
        }

        private UCManageContractCtrl UCCtrl
        {
            get { return (UCManageContractCtrl)_uCCtrl; }
        }

        /// <summary>
        /// Sections of the loaded contract, new ones included.
        /// </summary>
        public BindingList<ContractSectionModel> Sections { get; private set; }

        /// <summary>
        /// Payment terms of all the sections.
        /// </summary>
        public List<PaymentTermModel> PaymentTerms { get; private set; }

        /// <summary>
        /// Reads the sections of the loaded contract and their payment terms.
        /// </summary>
        public void LoadSections()
        {
            Sections = new BindingList<ContractSectionModel>(((ContractModel)ObjModel).GetContractSections());
            PaymentTerms = Sections.SelectMany(s => UCCtrl.GetPaymentTerms(s.ID)).Select(PaymentTermModel.FromDTO).ToList();
        }

        /// <summary>
        /// Saves the contract first, then its sections, then their payment terms.
        /// </summary>
        public override bool Save()
        {
            if (!base.Save())
                return false;
            foreach (ContractSectionModel section in Sections)
                section.ContractID = _objID;
            return UCCtrl.SaveSections(Sections.Select(ContractSectionModel.ToDTO).ToList(), PaymentTerms.Select(PaymentTermModel.ToDTO).ToList());
        }
    }
}
