/*
 * Shows the database server's clock, read through TVAMSContext.GetNow, beside this machine's clock
 * in a small fixed dialog. The constructor builds two labels and a refresh button in code, then
 * calls ShowTimes once so both labels are filled before the form appears. Each click of the button
 * calls ShowTimes again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TVAMS.Context;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Thử kết nối: giờ của máy chủ cơ sở dữ liệu (TVAMSContext.GetNow) bên cạnh giờ của máy này.
    /// </summary>
    public class TestFrm : Form
    {
        private Label label_Server;
        private Label label_Local;

        public TestFrm()
        {
            this.label_Server = new Label { Location = new Point(12, 15), AutoSize = true };
            this.label_Local = new Label { Location = new Point(12, 40), AutoSize = true };
            Button refresh = new Button { Text = "Làm mới", Location = new Point(12, 70) };
            refresh.Click += new EventHandler(this.button_Refresh_Click);
            this.Controls.AddRange(new Control[] { this.label_Server, this.label_Local, refresh });
            this.ClientSize = new Size(320, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test";
            // This call must stay after the labels are created, because ShowTimes writes straight
            // into them.
            ShowTimes();
        }

        private void ShowTimes()
        {
            // The server time is read before the local time, so a small gap between the two can
            // come from that order and not from the clocks themselves.
            label_Server.Text = "Giờ máy chủ: " + TVAMSContext.GetNow().ToString("dd/MM/yyyy HH:mm:ss");
            label_Local.Text = "Giờ máy này: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        }

        private void button_Refresh_Click(object sender, EventArgs e)
        {
            ShowTimes();
        }
    }
}
