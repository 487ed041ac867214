/*
 * Lists product categories; the base list form fills its grid and runs search and commands on this
 * controller's rows.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhóm sản phẩm.
    /// </summary>
    public class ProductCategoryListFrm : ListObjectsFrm
    {
        public ProductCategoryListFrm()
        {
            _uICtrl = new UIProductCategoryListCtrl();
            // Also captions the window; with no BusinessObject set, permissions and the detail
            // form follow ProductCategory.
            Info = "nhóm sản phẩm";
        }
    }
}
