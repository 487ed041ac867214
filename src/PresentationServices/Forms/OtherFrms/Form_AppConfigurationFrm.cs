/*
 * Edits the book rules held in Settings. On Load, each value is copied into a spin editor or the
 * check box. Save copies the editors back into Settings and then calls SaveConfigs, and the dialog
 * closes with OK only when SaveConfigs returns true. Because Settings is written first, the new
 * values stay in Settings even if the save fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.Configurations;
using TVAMS.Configurations.BookRules;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Cấu hình của ứng dụng: các quy tắc book (BookRules.Settings), lưu vào bảng Configuration.
    /// </summary>
    public class Form_AppConfigurationFrm : Form
    {
        private SpinEdit spinEdit_MaxTimeOfADay;
        private SpinEdit spinEdit_MaxSpotsOfATapeInADay;
        private SpinEdit spinEdit_Range1;
        private SpinEdit spinEdit_NextSpot1;
        private SpinEdit spinEdit_Range2;
        private SpinEdit spinEdit_NextSpot2;
        private SpinEdit spinEdit_MaxGATINCUT;
        private CheckEdit checkEdit_ShowDailySchedule;

        public Form_AppConfigurationFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string[] captions = { "Thời lượng tối đa trong một ngày (giây)", "Số spot tối đa của một băng hình trong một ngày", "Số ngày được book liên tiếp",
                "Số ngày phải nghỉ sau khi book liên tiếp", "Khoảng cách 2", "Spot kế tiếp 2", "Số quảng cáo GAT tối đa trong một CUT" };
            SpinEdit[] edits = { spinEdit_MaxTimeOfADay = new SpinEdit(), spinEdit_MaxSpotsOfATapeInADay = new SpinEdit(), spinEdit_Range1 = new SpinEdit(),
                spinEdit_NextSpot1 = new SpinEdit(), spinEdit_Range2 = new SpinEdit(), spinEdit_NextSpot2 = new SpinEdit(), spinEdit_MaxGATINCUT = new SpinEdit() };
            for (int i = 0; i < edits.Length; i++)
            {
                this.Controls.Add(new Label { Text = captions[i], Location = new Point(12, 18 + 28 * i), AutoSize = true });
                edits[i].SetBounds(300, 15 + 28 * i, 100, 20);
                edits[i].Minimum = 0;
                this.Controls.Add(edits[i]);
            }
            this.checkEdit_ShowDailySchedule = new CheckEdit { Text = "Hiện lịch phát ngày trên màn hình book", Location = new Point(12, 212), AutoSize = true };
            SimpleButton save = new SimpleButton { Text = "Lưu", Location = new Point(244, 245) };
            SimpleButton close = new SimpleButton { Text = "Đóng", Location = new Point(325, 245), DialogResult = DialogResult.Cancel };
            save.Click += new EventHandler(this.simpleButton_Save_Click);
            this.Controls.AddRange(new Control[] { this.checkEdit_ShowDailySchedule, save, close });
            this.CancelButton = close;
            this.ClientSize = new Size(412, 280);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cấu hình của ứng dụng";
            this.Load += new EventHandler(this.Form_AppConfigurationFrm_Load);
        }

        private void Form_AppConfigurationFrm_Load(object sender, EventArgs e)
        {
            // LoadConfigs runs before any Settings value is read into the editors.
            ConfigurationController.LoadConfigs();
            spinEdit_MaxTimeOfADay.Value = Settings.MaxTimeOfADay;
            spinEdit_MaxSpotsOfATapeInADay.Value = Settings.MaxSpotsOfATapeInADay;
            spinEdit_Range1.Value = Settings.Range1;
            spinEdit_NextSpot1.Value = Settings.NextSpot1;
            spinEdit_Range2.Value = Settings.Range2;
            spinEdit_NextSpot2.Value = Settings.NextSpot2;
            spinEdit_MaxGATINCUT.Value = Settings.MaxGATINCUT;
            checkEdit_ShowDailySchedule.Checked = Settings.ShowDailySchedule;
        }

        private void simpleButton_Save_Click(object sender, EventArgs e)
        {
            // SpinEdit.Value is a decimal, and the int cast truncates it, so 2.7 becomes 2.
            Settings.MaxTimeOfADay = (int)spinEdit_MaxTimeOfADay.Value;
            Settings.MaxSpotsOfATapeInADay = (int)spinEdit_MaxSpotsOfATapeInADay.Value;
            Settings.Range1 = (int)spinEdit_Range1.Value;
            Settings.NextSpot1 = (int)spinEdit_NextSpot1.Value;
            Settings.Range2 = (int)spinEdit_Range2.Value;
            Settings.NextSpot2 = (int)spinEdit_NextSpot2.Value;
            Settings.MaxGATINCUT = (int)spinEdit_MaxGATINCUT.Value;
            Settings.ShowDailySchedule = checkEdit_ShowDailySchedule.Checked;
            // On failure the form stays open with the entered values, so the user can try saving
            // again.
            if (ConfigurationController.SaveConfigs())
                DialogResult = DialogResult.OK;
            else
                XtraMessageBox.Show("Lưu cấu hình không thành công", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
