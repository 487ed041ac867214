/*
 * Lists channels: the ListObjectsFrm base does the work, driven by the UIChanelListCtrl set in the
 * constructor.
 */
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách kênh.
    /// </summary>
    public class ChanelListFrm2 : ListObjectsFrm
    {
        public ChanelListFrm2()
        {
            _uICtrl = new UIChanelListCtrl();
            Info = "kênh";
        }
    }
}
