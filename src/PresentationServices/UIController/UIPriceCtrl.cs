using System.Data;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single price list, backed by UCManagePriceCtrl.
    /// </summary>
    internal class UIPriceCtrl : UIDetailCtrl
    {
        public UIPriceCtrl()
        {
            _uCCtrl = new UCManagePriceCtrl();
        }

        /// <summary>
        /// Prices of the loaded price list per ad type and slot.
        /// </summary>
        public DataTable GetPriceDetails()
        {
            return ((UCManagePriceCtrl)_uCCtrl).GetPriceDetails(_objID);
        }
    }
}
