using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single job code, backed by UCManageJobCodeCtrl.
    /// </summary>
    internal class UIJobCodeCtrl : UIDetailCtrl
    {
        public UIJobCodeCtrl()
        {
            _uCCtrl = new UCManageJobCodeCtrl();
        }
    }
}
