using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for loại hợp đồng. The search fields are configured from ContractType.xml.
    /// </summary>
    public class UIContractTypeListCtrl : UIListCtrl
    {
        public UIContractTypeListCtrl()
        {
            _uCCtrl = new UCManageContractTypeCtrl();
            ObjType = typeof(ContractTypeModel);
            _searchConfigFile = "ContractType.xml";
        }
    }
}
