using TVAMS.BusinessServices.UCController;
using TVAMS.UTIL;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.PresentationServices.UIParameterObjects;
using TVAMS.PresentationServices.UIView.UCManageProduct;
using TVAMS.PresentationServices.UIView;

namespace TVAMS.PresentationServices.UIController
{
    class UIProductCtrl : UIDetailCtrl
    {
        #region Constructor
        public UIProductCtrl()
        {
            // Product detail screens delegate their business operations to this controller.
            _uCCtrl = new UCManageProductCtrl();
        }
        #endregion
    }
}
