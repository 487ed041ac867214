using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for lịch phát hằng ngày. The search fields are configured from DailySchedule.xml.
    /// </summary>
    public class UIDailyScheduleListCtrl : UIListCtrl
    {
        public UIDailyScheduleListCtrl()
        {
            _uCCtrl = new UCManageDailyScheduleCtrl();
            ObjType = typeof(DailyScheduleModel);
            _searchConfigFile = "DailySchedule.xml";
        }
    }
}
