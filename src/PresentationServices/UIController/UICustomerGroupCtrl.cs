/*
 * A detail UI controller whose constructor sets the inherited _uCCtrl field to a new
 * UCManageCustomerGroupCtrl.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UICustomerGroupCtrl : UIDetailCtrl
    {
        public UICustomerGroupCtrl()
        {
            _uCCtrl = new UCManageCustomerGroupCtrl();
        }
    }
}
