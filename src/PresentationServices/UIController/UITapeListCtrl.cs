using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for băng hình. The search fields are configured from Tape.xml.
    /// </summary>
    public class UITapeListCtrl : UIListCtrl
    {
        public UITapeListCtrl()
        {
            _uCCtrl = new UCManageTapeCtrl();
            ObjType = typeof(TapeModel);
            _searchConfigFile = "Tape.xml";
        }
    }
}
