/*
 * Signs a user in. The login button passes the trimmed user name and the untrimmed password to
 * TVAMSContext.SetCurrentUser and closes with DialogResult.Yes when that call returns true. Cancel
 * or Escape closes with DialogResult.Cancel. Logout replaces the context user with a fresh
 * AppUserDTO.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Security;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Đăng nhập: DialogResult.Yes khi tên đăng nhập và mật khẩu đúng; sai thì báo và giữ hộp thoại.
    /// </summary>
    public class LoginFrm : Form
    {
        private TextEdit textEdit_UserName;
        private TextEdit textEdit_Password;
        private SimpleButton simpleButton_Login;
        private SimpleButton simpleButton_Cancel;

        public LoginFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textEdit_UserName = new TextEdit { Location = new Point(110, 15), Width = 180 };
            this.textEdit_Password = new TextEdit { Location = new Point(110, 45), Width = 180, PasswordChar = '*' };
            this.simpleButton_Login = new SimpleButton { Text = "Đăng nhập", Location = new Point(110, 80) };
            this.simpleButton_Cancel = new SimpleButton { Text = "Thoát", Location = new Point(215, 80), DialogResult = DialogResult.Cancel };
            this.simpleButton_Login.Click += new EventHandler(this.simpleButton_Login_Click);
            this.Controls.AddRange(new Control[] { new Label { Text = "Tên đăng nhập", Location = new Point(12, 18), AutoSize = true }, this.textEdit_UserName,
                new Label { Text = "Mật khẩu", Location = new Point(12, 48), AutoSize = true }, this.textEdit_Password, this.simpleButton_Login, this.simpleButton_Cancel });
            this.AcceptButton = this.simpleButton_Login;
            this.CancelButton = this.simpleButton_Cancel;
            this.ClientSize = new Size(310, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Đăng nhập";
        }

        private void simpleButton_Login_Click(object sender, EventArgs e)
        {
            bool ok = TVAMSContext.SetCurrentUser(new Credential(textEdit_UserName.Text.Trim(), textEdit_Password.Text));
            // The password box is cleared after each attempt, whether it succeeded or not, so a
            // retry needs the password typed again.
            textEdit_Password.Text = "";
            if (ok)
            {
                DialogResult = DialogResult.Yes;
                return;
            }
            XtraMessageBox.Show("Tên đăng nhập hoặc mật khẩu không đúng", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Focus returns to the emptied password box so the user can retype it at once.
            textEdit_Password.Focus();
        }

        /// <summary>
        /// Bỏ người dùng hiện tại: không còn quyền nào.
        /// </summary>
        public void Logout()
        {
            TVAMSContext.User = new AppUserDTO();
        }
    }
}
