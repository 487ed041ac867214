/*
 * Detail form for an application user. GetControlFields maps three fields, and a checked list of
 * groups sits below them. DataToForm fills that list from the controller after the base has loaded
 * the fields. FormToData hands the IDs of the checked groups back to the controller after the base
 * has read the fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết người dùng: tên đăng nhập, nhân viên, mật khẩu (lưu đã mã hóa) và các nhóm.
    /// </summary>
    public class AppUserFrm : DetailFrm
    {
        private TextEdit textEdit_UserName;
        private ButtonEditUserCtrl buttonEditUserCtrl_Employee;
        private TextEdit textEdit_Password;
        private CheckedListBox checkedListBox_Groups;

        private void InitializeComponent()
        {
            this.textEdit_UserName = new TextEdit();
            this.buttonEditUserCtrl_Employee = new ButtonEditUserCtrl { ListFrm = new EmployeeListFrm() };
            this.textEdit_Password = new TextEdit { PasswordChar = '*' };
            this.checkedListBox_Groups = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
            GroupBox groups = new GroupBox { Text = "Nhóm người dùng", Dock = DockStyle.Bottom, Height = 160 };
            groups.Controls.Add(this.checkedListBox_Groups);
            this.Controls.Add(groups);
            groups.BringToFront();
            this.ClientSize = new Size(422, 380);
            this.Text = "Chi tiết người dùng";
            this._objIdentify = "UserName";
        }

        public AppUserFrm()
        {
            InitializeComponent();
            _uICtrl = new UIAppUserCtrl();
        }

        protected override void DataToForm()
        {
            base.DataToForm();
            // The list is cleared first so that loading the form again does not list each group
            // twice. Each pair's bool sets whether that group starts checked.
            checkedListBox_Groups.Items.Clear();
            foreach (KeyValuePair<GroupDTO, bool> group in ((UIAppUserCtrl)_uICtrl).GetGroups())
                checkedListBox_Groups.Items.Add(group.Key, group.Value);
        }

        protected override void FormToData()
        {
            base.FormToData();
            ((UIAppUserCtrl)_uICtrl).GroupIDs = checkedListBox_Groups.CheckedItems.Cast<GroupDTO>().Select(g => g.ID).ToList();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_UserName, "Tên đăng nhập", "UserName"),
                new MyControl(buttonEditUserCtrl_Employee, "Nhân viên", "EmployeeCode"), new MyControl(textEdit_Password, "Mật khẩu", "Password") };
        }
        #endregion
    }
}
