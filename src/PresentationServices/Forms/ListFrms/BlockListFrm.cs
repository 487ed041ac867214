/*
 * Lists blocks through UIBlockListCtrl; PromotionFrm and QuotaFrm use it as the browser behind
 * their block pickers.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách block.
    /// </summary>
    public class BlockListFrm : ListObjectsFrm
    {
        public BlockListFrm()
        {
            _uICtrl = new UIBlockListCtrl();
            Info = "block";
        }
    }
}
