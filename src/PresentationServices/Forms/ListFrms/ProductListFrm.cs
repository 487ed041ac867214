/*
 * Lists products via UIProductListCtrl; TapeFrm uses it as the browser behind its product picker.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách sản phẩm.
    /// </summary>
    public class ProductListFrm : ListObjectsFrm
    {
        public ProductListFrm()
        {
            _uICtrl = new UIProductListCtrl();
            Info = "sản phẩm";
        }
    }
}
