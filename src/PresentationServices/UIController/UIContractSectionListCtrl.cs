using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for điều khoản hợp đồng. The search fields are configured from ContractSection.xml.
    /// </summary>
    public class UIContractSectionListCtrl : UIListCtrl
    {
        public UIContractSectionListCtrl()
        {
            _uCCtrl = new UCManageContractSectionCtrl();
            ObjType = typeof(ContractSectionModel);
            _searchConfigFile = "ContractSection.xml";
        }
    }
}
