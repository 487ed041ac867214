using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách mã công việc.
    /// </summary>
    public class JobCodeListFrm : ListObjectsFrm
    {
        public JobCodeListFrm()
        {
            _uICtrl = new UIJobCodeListCtrl();
            Info = "mã công việc";
        }
    }
}
