using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng hợp đồng (các cột theo thứ tự ContractColumns).
    /// </summary>
    public class ContractDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Số hợp đồng</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Khách hàng</summary>
        public Guid CustomerID { get; set; }
        /// <summary>Nhân viên quản lý</summary>
        public Guid EmployeeID { get; set; }
        /// <summary>Block tài trợ</summary>
        public Guid BlockID { get; set; }
        /// <summary>Loại hợp đồng</summary>
        public Guid ContractTypeID { get; set; }
        /// <summary>Ngày ký</summary>
        public DateTime SignDate { get; set; }
        /// <summary>Hiệu lực từ</summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>Hiệu lực đến</summary>
        public DateTime ValidTo { get; set; }
        /// <summary>Đơn vị ký</summary>
        public short SignSource { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Nội dung</summary>
        public string Content { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Hợp đồng GRP</summary>
        public bool CType { get; set; }
    }
}
