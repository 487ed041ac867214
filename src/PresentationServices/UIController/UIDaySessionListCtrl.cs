using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for buổi. The search fields are configured from DaySession.xml.
    /// </summary>
    public class UIDaySessionListCtrl : UIListCtrl
    {
        public UIDaySessionListCtrl()
        {
            _uCCtrl = new UCManageDaySessionCtrl();
            ObjType = typeof(DaySessionModel);
            _searchConfigFile = "DaySession.xml";
        }
    }
}
