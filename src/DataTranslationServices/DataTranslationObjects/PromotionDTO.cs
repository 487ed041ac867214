using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng khuyến mãi (các cột theo thứ tự PromotionColumns).
    /// </summary>
    public class PromotionDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidTo { get; set; }
        /// <summary>Block</summary>
        public Guid BlockID { get; set; }
        /// <summary>Khách hàng</summary>
        public Guid CustomerID { get; set; }
        /// <summary>Nội dung</summary>
        public string Content { get; set; }
        /// <summary>Hình thức</summary>
        public short Style { get; set; }
        /// <summary>Chiết khấu (%)</summary>
        public decimal Discount { get; set; }
        /// <summary>Giá trị</summary>
        public decimal Value { get; set; }
        /// <summary>Chiết khấu ưu tiên (%)</summary>
        public decimal PriorityDiscount { get; set; }
        /// <summary>Kiểu quảng cáo</summary>
        public int AdStyle { get; set; }
        /// <summary>Hợp đồng</summary>
        public Guid ContractID { get; set; }
        /// <summary>Điều khoản</summary>
        public Guid SectionID { get; set; }
        /// <summary>Chương trình</summary>
        public Guid ProgramID { get; set; }
    }
}
