/*
 * Lists resources; only the UIResourceListCtrl controller and the Info caption are set, and the
 * rest is inherited from ListObjectsFrm.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách tài nguyên.
    /// </summary>
    public class ResourceListFrm : ListObjectsFrm
    {
        public ResourceListFrm()
        {
            _uICtrl = new UIResourceListCtrl();
            Info = "tài nguyên";
        }
    }
}
