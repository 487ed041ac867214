using System;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for the header of a booking schedule, backed by UCManageBookSchedulerCtrl.
    /// </summary>
    internal class UIBookSchedulerCtrl : UIDetailCtrl
    {
        public UIBookSchedulerCtrl()
        {
            _uCCtrl = new UCManageBookSchedulerCtrl();
        }

        /// <summary>
        /// ID of the contract with this code; Guid.Empty when there is none.
        /// </summary>
        public Guid GetContractID(string code)
        {
            ContractDTO dto = (ContractDTO)new UCManageContractCtrl().GetByCode(code);
            return dto == null ? Guid.Empty : dto.ID;
        }
    }
}
