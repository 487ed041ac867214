/*
 * Sets up a list controller for slots. It pairs the UCManageSlotCtrl business controller with the
 * Slot.xml search configuration file, and uses SlotModel as the type of the listed objects.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using TVAMS.PresentationServices.UIController;


namespace TVAMS.PresentationServices.UIController
{
    public class UISlotListCtrl : UIListCtrl
    {
      #region Constructor
        public UISlotListCtrl()
        {
            _uCCtrl = new UCManageSlotCtrl();//What uc to use for business
            _searchConfigFile = "Slot.xml";
            ObjType = typeof(SlotModel);//used for list control
        }
      #endregion
    }
}
