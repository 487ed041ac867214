using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// GRP đặt mua của một băng hình theo một điều khoản hợp đồng trong một tháng (các cột theo thứ tự GRPColumns).
    /// </summary>
    public class GRPDTO : ObjectDTO
    {
        /// <summary>
        /// Một GRP mới có sẵn ID riêng (GRP.Save ghi ID này, không tự tạo).
        /// </summary>
        public GRPDTO()
        {
            ID = Guid.NewGuid();
        }

        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Băng hình</summary>
        public Guid TapeID { get; set; }
        /// <summary>Điều khoản hợp đồng</summary>
        public Guid ContractSectionID { get; set; }
        /// <summary>GRP yêu cầu</summary>
        public decimal RequestGRP { get; set; }
        /// <summary>GRP đạt được</summary>
        public decimal GPRP { get; set; }
        /// <summary>GRP tối đa</summary>
        public decimal MaxGRP { get; set; }
        /// <summary>Tỉ lệ GRP tối đa</summary>
        public decimal MaxGRPPercent { get; set; }
        /// <summary>Đơn giá một điểm GRP</summary>
        public decimal CPRP { get; set; }
        /// <summary>Ghi chú</summary>
        public string Note { get; set; }
        /// <summary>Tháng đặt (ngày đầu tháng)</summary>
        public DateTime BookMonth { get; set; }
        /// <summary>GRP thanh toán</summary>
        public decimal PurchaseGRP { get; set; }
    }
}
