/*
 * Configures the inherited list controller for groups: a UCManageGroupCtrl business controller,
 * GroupModel as the row type and Group.xml as search configuration.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.PresentationServices.UIController
{
    public class UIGroupListCtrl : UIListCtrl
    {
        public UIGroupListCtrl()
        {
            _uCCtrl = new UCManageGroupCtrl();
            ObjType = typeof(GroupModel);            
            _searchConfigFile = "Group.xml";
        }
    }
}
