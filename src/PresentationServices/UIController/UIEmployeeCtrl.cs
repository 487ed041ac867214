using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single employee, backed by UCManageEmployeeCtrl.
    /// </summary>
    internal class UIEmployeeCtrl : UIDetailCtrl
    {
        public UIEmployeeCtrl()
        {
            _uCCtrl = new UCManageEmployeeCtrl();
        }
    }
}
