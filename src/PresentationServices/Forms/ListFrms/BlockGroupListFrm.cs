/*
 * Lists block groups by giving the ListObjectsFrm base a UIBlockGroupListCtrl controller and its
 * own Info caption.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhóm block.
    /// </summary>
    public class BlockGroupListFrm : ListObjectsFrm
    {
        public BlockGroupListFrm()
        {
            _uICtrl = new UIBlockGroupListCtrl();
            Info = "nhóm block";
        }
    }
}
