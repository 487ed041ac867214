using System;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Nhật ký thay đổi của một đối tượng (F8 trên một spot của lưới book).
    /// </summary>
    public class AuditObjectListFrm : ToolFrm
    {
        private readonly UIAuditObjectListCtrl _uICtrl = new UIAuditObjectListCtrl();

        public AuditObjectListFrm()
        {
            Text = "Nhật ký thay đổi";
            Columns(gridView1, "Date", "Thời gian", "UserName", "Người dùng", "Command", "Thao tác", "ObjectType", "Đối tượng", "Changes", "Nội dung thay đổi");
        }

        /// <summary>
        /// Shows the audit rows of the object modally.
        /// </summary>
        public void Display(Guid objID)
        {
            gridControl1.DataSource = _uICtrl.GetAuditModel(objID);
            ShowDialog();
        }
    }
}
