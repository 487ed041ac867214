using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single channel, backed by UCManageChanelCtrl.
    /// </summary>
    internal class UIChanelCtrl : UIDetailCtrl
    {
        public UIChanelCtrl()
        {
            _uCCtrl = new UCManageChanelCtrl();
        }
    }
}
