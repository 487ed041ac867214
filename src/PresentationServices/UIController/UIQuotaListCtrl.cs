/*
 * Wires the quota list to UCManageQuotaCtrl, with QuotaModel as its object type and Quota.xml as
 * its search file.
 */
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    public class UIQuotaListCtrl : UIListCtrl
    {
        public UIQuotaListCtrl()
        {
            _uCCtrl = new UCManageQuotaCtrl();
            ObjType = typeof(ViewObjects.QuotaModel);
            _searchConfigFile = "Quota.xml";
        }

    }
}
