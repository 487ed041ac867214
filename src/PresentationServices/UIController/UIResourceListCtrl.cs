using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for tài nguyên. The search fields are configured from Resource.xml.
    /// </summary>
    public class UIResourceListCtrl : UIListCtrl
    {
        public UIResourceListCtrl()
        {
            _uCCtrl = new UCManageResourceCtrl();
            ObjType = typeof(ResourceModel);
            _searchConfigFile = "Resource.xml";
        }
    }
}
