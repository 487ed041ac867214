using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng lịch book (các cột theo thứ tự BookSchedulerColumns, rồi các mã hiển thị lấy từ bảng liên quan).
    /// </summary>
    public class BookSchedulerDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Số lịch book</summary>
        public decimal BookNumber { get; set; }
        /// <summary>Băng hình</summary>
        public Guid TapeID { get; set; }
        /// <summary>Kênh</summary>
        public Guid ChanelID { get; set; }
        /// <summary>Hợp đồng</summary>
        public Guid ContractID { get; set; }
        /// <summary>Điều khoản</summary>
        public Guid ContractSectionID { get; set; }
        /// <summary>JobCode</summary>
        public Guid JobCodeID { get; set; }
        /// <summary>Người thực hiện</summary>
        public Guid UserID { get; set; }
        /// <summary>Ngày đăng ký</summary>
        public DateTime RegisterDate { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidToDate { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Ghi chú</summary>
        public string Note { get; set; }
        /// <summary>Số spot</summary>
        public int SpotCount { get; set; }
        /// <summary>Điều chỉnh</summary>
        public bool Adjusted { get; set; }
        /// <summary>Đã in CNPS</summary>
        public bool PrintedCNPS { get; set; }
        /// <summary>Ngày tạo</summary>
        public DateTime CreateTime { get; set; }
        /// <summary>Cập nhật</summary>
        public DateTime ModifiedTime { get; set; }
        /// <summary>Người đăng ký</summary>
        public string UserRegister { get; set; }
        /// <summary>GPRP</summary>
        public decimal GPRP { get; set; }
        /// <summary>Mã băng</summary>
        public string TapeCode { get; set; }
        /// <summary>Mã kênh</summary>
        public string ChanelCode { get; set; }
        /// <summary>Số hợp đồng</summary>
        public string ContractCode { get; set; }
        /// <summary>Mã điều khoản</summary>
        public string ContractSectionCode { get; set; }
        /// <summary>Mã JobCode</summary>
        public string JobCodeCode { get; set; }
        /// <summary>Mã sản phẩm</summary>
        public string ProductCode { get; set; }
        /// <summary>Người thực hiện</summary>
        public string UserCode { get; set; }
        /// <summary>Mã khách hàng</summary>
        public string CustomerCode { get; set; }
        /// <summary>Thời lượng băng</summary>
        public int TapeDuration { get; set; }
    }
}
