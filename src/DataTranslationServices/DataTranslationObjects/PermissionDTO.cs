using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng phân quyền (các cột theo thứ tự PermissionColumns).
    /// </summary>
    public class PermissionDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Các quyền được cấp (cờ PermissionTypeEnum)</summary>
        public int PermissionType { get; set; }
        /// <summary>Tài nguyên</summary>
        public Guid ResourceID { get; set; }
        /// <summary>Nhóm (Guid.Empty: không)</summary>
        public Guid GroupID { get; set; }
        /// <summary>Người dùng (Guid.Empty: không)</summary>
        public Guid AppUserID { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidTo { get; set; }
    }
}
