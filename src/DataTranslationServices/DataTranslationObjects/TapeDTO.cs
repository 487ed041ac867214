using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng băng hình (các cột theo thứ tự TapeColumns).
    /// </summary>
    public class TapeDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Thời lượng (giây)</summary>
        public int Duration { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidTo { get; set; }
        /// <summary>Sản phẩm</summary>
        public Guid ProductID { get; set; }
        /// <summary>Loại quảng cáo</summary>
        public Guid AddTypeID { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Khách hàng</summary>
        public Guid CustomerID { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Mã khách hàng</summary>
        public string CustomerCode { get; set; }
        /// <summary>Mã sản phẩm</summary>
        public string ProductCode { get; set; }
        /// <summary>Mã loại quảng cáo</summary>
        public string AdTypeCode { get; set; }
        /// <summary>Người tạo</summary>
        public Guid UserID { get; set; }
        /// <summary>Tên người tạo</summary>
        public string UserCode { get; set; }
        /// <summary>Campaign</summary>
        public string Campaign { get; set; }
        /// <summary>Thời điểm sửa</summary>
        public DateTime ModifiedTime { get; set; }
    }
}
