/*
 * Lists employees by pairing the ListObjectsFrm base with UIEmployeeListCtrl and the caption
 * stored in Info.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhân viên.
    /// </summary>
    public class EmployeeListFrm : ListObjectsFrm
    {
        public EmployeeListFrm()
        {
            _uICtrl = new UIEmployeeListCtrl();
            Info = "nhân viên";
        }
    }
}
