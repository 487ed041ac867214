/*
 * Ad-type controller that reuses UIDetailCtrl and only sets the inherited _uCCtrl to a
 * UCManageAdTypeCtrl.
 */
using System.Windows.Forms;

using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.PresentationServices.UIController
{
    class UIAdTypeCtrl : UIDetailCtrl
    {
        public UIAdTypeCtrl()
        {
            _uCCtrl = new UCManageAdTypeCtrl();
        }
    }
}
