using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for chương trình. The search fields are configured from Program.xml.
    /// </summary>
    public class UIProgramListCtrl : UIListCtrl
    {
        public UIProgramListCtrl()
        {
            _uCCtrl = new UCManageProgramCtrl();
            ObjType = typeof(ProgramModel);
            _searchConfigFile = "Program.xml";
        }
    }
}
