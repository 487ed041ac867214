using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single contract section, backed by UCManageContractSectionCtrl.
    /// </summary>
    internal class UIContractSectionCtrl : UIDetailCtrl
    {
        public UIContractSectionCtrl()
        {
            _uCCtrl = new UCManageContractSectionCtrl();
        }
    }
}
