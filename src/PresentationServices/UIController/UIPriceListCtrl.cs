using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Price list: rows are PriceModel, with search settings named by Price.xml.
    /// </summary>
    public class UIPriceListCtrl : UIListCtrl
    {
        public UIPriceListCtrl()
        {
            _uCCtrl = new UCManagePriceCtrl();
            ObjType = typeof(PriceModel);
            _searchConfigFile = "Price.xml";
        }
    }
}
