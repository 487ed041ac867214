using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng người dùng (các cột theo thứ tự AppUserColumns).
    /// </summary>
    public class AppUserDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Tên đăng nhập</summary>
        public string UserName { get; set; }
        /// <summary>Mật khẩu đã mã hóa (SHA-256, hệ 16 chữ hoa)</summary>
        public string Password { get; set; }
        /// <summary>Nhân viên</summary>
        public Guid EmployeeID { get; set; }
    }
}
