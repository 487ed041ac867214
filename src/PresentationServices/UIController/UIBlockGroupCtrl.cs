using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single block group, backed by UCManageBlockGroupCtrl.
    /// </summary>
    internal class UIBlockGroupCtrl : UIDetailCtrl
    {
        public UIBlockGroupCtrl()
        {
            _uCCtrl = new UCManageBlockGroupCtrl();
        }
    }
}
