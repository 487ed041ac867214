/*
 * Holds a promotion for screen binding and converts it to and from PromotionDTO. Five references,
 * to a block, customer, contract, contract section and program, are shown as "code - name" texts.
 * FromDTO copies the plain values, then looks each reference up by its ID and builds its text with
 * ToCode. ToDTO copies the plain values back, cuts each text to its code with GetCodeFrom and
 * looks the reference up by code to store its ID. The five lookups are independent, so one missing
 * reference does not stop the others from being filled.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Khuyến mãi trên màn hình; block, khách hàng, hợp đồng, điều khoản và chương trình hiện dạng "mã - tên".
    /// </summary>
    public class PromotionModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("Hiệu lực từ")]
        public DateTime ValidFrom { get; set; }
        [System.ComponentModel.Description("Hiệu lực đến")]
        public DateTime ValidTo { get; set; }
        [System.ComponentModel.Description("Block")]
        public string BlockCode { get; set; }
        [System.ComponentModel.Description("Khách hàng")]
        public string CustomerCode { get; set; }
        [System.ComponentModel.Description("Hợp đồng")]
        public string ContractCode { get; set; }
        [System.ComponentModel.Description("Điều khoản")]
        public string SectionCode { get; set; }
        [System.ComponentModel.Description("Chương trình")]
        public string ProgramCode { get; set; }
        [System.ComponentModel.Description("Nội dung")]
        public string Content { get; set; }
        [System.ComponentModel.Description("Kiểu")]
        public short Style { get; set; }
        [System.ComponentModel.Description("Loại quảng cáo")]
        public int AdStyle { get; set; }
        [System.ComponentModel.Description("Chiết khấu (%)")]
        public decimal Discount { get; set; }
        [System.ComponentModel.Description("Chiết khấu ưu tiên (%)")]
        public decimal PriorityDiscount { get; set; }
        [System.ComponentModel.Description("Giá trị")]
        public decimal Value { get; set; }

        /// <summary>
        /// Both validity dates default to today and all five reference texts start empty; Style,
        /// AdStyle, Discount, PriorityDiscount and Value keep their numeric default of 0.
        /// </summary>
        public PromotionModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            ValidFrom = DateTime.Today;
            ValidTo = DateTime.Today;
            BlockCode = "";
            CustomerCode = "";
            ContractCode = "";
            SectionCode = "";
            ProgramCode = "";
            Content = "";
        }

        /// <summary>
        /// Each reference text is set only when its lookup returns an object. A customer found with
        /// code KH01 and name North gives "KH01 - North", while a missing one leaves the empty
        /// constructor value.
        /// </summary>
        public static PromotionModel FromDTO(PromotionDTO dto)
        {
            PromotionModel model = new PromotionModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.ValidFrom = dto.ValidFrom;
            model.ValidTo = dto.ValidTo;
            model.Content = dto.Content;
            model.Style = dto.Style;
            model.AdStyle = dto.AdStyle;
            model.Discount = dto.Discount;
            model.PriorityDiscount = dto.PriorityDiscount;
            model.Value = dto.Value;
            BlockDTO block = Block.GetBlockByID(dto.BlockID);
            if (block != null)
                model.BlockCode = ToCode(block.Code, block.Name);
            CustomerDTO customer = Customer.GetCustomerByID(dto.CustomerID);
            if (customer != null)
                model.CustomerCode = ToCode(customer.Code, customer.Name);
            ContractDTO contract = Contract.GetContractByID(dto.ContractID);
            if (contract != null)
                model.ContractCode = ToCode(contract.Code, contract.Name);
            ContractSectionDTO section = ContractSection.GetContractSectionByID(dto.SectionID);
            if (section != null)
                model.SectionCode = ToCode(section.Code, section.Name);
            ProgramDTO program = Program.GetProgramByID(dto.ProgramID);
            if (program != null)
                model.ProgramCode = ToCode(program.Code, program.Name);
            return model;
        }

        /// <summary>
        /// Code goes through Util.StandardString; Content, Style, AdStyle and the three decimals
        /// are copied unchanged.
        /// </summary>
        public static PromotionDTO ToDTO(PromotionModel model)
        {
            PromotionDTO dto = new PromotionDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.ValidFrom = model.ValidFrom;
            dto.ValidTo = model.ValidTo;
            dto.Content = model.Content;
            dto.Style = model.Style;
            dto.AdStyle = model.AdStyle;
            dto.Discount = model.Discount;
            dto.PriorityDiscount = model.PriorityDiscount;
            dto.Value = model.Value;
            // GetCodeFrom returns the trimmed text before the first " - ", so "B01 - Prime time"
            // looks up code B01, and a null text becomes an empty code before the lookup.
            BlockDTO block = Block.GetBlockByCode(GetCodeFrom(model.BlockCode));
            if (block != null)
                dto.BlockID = block.ID;
            // As with the block, a customer code that matches nothing leaves CustomerID as the new
            // PromotionDTO holds it, and no error is raised.
            CustomerDTO customer = Customer.GetCustomerByCode(GetCodeFrom(model.CustomerCode));
            if (customer != null)
                dto.CustomerID = customer.ID;
            ContractDTO contract = Contract.GetContractByCode(GetCodeFrom(model.ContractCode));
            if (contract != null)
                dto.ContractID = contract.ID;
            // The section is found by its code alone, independent of the contract chosen above, so
            // SectionID and ContractID each take whatever their own code matches.
            ContractSectionDTO section = ContractSection.GetContractSectionByCode(GetCodeFrom(model.SectionCode));
            if (section != null)
                dto.SectionID = section.ID;
            ProgramDTO program = Program.GetProgramByCode(GetCodeFrom(model.ProgramCode));
            if (program != null)
                dto.ProgramID = program.ID;
            return dto;
        }

        #region IHasID Members

        /// <summary>
        /// ID comes straight from the property, so a SetID call after FromDTO changes the identity
        /// that ToDTO sends on.
        /// </summary>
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
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        #endregion
    }
}
