using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng đợt thanh toán (các cột theo thứ tự PaymentTermColumns).
    /// </summary>
    public class PaymentTermDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Điều khoản</summary>
        public Guid SectionID { get; set; }
        /// <summary>Ngày thanh toán</summary>
        public DateTime PaymentDate { get; set; }
        /// <summary>Số tiền</summary>
        public decimal Amount { get; set; }
        /// <summary>Loại tiền</summary>
        public int Currency { get; set; }
    }
}
