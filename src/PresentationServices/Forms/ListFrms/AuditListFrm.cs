using System;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhật ký.
    /// </summary>
    public class AuditListFrm : ListObjectsFrm
    {
        public AuditListFrm()
        {
            _uICtrl = new UIAuditListCtrl();
            Info = "nhật ký";
        }

        /// <summary>
        /// The audit trail is not edited: shows the changes of the focused row.
        /// </summary>
        public override void Edit()
        {
            if (gridView1.FocusedRowHandle >= 0)
                XtraMessageBox.Show(Convert.ToString(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Changes")), Info);
        }
    }
}
