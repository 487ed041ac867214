using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for nhóm block. The search fields are configured from BlockGroup.xml.
    /// </summary>
    public class UIBlockGroupListCtrl : UIListCtrl
    {
        public UIBlockGroupListCtrl()
        {
            _uCCtrl = new UCManageBlockGroupCtrl();
            ObjType = typeof(BlockGroupModel);
            _searchConfigFile = "BlockGroup.xml";
        }
    }
}
