using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for người dùng. The search fields are configured from AppUser.xml.
    /// </summary>
    public class UIAppUserListCtrl : UIListCtrl
    {
        public UIAppUserListCtrl()
        {
            _uCCtrl = new UCManageAppUserCtrl();
            ObjType = typeof(AppUserModel);
            _searchConfigFile = "AppUser.xml";
        }
    }
}
