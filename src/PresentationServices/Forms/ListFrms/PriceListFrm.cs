/*
 * Lists price tables; the constructor supplies UIPriceListCtrl and Info, and ListObjectsFrm
 * handles the rest.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách bảng giá.
    /// </summary>
    public class PriceListFrm : ListObjectsFrm
    {
        public PriceListFrm()
        {
            _uICtrl = new UIPriceListCtrl();
            Info = "bảng giá";
        }
    }
}
