/*
 * Fetches the audit entries of one object by its ID from UCManageAuditCtrl and converts each
 * returned DTO into an AuditModel. It keeps the order the business controller returned them in,
 * and an empty result gives an empty list.
 */
using System;
using System.Collections.Generic;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    class UIAuditObjectListCtrl
    {
        private UCManageAuditCtrl _uCCtrl = new UCManageAuditCtrl();

        public UIAuditObjectListCtrl()
        {
        }

        public IList<AuditModel> GetAuditModel(Guid objID)
        {
            IList<AuditDTO> auditDTOs = _uCCtrl.GetAuditOfObj(objID);
            IList<AuditModel> auditModels = new List<AuditModel>();
            for (int i = 0; i < auditDTOs.Count; i++)
            {
                auditModels.Add(AuditModel.FromDTO(auditDTOs[i]));
            }
            return auditModels;
        }
    }
}
