using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Giá ưu tiên của một vị trí trong chính sách (các cột theo thứ tự PriorityPolicyDetailColumns).
    /// </summary>
    public class PriorityPolicyDetailDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Chính sách</summary>
        public Guid PriorityPolicyID { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Vị trí</summary>
        public char SpotPos { get; set; }
        /// <summary>Mức giá chỉ định</summary>
        public int Unit { get; set; }
        /// <summary>Cách tính (0 % mức giá chỉ định, 1 % mức giá của spot, 2 % giá trị của spot, 3 số tiền cố định)</summary>
        public short PolicyType { get; set; }
        /// <summary>Phần trăm thêm (phân số: 0.15 là 15%)</summary>
        public decimal AddedPercent { get; set; }
        /// <summary>Số tiền thêm</summary>
        public decimal AddedValue { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
