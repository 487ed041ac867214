/*
 * Detail form for a block group. GetControlFields maps five editors to their fields, and the
 * status is picked from BlockGroupModel's status list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết nhóm block.
    /// </summary>
    public class BlockGroupFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private TextEdit textEdit_PrintedName;
        /// <summary>
        /// The status editor is a drop-down list, so only entries from
        /// BlockGroupModel.GetStatusDictionary can be chosen, not free text.
        /// </summary>
        private ComboBoxEdit comboBoxEdit_Status;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.textEdit_PrintedName = new TextEdit();
            this.comboBoxEdit_Status = new ComboBoxEdit();
            this.comboBoxEdit_Status.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEdit_Status.Properties.Items.AddRange(BlockGroupModel.GetStatusDictionary());
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết nhóm block";
        }

        public BlockGroupFrm()
        {
            InitializeComponent();
            _uICtrl = new UIBlockGroupCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(textEdit_PrintedName, "Tên khi in", "PrintedName"), new MyControl(comboBoxEdit_Status, "Trạng thái", "Status"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
