/*
 * Lists customer groups; the base list form fills its grid and runs search and commands on this
 * controller's rows.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách nhóm khách hàng.
    /// </summary>
    public class CustomerGroupListFrm : ListObjectsFrm
    {
        public CustomerGroupListFrm()
        {
            _uICtrl = new UICustomerGroupListCtrl();
            // Also captions the window; with no BusinessObject set, permissions and the detail
            // form follow CustomerGroup.
            Info = "nhóm khách hàng";
        }
    }
}
