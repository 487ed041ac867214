/*
 * Detail controller for customers whose business controller is a UCManageCustomerCtrl.
 */
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    internal class UICustomerCtrl : UIDetailCtrl
    {
        public UICustomerCtrl()
        {
            _uCCtrl = new UCManageCustomerCtrl();
        }
    }
}
