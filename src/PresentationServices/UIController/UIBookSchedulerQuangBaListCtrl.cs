using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for lịch book quảng bá. The search fields are configured from BookScheduler.xml.
    /// </summary>
    public class UIBookSchedulerQuangBaListCtrl : UIListCtrl
    {
        public UIBookSchedulerQuangBaListCtrl()
        {
            _uCCtrl = new UCManageBookSchedulerQuangBaCtrl();
            ObjType = typeof(BookSchedulerModel);
            _searchConfigFile = "BookScheduler.xml";
        }
    }
}
