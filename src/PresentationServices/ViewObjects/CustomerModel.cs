/*
 * Carries a customer between CustomerDTO and the screens. FromDTO copies the contact, tax, ERP and
 * status fields one to one. It shows the customer group as a ToCode string built from the group
 * found by ID. ToDTO reverses this: it normalizes Code with Util.StandardString and turns the
 * group text back into an ID through GetCodeFrom and a lookup by code. Code is the IHasCode key.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Khách hàng trên màn hình; nhóm khách hàng hiện dạng "mã - tên".
    /// </summary>
    public class CustomerModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        /// <summary>
        /// PrintedName is kept apart from Name and copied on its own, so the two can differ;
        /// neither converter fills one from the other.
        /// </summary>
        [System.ComponentModel.Description("Tên khi in")]
        public string PrintedName { get; set; }
        [System.ComponentModel.Description("Địa chỉ")]
        public string Address { get; set; }
        /// <summary>
        /// Kind and Status are short codes copied as numbers, with no mapping or range check here.
        /// </summary>
        [System.ComponentModel.Description("Loại")]
        public short Kind { get; set; }
        [System.ComponentModel.Description("Trạng thái")]
        public short Status { get; set; }
        [System.ComponentModel.Description("Điện thoại")]
        public string Phone { get; set; }
        [System.ComponentModel.Description("Fax")]
        public string Fax { get; set; }
        [System.ComponentModel.Description("Mã số thuế")]
        public string TaxCode { get; set; }
        [System.ComponentModel.Description("Nhóm khách hàng")]
        public string CustomerGroupCode { get; set; }
        /// <summary>
        /// ERPCode is copied as is in both directions; only Code is normalized.
        /// </summary>
        [System.ComponentModel.Description("Mã ERP")]
        public string ERPCode { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// Every string starts empty and Kind and Status start at 0, so a new customer has no group
        /// until CustomerGroupCode holds a value that resolves.
        /// </summary>
        public CustomerModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            PrintedName = "";
            Address = "";
            Phone = "";
            Fax = "";
            TaxCode = "";
            CustomerGroupCode = "";
            ERPCode = "";
            Description = "";
        }

        public static CustomerModel FromDTO(CustomerDTO dto)
        {
            CustomerModel model = new CustomerModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.PrintedName = dto.PrintedName;
            model.Address = dto.Address;
            model.Kind = dto.Kind;
            model.Status = dto.Status;
            model.Phone = dto.Phone;
            model.Fax = dto.Fax;
            model.TaxCode = dto.TaxCode;
            model.ERPCode = dto.ERPCode;
            model.Description = dto.Description;
            // When GetCustomerGroupByID returns null, CustomerGroupCode keeps its empty default
            // and FromDTO still succeeds.
            CustomerGroupDTO customerGroup = CustomerGroup.GetCustomerGroupByID(dto.CustomerGroupID);
            if (customerGroup != null)
                model.CustomerGroupCode = ToCode(customerGroup.Code, customerGroup.Name);
            return model;
        }

        public static CustomerDTO ToDTO(CustomerModel model)
        {
            CustomerDTO dto = new CustomerDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.PrintedName = model.PrintedName;
            dto.Address = model.Address;
            dto.Kind = model.Kind;
            dto.Status = model.Status;
            dto.Phone = model.Phone;
            dto.Fax = model.Fax;
            dto.TaxCode = model.TaxCode;
            dto.ERPCode = model.ERPCode;
            dto.Description = model.Description;
            // An unmatched CustomerGroupCode finds no group, and dto.CustomerGroupID is then left
            // unassigned instead of raising an error.
            CustomerGroupDTO customerGroup = CustomerGroup.GetCustomerGroupByCode(GetCodeFrom(model.CustomerGroupCode));
            if (customerGroup != null)
                dto.CustomerGroupID = customerGroup.ID;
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
            // Returns the raw Code, which may differ from the normalized form that ToDTO writes.
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        #endregion
    }
}
