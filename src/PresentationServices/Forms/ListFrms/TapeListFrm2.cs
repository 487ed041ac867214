/*
 * Lists tapes via UITapeListCtrl, with Info set to the caption; all other behaviour comes from the
 * ListObjectsFrm base.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách băng hình.
    /// </summary>
    public class TapeListFrm2 : ListObjectsFrm
    {
        public TapeListFrm2()
        {
            _uICtrl = new UITapeListCtrl();
            Info = "băng hình";
        }
    }
}
