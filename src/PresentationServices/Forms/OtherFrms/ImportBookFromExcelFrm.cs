using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Nhập lịch book từ tệp Excel theo mẫu lịch book (UCImportBookCtrl).
    /// </summary>
    public class ImportBookFromExcelFrm : ImportFrm
    {
        public ImportBookFromExcelFrm()
        {
            Text = "Nhập lịch book từ Excel";
        }

        /// <summary>
        /// Asks for the workbook and imports it.
        /// </summary>
        public void ImportFromExcel()
        {
            ShowDialog();
        }

        protected override string Import(string file)
        {
            string msg = "";
            new UCImportBookCtrl().Import(file, ref msg);
            return msg;
        }
    }
}
