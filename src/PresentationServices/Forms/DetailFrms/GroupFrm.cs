/*
 * Edits a user group and its members. Code, name and description use the base form's field
 * copying. The users are a checked list in a group box docked above the button panel; DataToForm
 * fills it and FormToData reads it back through the group controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết nhóm người dùng và những người dùng của nhóm.
    /// </summary>
    public class GroupFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private MemoEdit memoEdit_Description;
        private CheckedListBox checkedListBox_Users;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.memoEdit_Description = new MemoEdit { Height = 60 };
            this.checkedListBox_Users = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "UserName" };
            GroupBox users = new GroupBox { Text = "Người dùng của nhóm", Dock = DockStyle.Bottom, Height = 160 };
            users.Controls.Add(this.checkedListBox_Users);
            this.Controls.Add(users);
            users.BringToFront();
            this.ClientSize = new Size(422, 420);
            this.Text = "Chi tiết nhóm người dùng";
        }

        public GroupFrm()
        {
            InitializeComponent();
            _uICtrl = new UIGroupCtrl();
        }

        protected override void DataToForm()
        {
            base.DataToForm();
            // Cleared first because Add reloads the form for a new group through this same method,
            // and the old users must not stay in the list.
            checkedListBox_Users.Items.Clear();
            foreach (KeyValuePair<AppUserDTO, bool> user in ((UIGroupCtrl)_uICtrl).GetUsers())
                checkedListBox_Users.Items.Add(user.Key, user.Value);
        }

        protected override void FormToData()
        {
            // Replaces the controller's member list with the IDs of the checked users; if none are
            // checked, the list is empty.
            base.FormToData();
            ((UIGroupCtrl)_uICtrl).UserIDs = checkedListBox_Users.CheckedItems.Cast<AppUserDTO>().Select(u => u.ID).ToList();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
