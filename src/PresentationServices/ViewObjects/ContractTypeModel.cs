/*
 * Display model for a contract type, with the Description attributes as labels; FromDTO and ToDTO
 * translate it to and from ContractTypeDTO, swapping the stored contract section ID for combined
 * code-and-name text and back through ContractSection lookups.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class ContractTypeModel : ObjectModel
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
        /// mau hop dong
        /// </summary>
        [System.ComponentModel.Description("Điều khoản mặc định")]
        public string ContractSectionCode { get; set; }

        /// <summary>
        /// Mô tả
        /// </summary>
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// A new model gets a fresh Guid and empty strings rather than null, so an unsaved item
        /// already has a unique ID.
        /// </summary>
        public ContractTypeModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";

            ContractSectionCode = "";
            Description = "";
        }

        /// <summary>
        /// Looks up the section by dto.ContractSectionID; when none is found ContractSectionCode
        /// keeps the empty string from the constructor, otherwise it holds the ToCode text built
        /// from the section's code and name.
        /// </summary>
        public static ContractTypeModel FromDTO(ContractTypeDTO dto)
        {
            ContractTypeModel model = new ContractTypeModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            ContractSectionDTO cs = ContractSection.GetContractSectionByID(dto.ContractSectionID);
            if (cs != null)
            {
                model.ContractSectionCode = ToCode(cs.Code, cs.Name);
            }
            
            model.Description = dto.Description;
            return model;
        }

        /// <summary>
        /// Reverses FromDTO: GetCodeFrom pulls the code back out of ContractSectionCode and the
        /// section is found by that code; if none matches, ContractSectionID keeps the new DTO's
        /// default, and Code passes through StandardString before storing.
        /// </summary>
        public static ContractTypeDTO ToDTO(ContractTypeModel model)
        {
            ContractTypeDTO dto = new ContractTypeDTO();
            dto.ID = model.ID;
            dto.Code = TVAMS.UTIL.Util.StandardString(model.Code);
            dto.Name = model.Name;
            ContractSectionDTO cs = ContractSection.GetContractSectionByCode(ObjectModel.GetCodeFrom(model.ContractSectionCode));
            if (cs != null)
            {
                dto.ContractSectionID = cs.ID;
            }
            dto.Description = model.Description;
            return dto;
        }

        #region IHasID Members

        /// <summary>
        /// GetID/SetID and GetCode/SetCode let callers of the ObjectModel overrides read and assign
        /// identity without knowing this type.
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
