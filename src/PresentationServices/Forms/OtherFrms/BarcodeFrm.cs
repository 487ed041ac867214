using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.BookingFrms;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Hộp quét mã vạch: mã lịch book quét (hoặc gõ) rồi Enter mở lưới spot của lịch book đó.
    /// </summary>
    public class BarcodeFrm : Form
    {
        private TextEdit textEdit_Code;

        public BarcodeFrm()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Code.Dock = DockStyle.Top;
            this.textEdit_Code.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) OpenBooking(); };
            this.Controls.Add(this.textEdit_Code);
            this.Text = "Quét mã lịch book";
            this.ClientSize = new Size(320, 24);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Opens the spot grid of the booking schedule whose code is in the box, then clears it.
        /// </summary>
        private void OpenBooking()
        {
            BookSchedulerDTO book = (BookSchedulerDTO)new UCManageBookSchedulerCtrl().GetByCode(ObjectModel.GetCodeFrom(textEdit_Code.Text.Trim()));
            if (book == null)
            {
                XtraMessageBox.Show("Không tìm thấy lịch book " + textEdit_Code.Text);
                return;
            }
            textEdit_Code.Text = "";
            new DetailBookingFrm().Display(book.ID);
        }
    }
}
