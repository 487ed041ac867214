using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng nhóm người dùng (các cột theo thứ tự GroupColumns).
    /// </summary>
    public class GroupDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
