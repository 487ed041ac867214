using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng nhóm block (các cột theo thứ tự BlockGroupColumns).
    /// </summary>
    public class BlockGroupDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên khi in</summary>
        public string PrintedName { get; set; }
        /// <summary>Trạng thái (0 không sử dụng, 1 đang sử dụng)</summary>
        public short Status { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
