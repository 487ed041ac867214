using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng hạn ngạch (các cột theo thứ tự QuotaColumns).
    /// </summary>
    public class QuotaDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Khách hàng</summary>
        public Guid CustomerID { get; set; }
        /// <summary>Block</summary>
        public Guid BlockID { get; set; }
        /// <summary>Từ ngày</summary>
        public DateTime StartTime { get; set; }
        /// <summary>Đến ngày</summary>
        public DateTime EndTime { get; set; }
        /// <summary>% giờ vàng</summary>
        public int GoldenPercent { get; set; }
        /// <summary>Số spot giờ vàng</summary>
        public int GoldenSpot { get; set; }
        /// <summary>% ưu tiên</summary>
        public int PriorityPercent { get; set; }
        /// <summary>Số spot ưu tiên</summary>
        public int PrioritySpot { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Chiết khấu (%)</summary>
        public decimal Discount { get; set; }
        /// <summary>% thời lượng CUT</summary>
        public int GoldenPercentBL { get; set; }
        /// <summary>% ưu tiên CUT</summary>
        public int PriorityPercentBL { get; set; }
    }
}
