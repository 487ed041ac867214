using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for GRP. The search fields are configured from GRP.xml.
    /// </summary>
    public class UIGRPListCtrl : UIListCtrl
    {
        public UIGRPListCtrl()
        {
            _uCCtrl = new UCManageGRPCtrl();
            ObjType = typeof(GRPModel);
            _searchConfigFile = "GRP.xml";
        }
    }
}
