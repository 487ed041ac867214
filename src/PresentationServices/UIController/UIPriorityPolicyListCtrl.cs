using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for bảng giá ưu tiên. The search fields are configured from PriorityPolicy.xml.
    /// </summary>
    public class UIPriorityPolicyListCtrl : UIListCtrl
    {
        public UIPriorityPolicyListCtrl()
        {
            _uCCtrl = new UCManagePriorityPolicyCtrl();
            ObjType = typeof(PriorityPolicyModel);
            _searchConfigFile = "PriorityPolicy.xml";
        }
    }
}
