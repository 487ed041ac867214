using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Ties the product category detail screen to its use-case controller.
    /// </summary>
    class UIProductCategoryCtrl : UIDetailCtrl
    {
        public UIProductCategoryCtrl()
        {
            _uCCtrl = new UCManageProductCategoryCtrl();
        }
    }
}
