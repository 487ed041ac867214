using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng sản phẩm (các cột theo thứ tự ProductColumns).
    /// </summary>
    public class ProductDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Ngành hàng</summary>
        public Guid ProductCategoryID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Nhãn hiệu</summary>
        public string BrandName { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
    }
}
