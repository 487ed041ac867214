/*
 * Lists programmes via UIProgramListCtrl; PromotionFrm opens it from the picker whose choice the
 * add-programme button appends.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách chương trình.
    /// </summary>
    public class ProgramListFrm : ListObjectsFrm
    {
        public ProgramListFrm()
        {
            _uICtrl = new UIProgramListCtrl();
            Info = "chương trình";
        }
    }
}
