using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng nhật ký thay đổi (các cột theo thứ tự AuditColumns).
    /// </summary>
    public class AuditDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Tài nguyên của loại đối tượng (Guid.Empty: không có)</summary>
        public Guid ResourceID { get; set; }
        /// <summary>Người thực hiện</summary>
        public string UserName { get; set; }
        /// <summary>Thời điểm</summary>
        public DateTime Date { get; set; }
        /// <summary>Thao tác (ObjectCommand)</summary>
        public short Command { get; set; }
        /// <summary>Loại đối tượng</summary>
        public string ObjectType { get; set; }
        /// <summary>ID đối tượng</summary>
        public Guid ObjectID { get; set; }
        /// <summary>Các thay đổi</summary>
        public string Changes { get; set; }
    }
}
