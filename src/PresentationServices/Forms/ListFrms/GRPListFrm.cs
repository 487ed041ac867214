using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách GRP.
    /// </summary>
    public class GRPListFrm : ListObjectsFrm
    {
        public GRPListFrm()
        {
            _uICtrl = new UIGRPListCtrl();
            Info = "GRP";
        }
    }
}
