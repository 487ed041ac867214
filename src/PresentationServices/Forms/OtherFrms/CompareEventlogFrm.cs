namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Đối chiếu eventlog: chọn kênh và ngày, rồi lịch phát sóng ngày đó được so với eventlog phát sóng
    /// (DailySchedulerOrderFrm mode 2).
    /// </summary>
    public class CompareEventlogFrm : EventLogFrm
    {
        public CompareEventlogFrm()
        {
            _mode = 2;
            Text = "Đối chiếu Eventlog";
        }
    }
}
