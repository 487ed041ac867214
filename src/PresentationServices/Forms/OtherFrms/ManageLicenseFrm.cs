using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.Security;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Giấy phép: cho biết giấy phép có hợp lệ không; tệp giấy phép được chọn được chép vào thư mục
    /// chương trình và kiểm tra lại, tệp không có chữ ký của nhà cung cấp bị từ chối.
    /// </summary>
    public class ManageLicenseFrm : Form
    {
        private Label label_Status;
        private SimpleButton simpleButton_Choose;

        public ManageLicenseFrm()
        {
            InitializeComponent();
            ShowStatus();
        }

        private void InitializeComponent()
        {
            this.label_Status = new Label { Location = new Point(12, 15), Size = new Size(360, 40) };
            this.simpleButton_Choose = new SimpleButton { Text = "Chọn tệp giấy phép...", Location = new Point(12, 65), Width = 150 };
            SimpleButton close = new SimpleButton { Text = "Đóng", Location = new Point(297, 65), DialogResult = DialogResult.Cancel };
            this.simpleButton_Choose.Click += new EventHandler(this.simpleButton_Choose_Click);
            this.Controls.AddRange(new Control[] { this.label_Status, this.simpleButton_Choose, close });
            this.CancelButton = close;
            this.ClientSize = new Size(384, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Giấy phép";
        }

        private void ShowStatus()
        {
            SecurityManager.LoadLicense();
            label_Status.Text = SecurityManager.ValidateLicense() ? "Giấy phép hợp lệ." : "Chưa có giấy phép hợp lệ: cửa sổ chính đóng lại sau khi đăng nhập.";
        }

        private void simpleButton_Choose_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Giấy phép (*.lic)|*.lic|Mọi tệp (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    InstallLicense(dialog.FileName);
            }
        }

        /// <summary>
        /// Copies file into the program folder and checks it; a refused file leaves the previous
        /// licence file in place.
        /// </summary>
        private void InstallLicense(string file)
        {
            string target = Path.Combine(Application.StartupPath, SecurityManager.LICENSE_FILE);
            byte[] previous = File.Exists(target) ? File.ReadAllBytes(target) : null;
            File.Copy(file, target, true);
            SecurityManager.LoadLicense();
            if (!SecurityManager.ValidateLicense())
            {
                if (previous == null)
                    File.Delete(target);
                else
                    File.WriteAllBytes(target, previous);
                XtraMessageBox.Show("Tệp không phải giấy phép có chữ ký của nhà cung cấp, không nhận.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            ShowStatus();
        }
    }
}
