/*
 * Wires the promotion list to UCManagePromotionCtrl, with PromotionModel as its object type and
 * Promotion.xml as its search file.
 */
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UIPromotionListCtrl : UIListCtrl
    {
        public UIPromotionListCtrl()
        {
            _uCCtrl = new UCManagePromotionCtrl();
            ObjType = typeof(ViewObjects.PromotionModel);
            _searchConfigFile = "Promotion.xml";
        }

    }
}
