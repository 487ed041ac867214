using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single GRP record, backed by UCManageGRPCtrl.
    /// </summary>
    internal class UIGRPCtrl : UIDetailCtrl
    {
        public UIGRPCtrl()
        {
            _uCCtrl = new UCManageGRPCtrl();
        }
    }
}
