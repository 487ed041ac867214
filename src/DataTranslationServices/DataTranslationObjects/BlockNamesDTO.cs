using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một tên của block trong một thời gian hiệu lực (các cột theo thứ tự BlockNamesColumns).
    /// </summary>
    public class BlockNamesDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Block</summary>
        public Guid BlockID { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime StartDate { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime EndDate { get; set; }
        /// <summary>Giờ bắt đầu</summary>
        public DateTime StartTime { get; set; }
        /// <summary>Giờ kết thúc</summary>
        public DateTime EndTime { get; set; }
    }
}
