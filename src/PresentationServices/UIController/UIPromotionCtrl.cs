/*
 * Promotion detail controller that, besides the base detail save, stores a promotion's contract
 * sections and programs; lookups pass straight to the UCManagePromotionCtrl made in the
 * constructor.
 */
using TVAMS.BusinessServices.UCController;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;
using System;

namespace TVAMS.PresentationServices.UIController
{
    class UIPromotionCtrl : UIDetailCtrl
    {
        public UIPromotionCtrl()
        {
            _uCCtrl = new UCManagePromotionCtrl();
        }

        /// <summary>
        /// Casts _uCCtrl back to the promotion controller; this is valid only while it stays the
        /// UCManagePromotionCtrl assigned in the constructor.
        /// </summary>
        private UCManagePromotionCtrl UCCtrl
        {
            get
            {
                return (UCManagePromotionCtrl)_uCCtrl;
            }
        }
        internal IList<CustomerDTO> GetCustomerList(Guid promotionID, bool dif)
        {
            return UCCtrl.GetCustomerList(promotionID, dif);
        }

        internal IList<ContractDTO> GetContractsOfCustomer(Guid cusID)
        {
            return UCCtrl.GetContractsOfCustomer(cusID);
        }

        internal IList<ContractSectionDTO> GetSectionsOfContract(Guid contractID)
        {
            return UCCtrl.GetSectionsOfContract(contractID);
        }

        /// <summary>
        /// Converts the fetched program through ProgramModel.FromDTO, which also resolves its block
        /// into the display code.
        /// </summary>
        internal ProgramModel GetProgram(string codeText)
        {
            ProgramDTO program = UCCtrl.GetProgram(codeText);
            return ProgramModel.FromDTO(program);
        }

        /// <summary>
        /// Set by the caller before Save, which passes both lists to the business controller.
        /// </summary>
        public IList<ContractSectionDTO> Sections { get; set; }

        public IList<ProgramModel> Programs { get; set; }

        /// <summary>
        /// Stops at the first failing step: the promotion itself, then its sections, then its
        /// programs, each stored under _objID; this method undoes no earlier step.
        /// </summary>
        public override bool Save()
        {
            if (!base.Save())
            {
                return false;
            }

            if (!UCCtrl.SaveSections(_objID, Sections))
            {
                return false;
            }

            if (!UCCtrl.SavePrograms(_objID, Programs))
            {
                return false;
            }

            return true;
        }

        internal IList<ContractSectionDTO> GetSections(Guid guid)
        {
            return UCCtrl.GetSections(guid);
        }

        internal IList<ProgramModel> GetProgramsOfPromotion(Guid promotionID)
        {
            return UCCtrl.GetProgramsOfPromotion(promotionID);
        }
    }
}
