using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single tape, backed by UCManageTapeCtrl.
    /// </summary>
    internal class UITapeCtrl : UIDetailCtrl
    {
        public UITapeCtrl()
        {
            _uCCtrl = new UCManageTapeCtrl();
        }
    }
}
