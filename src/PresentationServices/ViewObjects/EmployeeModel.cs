/*
 * Display model for an employee, with FromDTO and ToDTO copying ID, code, name, address, phone and
 * description field by field to and from EmployeeDTO, with no lookups.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class EmployeeModel : ObjectModel
    {
        /// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        /// <summary>
        /// Mã
        /// </summary>
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }

        /// <summary>
        /// Tên
        /// </summary>
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        [System.ComponentModel.Description("Address")]
        public string Address { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        [System.ComponentModel.Description("Phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [System.ComponentModel.Description("Description")]
        public string Description { get; set; }
             
        /// <summary>
        /// Starts with a fresh Guid and empty strings, so a new unsaved employee has a unique ID
        /// and no null text fields.
        /// </summary>
        public EmployeeModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            Address = "";
            Phone = "";
            Description = "";
        }

        /// <summary>
        /// Plain copy of every field; null strings in the DTO stay null here, replacing the
        /// constructor's empty defaults.
        /// </summary>
        public static EmployeeModel FromDTO(EmployeeDTO dto)
        {
            EmployeeModel model = new EmployeeModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.Address = dto.Address;
            model.Phone = dto.Phone;
            model.Description = dto.Description;
          
            return model;
        }

        /// <summary>
        /// Copies Code unchanged, unlike ContractTypeModel, ProductCategoryModel and ProgramModel,
        /// which pass it through StandardString first.
        /// </summary>
        public static EmployeeDTO ToDTO(EmployeeModel model)
        {
            EmployeeDTO dto = new EmployeeDTO();
            dto.ID = model.ID;
            dto.Code = model.Code;
            dto.Name = model.Name;
            dto.Address = model.Address;
            dto.Phone = model.Phone;
            dto.Description = model.Description;

            return dto;
        }

        #region IHasID Members

        /// <summary>
        /// Returns and assigns the ID property used as this model's identity through the
        /// ObjectModel overrides.
        /// </summary>
        public override Guid GetID()
        {
            return this.ID;
        }

        public override void SetID(Guid id)
        {
            this.ID = id;
        }

        #endregion

        #region IHasCode Members

        /// <summary>
        /// Exposes Code through the ObjectModel overrides; SetCode stores the string as given, with
        /// no normalization.
        /// </summary>
        public override string GetCode()
        {
            return this.Code;
        }

        public override void SetCode(string code)
        {
            this.Code = code;
        }

        #endregion
    }
}
