/*
 * Gives a detail controller the UCManageProductCtrl business controller; all other behavior is
 * inherited from UIDetailCtrl.
 */
using TVAMS.BusinessServices.UCController;
using TVAMS.UTIL;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    class UIProductCtrl : UIDetailCtrl
    {
        #region Constructor
        public UIProductCtrl()
        {
            _uCCtrl = new UCManageProductCtrl();
        }
        #endregion
    }
}
