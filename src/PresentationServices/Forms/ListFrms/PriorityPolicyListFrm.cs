using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách bảng giá ưu tiên.
    /// </summary>
    public class PriorityPolicyListFrm : ListObjectsFrm
    {
        public PriorityPolicyListFrm()
        {
            _uICtrl = new UIPriorityPolicyListCtrl();
            Info = "bảng giá ưu tiên";
        }
    }
}
