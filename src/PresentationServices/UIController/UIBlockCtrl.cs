using TVAMS.BusinessServices.UCController;
using TVAMS.UTIL;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    class UIBlockCtrl : UIDetailCtrl
    {
        #region Constructor
        public UIBlockCtrl()
        {
            // Block detail screens delegate their business operations to this controller.
            _uCCtrl = new UCManageBlockCtrl();
        }
        #endregion
     

    }
}
