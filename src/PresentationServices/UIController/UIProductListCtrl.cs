using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for sản phẩm. The search fields are configured from Product.xml.
    /// </summary>
    public class UIProductListCtrl : UIListCtrl
    {
        public UIProductListCtrl()
        {
            _uCCtrl = new UCManageProductCtrl();
            ObjType = typeof(ProductModel);
            _searchConfigFile = "Product.xml";
        }
    }
}
