using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for lịch book. The search fields are configured from BookScheduler.xml.
    /// </summary>
    public class UIBookSchedulerListCtrl : UIListCtrl
    {
        public UIBookSchedulerListCtrl()
        {
            _uCCtrl = new UCManageBookSchedulerCtrl();
            ObjType = typeof(BookSchedulerModel);
            _searchConfigFile = "BookScheduler.xml";
        }
    }
}
