/*
 * Shows a borderless window, centered on screen and kept out of the taskbar. A single label fills
 * the window and shows the product name, with the version on a second line.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Màn hình chào: tên và phiên bản của chương trình.
    /// </summary>
    public class FlashScreen : Form
    {
        public FlashScreen()
        {
            this.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 14F),
                Text = Application.ProductName + "\nPhiên bản " + Application.ProductVersion });
            this.ClientSize = new Size(360, 160);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
