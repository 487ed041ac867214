/*
 * Converts a customer group between CustomerGroupDTO and the screens, copying ID, Code, Name,
 * Status and Description one to one. Code is normalized with Util.StandardString on the way out
 * and is the IHasCode key. CustomerModel refers to groups by this code through the CustomerGroup
 * rules.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Nhóm khách hàng trên màn hình.
    /// </summary>
    public class CustomerGroupModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("Trạng thái")]
        public short Status { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// Status is not set and starts at 0; the strings start empty so a new group binds without
        /// nulls.
        /// </summary>
        public CustomerGroupModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            Description = "";
        }

        public static CustomerGroupModel FromDTO(CustomerGroupDTO dto)
        {
            CustomerGroupModel model = new CustomerGroupModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.Status = dto.Status;
            model.Description = dto.Description;
            return model;
        }

        public static CustomerGroupDTO ToDTO(CustomerGroupModel model)
        {
            CustomerGroupDTO dto = new CustomerGroupDTO();
            dto.ID = model.ID;
            // Only this field is normalized, so the Code shown after a reload may differ from what
            // was typed.
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.Status = model.Status;
            dto.Description = model.Description;
            return dto;
        }

        #region IHasID Members

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        #endregion

        #region IHasCode Members

        public override string GetCode()
        {
            // Returns Code as held, not its normalized form.
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        #endregion
    }
}
