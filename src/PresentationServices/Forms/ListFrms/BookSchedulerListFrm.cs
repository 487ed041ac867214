using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách lịch book.
    /// </summary>
    public class BookSchedulerListFrm : ListObjectsFrm
    {
        public BookSchedulerListFrm()
        {
            _uICtrl = new UIBookSchedulerListCtrl();
            Info = "lịch book";
        }
    }
}
