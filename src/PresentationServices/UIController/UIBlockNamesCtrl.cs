/*
 * Binds the inherited detail controller behaviour to UCManageBlockNamesCtrl as its business
 * controller.
 */
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UIBlockNamesCtrl : UIDetailCtrl
    {
        public UIBlockNamesCtrl()
        {
            _uCCtrl = new UCManageBlockNamesCtrl();
        }
    }
}
