using System.ComponentModel;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single priority price list, backed by UCManagePriorityPolicyCtrl; saves its
    /// surcharges per position with it.
    /// </summary>
    internal class UIPriorityPolicyCtrl : UIDetailCtrl
    {
        public UIPriorityPolicyCtrl()
        {
            _uCCtrl = new UCManagePriorityPolicyCtrl();
        }

        /// <summary>
        /// Surcharges per position of the loaded priority price list, new ones included.
        /// </summary>
        public BindingList<PriorityPolicyDetailModel> Details { get; private set; }

        public void LoadDetails()
        {
            Details = new BindingList<PriorityPolicyDetailModel>(((UCManagePriorityPolicyCtrl)_uCCtrl).GetDetails(_objID).Select(PriorityPolicyDetailModel.FromDTO).ToList());
        }

        /// <summary>
        /// Saves the priority price list, then its surcharges.
        /// </summary>
        public override bool Save()
        {
            return base.Save() && ((UCManagePriorityPolicyCtrl)_uCCtrl).SaveDetails(_objID, Details.Select(PriorityPolicyDetailModel.ToDTO).ToList());
        }
    }
}
