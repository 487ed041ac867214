/*
 * Lists customers via UICustomerListCtrl; QuotaFrm and TapeFrm open it as the browser for their
 * customer pickers.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách khách hàng.
    /// </summary>
    public class CustomerListFrm : ListObjectsFrm
    {
        public CustomerListFrm()
        {
            _uICtrl = new UICustomerListCtrl();
            Info = "khách hàng";
        }
    }
}
