using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng khách hàng (các cột theo thứ tự CustomerColumns).
    /// </summary>
    public class CustomerDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Tên in</summary>
        public string PrintedName { get; set; }
        /// <summary>Địa chỉ</summary>
        public string Address { get; set; }
        /// <summary>Loại</summary>
        public short Kind { get; set; }
        /// <summary>Trạng thái</summary>
        public short Status { get; set; }
        /// <summary>Điện thoại</summary>
        public string Phone { get; set; }
        /// <summary>Fax</summary>
        public string Fax { get; set; }
        /// <summary>Mã số thuế</summary>
        public string TaxCode { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
        /// <summary>Nhóm khách hàng</summary>
        public Guid CustomerGroupID { get; set; }
        /// <summary>Mã ERP</summary>
        public string ERPCode { get; set; }
    }
}
