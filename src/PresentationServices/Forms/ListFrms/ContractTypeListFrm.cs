using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách loại hợp đồng.
    /// </summary>
    public class ContractTypeListFrm : ListObjectsFrm
    {
        public ContractTypeListFrm()
        {
            _uICtrl = new UIContractTypeListCtrl();
            Info = "loại hợp đồng";
        }
    }
}
