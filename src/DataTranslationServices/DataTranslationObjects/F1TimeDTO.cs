using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Thời gian của máy chủ cơ sở dữ liệu (các cột theo thứ tự F1TimeColumns).
    /// </summary>
    public class F1TimeDTO : ObjectDTO
    {
        /// <summary>Ngày</summary>
        public DateTime Date { get; set; }
        /// <summary>Ngày giờ</summary>
        public DateTime Now { get; set; }
    }
}
