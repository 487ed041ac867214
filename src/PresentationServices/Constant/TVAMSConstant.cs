namespace TVAMS.PresentationServices.Constant
{
    /// <summary>
    /// Hằng số dùng chung của tầng giao diện.
    /// </summary>
    public class TVAMSConstant
    {
        /// <summary>
        /// Trạng thái lịch đặt (chỉ số trong BookSchedulerModel.GetStatusDictionary()).
        /// </summary>
        public enum BookSchedulerStatus
        {
            Waitting = 0,
            Processed = 1,
            CheckedWithErrors = 2,
            Checked = 3,
            Changed = 4
        }
    }
}
