using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for khách hàng. The search fields are configured from Customer.xml.
    /// </summary>
    public class UICustomerListCtrl : UIListCtrl
    {
        public UICustomerListCtrl()
        {
            _uCCtrl = new UCManageCustomerCtrl();
            ObjType = typeof(CustomerModel);
            _searchConfigFile = "Customer.xml";
        }
    }
}
