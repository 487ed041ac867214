using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhóm người dùng.
    /// </summary>
    public class GroupListFrm : ListObjectsFrm
    {
        public GroupListFrm()
        {
            _uICtrl = new UIGroupListCtrl();
            Info = "nhóm người dùng";
        }
    }
}
