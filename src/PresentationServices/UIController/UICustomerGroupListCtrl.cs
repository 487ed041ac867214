using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for nhóm khách hàng. The search fields are configured from CustomerGroup.xml.
    /// </summary>
    public class UICustomerGroupListCtrl : UIListCtrl
    {
        public UICustomerGroupListCtrl()
        {
            _uCCtrl = new UCManageCustomerGroupCtrl();
            ObjType = typeof(CustomerGroupModel);
            _searchConfigFile = "CustomerGroup.xml";
        }
    }
}
