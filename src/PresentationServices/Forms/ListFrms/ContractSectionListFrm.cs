using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách điều khoản của hợp đồng ParentID; quyền là quyền trên hợp đồng.
    /// </summary>
    public class ContractSectionListFrm : ListObjectsFrm
    {
        public ContractSectionListFrm()
        {
            _uICtrl = new UIContractSectionListCtrl();
            Info = "điều khoản hợp đồng";
            BusinessObject = "Contract";
            _parentField = "[ContractID]";
        }

        public override void LoadDetailFrm()
        {
            if (DetailFrm == null)
                DetailFrm = new ContractSectionFrm { BusinessObject = BusinessObject, Info = Info };
        }
    }
}
