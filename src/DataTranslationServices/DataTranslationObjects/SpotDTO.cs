using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng spot (các cột theo thứ tự SpotColumns).
    /// </summary>
    public class SpotDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Lịch book</summary>
        public Guid BookScheudlerID { get; set; }
        /// <summary>Slot</summary>
        public Guid SlotID { get; set; }
        /// <summary>Ngày phát</summary>
        public DateTime BookDate { get; set; }
        /// <summary>Vị trí</summary>
        public char Position { get; set; }
        /// <summary>Thứ tự</summary>
        public short Ord { get; set; }
        /// <summary>Ghi chú</summary>
        public string Note { get; set; }
        /// <summary>Giá</summary>
        public decimal Amount { get; set; }
        /// <summary>Giá ưu tiên</summary>
        public decimal PriorityAmount { get; set; }
        /// <summary>Đã phát</summary>
        public bool IsBroadcast { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Giờ dự kiến</summary>
        public DateTime ScheduleTime { get; set; }
        /// <summary>Giờ phát</summary>
        public DateTime BroadcastTime { get; set; }
        /// <summary>Chính sách</summary>
        public short Policty { get; set; }
        /// <summary>Ưu tiên</summary>
        public short Priority { get; set; }
        /// <summary>Chờ</summary>
        public bool Pending { get; set; }
        /// <summary>GPRP</summary>
        public decimal GPRP { get; set; }
    }
}
