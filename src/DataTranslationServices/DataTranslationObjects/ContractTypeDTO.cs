using System;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng loại hợp đồng (các cột theo thứ tự ContractTypeColumns).
    /// </summary>
    public class ContractTypeDTO : ObjectDTO
    {
        /// <summary>ID</summary>
        public Guid ID { get; set; }
        /// <summary>Mã</summary>
        public string Code { get; set; }
        /// <summary>Tên</summary>
        public string Name { get; set; }
        /// <summary>Điều khoản mặc định</summary>
        public Guid ContractSectionID { get; set; }
        /// <summary>Mô tả</summary>
        public string Description { get; set; }
    }
}
