using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for mã công việc. The search fields are configured from JobCode.xml.
    /// </summary>
    public class UIJobCodeListCtrl : UIListCtrl
    {
        public UIJobCodeListCtrl()
        {
            _uCCtrl = new UCManageJobCodeCtrl();
            ObjType = typeof(JobCodeModel);
            _searchConfigFile = "JobCode.xml";
        }
    }
}
