using TVAMS.PresentationServices.Forms.BookingFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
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

        /// <summary>
        /// Opens the spot grid of the focused booking schedule (Edit and double-click).
        /// </summary>
        public override void Edit()
        {
            if (FocusedObject == null)
                return;
            new DetailBookingFrm().Display(FocusedObject.GetID());
            Reload();
        }

        /// <summary>
        /// Opens the box where a scanned booking schedule code opens its spot grid.
        /// </summary>
        public void ShowBarcodeFrm()
        {
            new BarcodeFrm().ShowDialog(this);
            Reload();
        }
    }
}
