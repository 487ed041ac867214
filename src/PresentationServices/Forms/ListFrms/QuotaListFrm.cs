using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách qui định book.
    /// </summary>
    public class QuotaListFrm : ListObjectsFrm
    {
        public QuotaListFrm()
        {
            _uICtrl = new UIQuotaListCtrl();
            Info = "qui định book";
        }
    }
}
