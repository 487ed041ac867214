/*
 * A fixed-size dialog that shows the product name and version that Application takes from the
 * assembly, with a Đóng button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Giới thiệu: tên và phiên bản của chương trình.
    /// </summary>
    public class AboutFrm : Form
    {
        public AboutFrm()
        {
            Button ok = new Button { Text = "Đóng", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The \n breaks put the name, the version and the description on three centred lines.
            this.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Text = Application.ProductName + "\nPhiên bản " + Application.ProductVersion + "\nQuản lý quảng cáo truyền hình" });
            // Added after the Fill label, so layout docks it first and the label takes only the
            // space above it.
            this.Controls.Add(ok);
            // With AcceptButton set, Enter also closes the dialog with OK.
            this.AcceptButton = ok;
            this.ClientSize = new Size(320, 140);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Giới thiệu " + Application.ProductName;
        }
    }
}
