using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Ties the day session detail screen to its use-case controller.
    /// </summary>
    class UIDaySessionCtrl : UIDetailCtrl
    {
        public UIDaySessionCtrl()
        {
            _uCCtrl = new UCManageDaySessionCtrl();
        }
    }
}
