using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách lịch book quảng bá; Edit and the barcode box open the spot grid as in the
    /// booking schedule list.
    /// </summary>
    public class BookSchedulerQuangBaListFrm : BookSchedulerListFrm
    {
        public BookSchedulerQuangBaListFrm()
        {
            _uICtrl = new UIBookSchedulerQuangBaListCtrl();
            Info = "lịch book quảng bá";
        }

        public override void LoadDetailFrm()
        {
            if (DetailFrm == null)
                DetailFrm = new BookSchedulerFrm { BusinessObject = BusinessObject, Info = Info };
        }
    }
}
