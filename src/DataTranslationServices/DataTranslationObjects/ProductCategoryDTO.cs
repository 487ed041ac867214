using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng ngành hàng (các cột theo thứ tự ProductCategoryColumns).
    /// </summary>
    public class ProductCategoryDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Mô tả</summary>
        public string Desciption { get; set; }
    }
}
