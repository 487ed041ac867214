/*
 * Wires the channel list to UCManageChanelCtrl, with ChanelModel as its object type and Chanel.xml
 * as its search file.
 */
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UIChanelListCtrl : UIListCtrl
    {
        public UIChanelListCtrl()
        {
            _uCCtrl = new UCManageChanelCtrl();
            ObjType = typeof(ViewObjects.ChanelModel);
            _searchConfigFile = "Chanel.xml";
        }
    }
}
