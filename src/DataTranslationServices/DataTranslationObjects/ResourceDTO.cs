using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng tài nguyên được phân quyền (các cột theo thứ tự ResourceColumns).
    /// </summary>
    public class ResourceDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã (khóa quyền)</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Các quyền có trên tài nguyên (cờ PermissionTypeEnum)</summary>
        public int Type { get; set; }
    }
}
