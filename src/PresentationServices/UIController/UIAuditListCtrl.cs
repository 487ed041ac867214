/*
 * Configures the generic list controller for audit records, with UCManageAuditCtrl as business
 * controller, AuditModel as row type and Audit.xml for search settings.
 */
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    public class UIAuditListCtrl : UIListCtrl
    {
        public UIAuditListCtrl()
        {
            _uCCtrl = new UCManageAuditCtrl();
            ObjType = typeof(AuditModel);
            _searchConfigFile = "Audit.xml";
        }
    }
}
