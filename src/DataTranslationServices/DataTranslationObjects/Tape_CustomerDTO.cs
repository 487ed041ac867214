using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng băng hình của khách hàng (các cột theo thứ tự Tape_CustomerColumns).
    /// </summary>
    public class Tape_CustomerDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Băng hình</summary>
        public Guid TapeID { get; set; }
        /// <summary>Khách hàng</summary>
        public Guid CustomerID { get; set; }
        /// <summary>Từ ngày</summary>
        public DateTime FromDate { get; set; }
        /// <summary>Đến ngày</summary>
        public DateTime ToDate { get; set; }
    }
}
