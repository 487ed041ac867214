using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Lịch phát sóng một ngày của một kênh (các cột theo thứ tự DailyScheduleColumns).
    /// </summary>
    public class DailyScheduleDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Kênh</summary>
        public Guid ChanelID { get; set; }
        /// <summary>Ngày phát sóng</summary>
        public DateTime Date { get; set; }
        /// <summary>Trạng thái (DailySchedule.LOCKED: đã chốt)</summary>
        public short Status { get; set; }
        /// <summary>Ghi chú</summary>
        public string Description { get; set; }
    }
}
