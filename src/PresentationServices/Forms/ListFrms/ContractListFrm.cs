/*
 * Lists contracts; all behaviour comes from ListObjectsFrm, with UIContractListCtrl as controller
 * and a matching Info caption.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách hợp đồng.
    /// </summary>
    public class ContractListFrm : ListObjectsFrm
    {
        public ContractListFrm()
        {
            _uICtrl = new UIContractListCtrl();
            Info = "hợp đồng";
        }
    }
}
