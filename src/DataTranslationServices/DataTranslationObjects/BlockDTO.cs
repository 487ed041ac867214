using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng block (các cột theo thứ tự BlockColumns).
    /// </summary>
    public class BlockDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Tên khi in</summary>
        public string PrintedName { get; set; }
        /// <summary>Buổi</summary>
        public Guid DaySessionID { get; set; }
        /// <summary>Nhóm block</summary>
        public Guid BlockGroupID { get; set; }
        /// <summary>Bảng giá mặc định (Guid.Empty: không có)</summary>
        public Guid PriceID { get; set; }
        /// <summary>Giá ưu tiên mặc định (Guid.Empty: không có)</summary>
        public Guid PriorityPolicyID { get; set; }
        /// <summary>Thời lượng tối đa (giây)</summary>
        public int MaxBookDuration { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidTo { get; set; }
        /// <summary>Trạng thái (0 không sử dụng, 1 không in lịch, 2 có in lịch)</summary>
        public short Status { get; set; }
        /// <summary>Chiết khấu (%)</summary>
        public short Discount { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Block vàng</summary>
        public bool IsGolden { get; set; }
        /// <summary>Giờ bắt đầu</summary>
        public DateTime StartTime { get; set; }
        /// <summary>Giờ kết thúc</summary>
        public DateTime EndTime { get; set; }
    }
}
