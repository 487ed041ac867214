/*
 * A detail UI controller whose constructor only assigns a new UCManageQuotaCtrl to the _uCCtrl
 * field it inherits from UIDetailCtrl.
 */
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.UIController
{
    class UIQuotaCtrl : UIDetailCtrl
    {
        
        public UIQuotaCtrl()
        {
            this._uCCtrl = new UCManageQuotaCtrl();
        }
    }
}
