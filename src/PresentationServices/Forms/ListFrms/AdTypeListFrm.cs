using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách loại quảng cáo.
    /// </summary>
    public class AdTypeListFrm : ListObjectsFrm
    {
        public AdTypeListFrm()
        {
            _uICtrl = new UIAdTypeListCtrl();
            Info = "loại quảng cáo";
        }
    }
}
