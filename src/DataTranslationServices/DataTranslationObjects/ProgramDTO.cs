using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một chương trình của block, phát các thứ được đánh dấu trong khoảng ngày StartTime–EndTime (các cột theo thứ
    /// tự ProgramColumns).
    /// </summary>
    public class ProgramDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Từ ngày</summary>
        public DateTime StartTime { get; set; }
        /// <summary>Đến ngày</summary>
        public DateTime EndTime { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Block</summary>
        public Guid BlockID { get; set; }
        /// <summary>Thứ hai</summary>
        public bool Mo { get; set; }
        /// <summary>Thứ ba</summary>
        public bool Tu { get; set; }
        /// <summary>Thứ tư</summary>
        public bool We { get; set; }
        /// <summary>Thứ năm</summary>
        public bool Th { get; set; }
        /// <summary>Thứ sáu</summary>
        public bool Fr { get; set; }
        /// <summary>Thứ bảy</summary>
        public bool Sa { get; set; }
        /// <summary>Chủ nhật</summary>
        public bool Su { get; set; }
    }
}
