/*
 * Builds a fixed-size dialog with three masked password fields and two buttons, checks the new
 * password on the form, and only then asks UIChangePasswordCtrl to change it. Every failure shows
 * a message and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Đổi mật khẩu của người dùng đang đăng nhập.
    /// </summary>
    public class ChangePasswordFrm : Form
    {
        private TextEdit textEdit_Current;
        private TextEdit textEdit_New;
        private TextEdit textEdit_Confirm;
        private SimpleButton simpleButton_Ok;
        private UIChangePasswordCtrl _uICtrl = new UIChangePasswordCtrl();

        public ChangePasswordFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textEdit_Current = new TextEdit();
            this.textEdit_New = new TextEdit();
            this.textEdit_Confirm = new TextEdit();
            this.simpleButton_Ok = new SimpleButton { Text = "Đổi mật khẩu", Location = new Point(140, 100), Width = 100 };
            SimpleButton cancel = new SimpleButton { Text = "Đóng", Location = new Point(250, 100), DialogResult = DialogResult.Cancel };
            string[] captions = { "Mật khẩu hiện tại", "Mật khẩu mới", "Nhập lại mật khẩu mới" };
            TextEdit[] edits = { textEdit_Current, textEdit_New, textEdit_Confirm };
            for (int i = 0; i < edits.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(12, 18 + 28 * i), AutoSize = true });
                edits[i].SetBounds(140, 15 + 28 * i, 185, 20);
                edits[i].PasswordChar = '*';
                this.Controls.Add(edits[i]);
            }
            this.simpleButton_Ok.Click += new EventHandler(this.simpleButton_Ok_Click);
            this.Controls.Add(this.simpleButton_Ok);
            this.Controls.Add(cancel);
            this.AcceptButton = this.simpleButton_Ok;
            this.CancelButton = cancel;
            this.ClientSize = new Size(340, 135);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Đổi mật khẩu";
        }

        private void simpleButton_Ok_Click(object sender, EventArgs e)
        {
            // An empty new password, or one that differs from the confirmation (for example "abc"
            // against "abd"), stops here, so ChangePass is never called with it.
            if (textEdit_New.Text.Length == 0 || textEdit_New.Text != textEdit_Confirm.Text)
                XtraMessageBox.Show("Mật khẩu mới trống hoặc nhập lại không khớp", Text);
            else if (!_uICtrl.ChangePass(textEdit_Current.Text, textEdit_New.Text))
                XtraMessageBox.Show("Mật khẩu hiện tại không đúng", Text);
            else
            {
                XtraMessageBox.Show("Đã đổi mật khẩu", Text);
                // Setting DialogResult closes a dialog shown with ShowDialog and reports OK to the
                // caller. Enter also runs this handler, because the button is the AcceptButton.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
