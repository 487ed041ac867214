using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single contract type, backed by UCManageContractTypeCtrl.
    /// </summary>
    internal class UIContractTypeCtrl : UIDetailCtrl
    {
        public UIContractTypeCtrl()
        {
            _uCCtrl = new UCManageContractTypeCtrl();
        }
    }
}
