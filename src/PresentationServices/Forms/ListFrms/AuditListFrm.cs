using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhật ký.
    /// </summary>
    public class AuditListFrm : ListObjectsFrm
    {
        public AuditListFrm()
        {
            _uICtrl = new UIAuditListCtrl();
            Info = "nhật ký";
        }
    }
}
