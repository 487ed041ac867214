using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for block. The search fields are configured from Block.xml.
    /// </summary>
    public class UIBlockListCtrl : UIListCtrl
    {
        public UIBlockListCtrl()
        {
            _uCCtrl = new UCManageBlockCtrl();
            ObjType = typeof(BlockModel);
            _searchConfigFile = "Block.xml";
        }
    }
}
