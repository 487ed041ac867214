namespace TVAMS.PresentationServices.BusinessContext
{
    /// <summary>
    /// Một CUT của lưới book (UIBookingCtrl giữ danh sách kiểu này).
    /// </summary>
    public class SubBlockBC
    {
    }
}
