using System.ComponentModel;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single price list, backed by UCManagePriceCtrl; saves its prices with it.
    /// </summary>
    internal class UIPriceCtrl : UIDetailCtrl
    {
        public UIPriceCtrl()
        {
            _uCCtrl = new UCManagePriceCtrl();
        }

        /// <summary>
        /// Prices of the loaded price list, new ones included.
        /// </summary>
        public BindingList<PriceDetailModel> Details { get; private set; }

        public void LoadDetails()
        {
            Details = new BindingList<PriceDetailModel>(((UCManagePriceCtrl)_uCCtrl).GetDetails(_objID).Select(PriceDetailModel.FromDTO).ToList());
        }

        /// <summary>
        /// Saves the price list, then its prices.
        /// </summary>
        public override bool Save()
        {
            return base.Save() && ((UCManagePriceCtrl)_uCCtrl).SaveDetails(_objID, Details.Select(PriceDetailModel.ToDTO).ToList());
        }
    }
}
