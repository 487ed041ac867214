using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single programme, backed by UCManageProgramCtrl.
    /// </summary>
    internal class UIProgramCtrl : UIDetailCtrl
    {
        public UIProgramCtrl()
        {
            _uCCtrl = new UCManageProgramCtrl();
        }
    }
}
