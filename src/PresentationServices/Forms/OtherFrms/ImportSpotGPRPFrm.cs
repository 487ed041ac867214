using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Nhập GPRP của các spot đã phát từ tệp Excel (UCImportSpotGPRPCtrl).
    /// </summary>
    public class ImportSpotGPRPFrm : ImportFrm
    {
        public ImportSpotGPRPFrm()
        {
            Text = "Nhập GPRP của spot";
        }

        /// <summary>
        /// Asks for the workbook and imports it.
        /// </summary>
        public void Import()
        {
            ShowDialog();
        }

        protected override string Import(string file)
        {
            string msg = "";
            new UCImportSpotGPRPCtrl().Import(file, ref msg);
            return msg;
        }
    }
}
