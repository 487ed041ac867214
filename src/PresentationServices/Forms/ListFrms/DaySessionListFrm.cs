/*
 * Lists day sessions; the constructor only wires UIDaySessionListCtrl and sets Info, leaving
 * everything else to ListObjectsFrm.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách buổi.
    /// </summary>
    public class DaySessionListFrm : ListObjectsFrm
    {
        public DaySessionListFrm()
        {
            _uICtrl = new UIDaySessionListCtrl();
            Info = "buổi";
        }
    }
}
