using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một mức giá của bảng giá cho một hình thức quảng cáo, áp cho băng dài MinDur &lt; thời lượng &lt;= MaxDur.
    /// </summary>
    public class PriceDetailDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Hình thức quảng cáo</summary>
        public Guid AdTypeID { get; set; }
        /// <summary>Đơn giá</summary>
        public decimal Unit { get; set; }
        /// <summary>Cách tính (0 bằng giá trị, khác 0 giá trị × thời lượng / MaxDur)</summary>
        public short PriceType { get; set; }
        /// <summary>Từ (giây, không kể)</summary>
        public int MinDur { get; set; }
        /// <summary>Đến (giây)</summary>
        public int MaxDur { get; set; }
        /// <summary>Giá trị</summary>
        public decimal Amount { get; set; }
    }
}
