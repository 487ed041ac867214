using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// The "reconnecting" notice shown while the connection to the database is being restored.
    /// </summary>
    public class ReConnect : Form
    {
        /// <summary>
        /// A small fixed window with one centred label.
        /// </summary>
        public ReConnect()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "Đang kết nối lại đến máy chủ cơ sở dữ liệu, xin vui lòng chờ...";
            Controls.Add(label);
            Text = "Kết nối lại";
            ClientSize = new Size(380, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Closes every open reconnecting notice.
        /// </summary>
        public static void CloseReconnect()
        {
            List<ReConnect> open = Application.OpenForms.OfType<ReConnect>().ToList();
            foreach (ReConnect form in open)
                form.Close();
        }
    }
}
