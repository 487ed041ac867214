/*
 * Lists promotions; the constructor sets UIPromotionListCtrl as controller and Info as caption,
 * and ListObjectsFrm does the rest.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách khuyến mãi.
    /// </summary>
    public class PromotionListFrm : ListObjectsFrm
    {
        public PromotionListFrm()
        {
            _uICtrl = new UIPromotionListCtrl();
            Info = "khuyến mãi";
        }
    }
}
