using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for loại quảng cáo. The search fields are configured from AdType.xml.
    /// </summary>
    public class UIAdTypeListCtrl : UIListCtrl
    {
        public UIAdTypeListCtrl()
        {
            _uCCtrl = new UCManageAdTypeCtrl();
            ObjType = typeof(AdTypeModel);
            _searchConfigFile = "AdType.xml";
        }
    }
}
