using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách lịch book quảng bá.
    /// </summary>
    public class BookSchedulerQuangBaListFrm : ListObjectsFrm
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
