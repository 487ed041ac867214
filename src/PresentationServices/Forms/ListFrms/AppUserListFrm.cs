/*
 * Lists application users; the constructor plugs in UIAppUserListCtrl and sets Info to the
 * Vietnamese caption.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách người dùng.
    /// </summary>
    public class AppUserListFrm : ListObjectsFrm
    {
        public AppUserListFrm()
        {
            _uICtrl = new UIAppUserListCtrl();
            Info = "người dùng";
        }
    }
}
