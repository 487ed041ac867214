using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single resource, backed by UCManageResourceCtrl.
    /// </summary>
    internal class UIResourceCtrl : UIDetailCtrl
    {
        public UIResourceCtrl()
        {
            _uCCtrl = new UCManageResourceCtrl();
        }
    }
}
