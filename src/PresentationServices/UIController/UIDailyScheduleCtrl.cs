using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for the daily schedule of a channel, backed by UCManageDailyScheduleCtrl.
    /// </summary>
    internal class UIDailyScheduleCtrl : UIDetailCtrl
    {
        public UIDailyScheduleCtrl()
        {
            _uCCtrl = new UCManageDailyScheduleCtrl();
        }
    }
}
