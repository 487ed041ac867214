using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for nhóm sản phẩm. The search fields are configured from ProductCategory.xml.
    /// </summary>
    public class UIProductCategoryListCtrl : UIListCtrl
    {
        public UIProductCategoryListCtrl()
        {
            _uCCtrl = new UCManageProductCategoryCtrl();
            ObjType = typeof(ProductCategoryModel);
            _searchConfigFile = "ProductCategory.xml";
        }
    }
}
