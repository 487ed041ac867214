using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng nhân viên (các cột theo thứ tự EmployeeColumns).
    /// </summary>
    public class EmployeeDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Địa chỉ</summary>
        public string Address { get; set; }
        /// <summary>Điện thoại</summary>
        public string Phone { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
