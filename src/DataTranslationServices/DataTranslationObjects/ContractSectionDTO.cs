using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng điều khoản hợp đồng (các cột theo thứ tự ContractSectionColumns).
    /// </summary>
    public class ContractSectionDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Hợp đồng</summary>
        public Guid ContractID { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Chiết khấu (%)</summary>
        public double Discount { get; set; }
        /// <summary>Loại tiền</summary>
        public short Currency { get; set; }
        /// <summary>Giá trị</summary>
        public decimal Value { get; set; }
        /// <summary>Giá trị không tính</summary>
        public decimal ExcludeValue { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidTo { get; set; }
        /// <summary>Loại</summary>
        public short Type { get; set; }
        /// <summary>Chính sách book</summary>
        public short BookPolicy { get; set; }
        /// <summary>Chính sách doanh thu</summary>
        public short IncomePolicy { get; set; }
        /// <summary>Chính sách hóa đơn</summary>
        public short InvoicePolicy { get; set; }
        /// <summary>Chính sách ưu tiên</summary>
        public short PriorityPolicy { get; set; }
        /// <summary>Ngày xuất hóa đơn</summary>
        public short InvoiceDay { get; set; }
        /// <summary>Ngày thanh toán</summary>
        public short PaymentDay { get; set; }
        /// <summary>Số spot tối đa</summary>
        public int MaxBookSpot { get; set; }
        /// <summary>Giá trị book tối đa</summary>
        public decimal MaxBookValue { get; set; }
        /// <summary>Số lần ưu tiên tối đa</summary>
        public int MaxBookPriority { get; set; }
        /// <summary>Giá trị ưu tiên tối đa</summary>
        public decimal MaxPriorityValue { get; set; }
        /// <summary>% ưu tiên tối đa</summary>
        public decimal MaxPriorityPercent { get; set; }
        /// <summary>Giá trị giờ vàng tối đa</summary>
        public decimal MaxGoldenValue { get; set; }
        /// <summary>% giờ vàng tối đa</summary>
        public decimal MaxGoldenPercent { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Loại hợp đồng</summary>
        public Guid ContractTypeID { get; set; }
        /// <summary>Số spot ưu tiên tối đa</summary>
        public int MaxPrioritySpot { get; set; }
        /// <summary>Số spot giờ vàng tối đa</summary>
        public int MaxGoldenSpot { get; set; }
        /// <summary>Điều khoản GRP</summary>
        public bool CType { get; set; }
        /// <summary>Rating yêu cầu</summary>
        public decimal RequestRating { get; set; }
        /// <summary>CPRP</summary>
        public double CPRP { get; set; }
        /// <summary>GRP tối đa</summary>
        public decimal MaxGRP { get; set; }
        /// <summary>% GRP vượt cho phép</summary>
        public int MaxPercent { get; set; }
        /// <summary>Chiết khấu thưởng (%)</summary>
        public decimal BonusDiscount { get; set; }
        /// <summary>Chiết khấu ưu tiên (%)</summary>
        public decimal PriorityDiscount { get; set; }
    }
}
