using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng buổi phát sóng (các cột theo thứ tự DaySessionColumns).
    /// </summary>
    public class DaySessionDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Giờ bắt đầu</summary>
        public DateTime StartTime { get; set; }
        /// <summary>Giờ kết thúc</summary>
        public DateTime EndTime { get; set; }
        /// <summary>Chiết khấu (%)</summary>
        public decimal Discount { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
