using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một slot: CUT phát vào một thứ trong tuần, trong một khoảng ngày (các cột theo thứ tự SlotColumns).
    /// </summary>
    public class SlotDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Block con (CUT)</summary>
        public Guid SubBlockID { get; set; }
        /// <summary>Bảng giá</summary>
        public Guid PriceID { get; set; }
        /// <summary>Giá ưu tiên</summary>
        public Guid PriorityPolicyID { get; set; }
        /// <summary>Thứ (0 chủ nhật … 6 thứ bảy, như DayOfWeek)</summary>
        public short WeekDay { get; set; }
        /// <summary>Áp dụng từ</summary>
        public DateTime StartDate { get; set; }
        /// <summary>Áp dụng đến</summary>
        public DateTime EndDate { get; set; }
        /// <summary>Ngày ban hành</summary>
        public DateTime IssueDate { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Chương trình (Guid.Empty: không có)</summary>
        public Guid ProgramID { get; set; }
    }
}
