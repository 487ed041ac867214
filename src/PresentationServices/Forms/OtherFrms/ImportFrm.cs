using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Base of the import dialogs: the workbook to read, then "Nhập" runs the import, shows its message and
    /// closes the dialog.
    /// </summary>
    public abstract class ImportFrm : ToolFrm
    {
        protected TextEdit textEdit_File;

        protected ImportFrm()
        {
            textEdit_File = FileField("Tệp Excel");
            Command("Nhập", delegate { Run(); });
            gridControl1.Visible = false;
        }

        /// <summary>
        /// Imports the workbook; returns the message to show.
        /// </summary>
        protected abstract string Import(string file);

        private void Run()
        {
            if (textEdit_File.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("Chọn tệp Excel cần nhập");
                return;
            }
            XtraMessageBox.Show(Import(textEdit_File.Text.Trim()), Text);
            DialogResult = DialogResult.OK;
        }
    }
}
