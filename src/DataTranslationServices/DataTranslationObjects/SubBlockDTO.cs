using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng block con (CUT; các cột theo thứ tự SubBlockColumns).
    /// </summary>
    public class SubBlockDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Tên khi in</summary>
        public string PrintedName { get; set; }
        /// <summary>Tên (mã CUT)</summary>
        public string Name { get; set; }
        /// <summary>Block</summary>
        public Guid BlockID { get; set; }
        /// <summary>Thứ tự (0 trước, 1-9 giữa, từ 10 sau)</summary>
        public short Order { get; set; }
        /// <summary>Thời lượng tối đa (giây)</summary>
        public int MaxDuration { get; set; }
        /// <summary>Ngày bắt đầu</summary>
        public DateTime StartDate { get; set; }
        /// <summary>Ngày kết thúc</summary>
        public DateTime EndDate { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Giờ bắt đầu (trên DateTimeUtil.FixedDate)</summary>
        public DateTime StartTime { get; set; }
        /// <summary>Giờ kết thúc (trên DateTimeUtil.FixedDate)</summary>
        public DateTime EndTime { get; set; }
        /// <summary>Bảng giá mặc định</summary>
        public Guid PriceID { get; set; }
        /// <summary>Giá ưu tiên mặc định</summary>
        public Guid PriorityPolicyID { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
