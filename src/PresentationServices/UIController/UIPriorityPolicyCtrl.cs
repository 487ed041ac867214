using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single priority price list, backed by UCManagePriorityPolicyCtrl.
    /// </summary>
    internal class UIPriorityPolicyCtrl : UIDetailCtrl
    {
        public UIPriorityPolicyCtrl()
        {
            _uCCtrl = new UCManagePriorityPolicyCtrl();
        }

        /// <summary>
        /// Surcharges per position of the loaded priority price list.
        /// </summary>
        public IList<PriorityPolicyDetailModel> GetDetails()
        {
            return ((UCManagePriorityPolicyCtrl)_uCCtrl).GetDetails(_objID).Select(PriorityPolicyDetailModel.FromDTO).ToList();
        }
    }
}
