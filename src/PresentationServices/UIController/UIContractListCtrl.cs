using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for hợp đồng. The search fields are configured from Contract.xml.
    /// </summary>
    public class UIContractListCtrl : UIListCtrl
    {
        public UIContractListCtrl()
        {
            _uCCtrl = new UCManageContractCtrl();
            ObjType = typeof(ContractModel);
            _searchConfigFile = "Contract.xml";
        }
    }
}
