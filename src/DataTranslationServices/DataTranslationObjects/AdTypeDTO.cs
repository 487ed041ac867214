using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một hình thức quảng cáo (các cột theo thứ tự AdTypeColumns).
    /// </summary>
    public class AdTypeDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Kiểu (TVAMS.BusinessObject.AdType, 0 quảng cáo thường, AdType.GAT)</summary>
        public int Style { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
