/*
 * Moves a contract section between ContractSectionDTO and the screens, with its value, discounts,
 * policies and its booking, priority, golden and GRP limits. FromDTO and ToDTO copy the numeric
 * and date fields one to one and keep their types. The contract type is the only reference shown
 * as text. It is built with ToCode from the type found by ID, and turned back into an ID through
 * GetCodeFrom and a lookup by code. ContractID stays a raw Guid. Code is normalized with
 * Util.StandardString only on the way out and serves as the IHasCode key.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Điều khoản hợp đồng trên màn hình; loại hợp đồng hiện dạng "mã - tên".
    /// </summary>
    public class ContractSectionModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        /// <summary>
        /// ContractID links the section to its contract as a plain Guid that neither converter
        /// looks up; a new model holds Guid.Empty here until the caller sets it.
        /// </summary>
        [System.ComponentModel.Description("ContractID")]
        public Guid ContractID { get; set; }
        [System.ComponentModel.Description("Loại hợp đồng")]
        public string ContractTypeCode { get; set; }
        /// <summary>
        /// Status, Currency, Type and the four policy fields are short codes copied as numbers;
        /// this class gives them no names and no range checks.
        /// </summary>
        [System.ComponentModel.Description("Trạng thái")]
        public short Status { get; set; }
        [System.ComponentModel.Description("Hiệu lực từ")]
        public DateTime ValidFrom { get; set; }
        [System.ComponentModel.Description("Hiệu lực đến")]
        public DateTime ValidTo { get; set; }
        [System.ComponentModel.Description("Loại tiền")]
        public short Currency { get; set; }
        /// <summary>
        /// Value and ExcludeValue are decimals, copied without conversion or rounding.
        /// </summary>
        [System.ComponentModel.Description("Giá trị")]
        public decimal Value { get; set; }
        [System.ComponentModel.Description("Giá trị không tính")]
        public decimal ExcludeValue { get; set; }
        /// <summary>
        /// Discount is a double while PriorityDiscount and BonusDiscount are decimal; the
        /// converters keep each type, so no rounding happens here.
        /// </summary>
        [System.ComponentModel.Description("Chiết khấu (%)")]
        public double Discount { get; set; }
        [System.ComponentModel.Description("Chiết khấu ưu tiên (%)")]
        public decimal PriorityDiscount { get; set; }
        [System.ComponentModel.Description("Chiết khấu thưởng (%)")]
        public decimal BonusDiscount { get; set; }
        [System.ComponentModel.Description("Loại")]
        public short Type { get; set; }
        [System.ComponentModel.Description("Chính sách book")]
        public short BookPolicy { get; set; }
        [System.ComponentModel.Description("Chính sách doanh thu")]
        public short IncomePolicy { get; set; }
        [System.ComponentModel.Description("Chính sách hóa đơn")]
        public short InvoicePolicy { get; set; }
        [System.ComponentModel.Description("Chính sách ưu tiên")]
        public short PriorityPolicy { get; set; }
        /// <summary>
        /// InvoiceDay and PaymentDay are short numbers copied as is, with no check against a
        /// calendar range.
        /// </summary>
        [System.ComponentModel.Description("Ngày xuất hóa đơn")]
        public short InvoiceDay { get; set; }
        [System.ComponentModel.Description("Ngày thanh toán")]
        public short PaymentDay { get; set; }
        /// <summary>
        /// The limit fields from MaxBookSpot to MaxGoldenSpot are left unset by the constructor, so
        /// they start at zero in a new model.
        /// </summary>
        [System.ComponentModel.Description("Số spot tối đa")]
        public int MaxBookSpot { get; set; }
        [System.ComponentModel.Description("Giá trị book tối đa")]
        public decimal MaxBookValue { get; set; }
        [System.ComponentModel.Description("Số lần ưu tiên tối đa")]
        public int MaxBookPriority { get; set; }
        [System.ComponentModel.Description("Giá trị ưu tiên tối đa")]
        public decimal MaxPriorityValue { get; set; }
        [System.ComponentModel.Description("% ưu tiên tối đa")]
        public decimal MaxPriorityPercent { get; set; }
        [System.ComponentModel.Description("Số spot ưu tiên tối đa")]
        public int MaxPrioritySpot { get; set; }
        [System.ComponentModel.Description("Giá trị giờ vàng tối đa")]
        public decimal MaxGoldenValue { get; set; }
        [System.ComponentModel.Description("% giờ vàng tối đa")]
        public decimal MaxGoldenPercent { get; set; }
        [System.ComponentModel.Description("Số spot giờ vàng tối đa")]
        public int MaxGoldenSpot { get; set; }
        /// <summary>
        /// CType is the bool for the GRP terms; RequestRating, CPRP, MaxGRP and MaxPercent are
        /// copied alongside it whatever its value.
        /// </summary>
        [System.ComponentModel.Description("Điều khoản GRP")]
        public bool CType { get; set; }
        [System.ComponentModel.Description("Rating yêu cầu")]
        public decimal RequestRating { get; set; }
        [System.ComponentModel.Description("CPRP")]
        public double CPRP { get; set; }
        [System.ComponentModel.Description("GRP tối đa")]
        public decimal MaxGRP { get; set; }
        /// <summary>
        /// MaxPercent is an int, unlike the decimal percent limits above, so it holds whole
        /// percentages only.
        /// </summary>
        [System.ComponentModel.Description("% GRP vượt cho phép")]
        public int MaxPercent { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// ValidFrom and ValidTo both start at today, giving a new section a one-day validity
        /// range; all numeric fields keep their zero defaults.
        /// </summary>
        public ContractSectionModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            ContractTypeCode = "";
            ValidFrom = DateTime.Today;
            ValidTo = DateTime.Today;
            Description = "";
        }

        public static ContractSectionModel FromDTO(ContractSectionDTO dto)
        {
            ContractSectionModel model = new ContractSectionModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.ContractID = dto.ContractID;
            model.Status = dto.Status;
            model.ValidFrom = dto.ValidFrom;
            model.ValidTo = dto.ValidTo;
            model.Currency = dto.Currency;
            model.Value = dto.Value;
            model.ExcludeValue = dto.ExcludeValue;
            model.Discount = dto.Discount;
            model.PriorityDiscount = dto.PriorityDiscount;
            model.BonusDiscount = dto.BonusDiscount;
            model.Type = dto.Type;
            model.BookPolicy = dto.BookPolicy;
            model.IncomePolicy = dto.IncomePolicy;
            model.InvoicePolicy = dto.InvoicePolicy;
            model.PriorityPolicy = dto.PriorityPolicy;
            model.InvoiceDay = dto.InvoiceDay;
            model.PaymentDay = dto.PaymentDay;
            model.MaxBookSpot = dto.MaxBookSpot;
            model.MaxBookValue = dto.MaxBookValue;
            model.MaxBookPriority = dto.MaxBookPriority;
            model.MaxPriorityValue = dto.MaxPriorityValue;
            model.MaxPriorityPercent = dto.MaxPriorityPercent;
            model.MaxPrioritySpot = dto.MaxPrioritySpot;
            model.MaxGoldenValue = dto.MaxGoldenValue;
            model.MaxGoldenPercent = dto.MaxGoldenPercent;
            model.MaxGoldenSpot = dto.MaxGoldenSpot;
            model.CType = dto.CType;
            model.RequestRating = dto.RequestRating;
            model.CPRP = dto.CPRP;
            model.MaxGRP = dto.MaxGRP;
            model.MaxPercent = dto.MaxPercent;
            model.Description = dto.Description;
            // The contract type is resolved last, after every scalar is copied; when
            // GetContractTypeByID finds nothing, ContractTypeCode keeps the empty string from the
            // constructor.
            ContractTypeDTO contractType = ContractType.GetContractTypeByID(dto.ContractTypeID);
            if (contractType != null)
                model.ContractTypeCode = ToCode(contractType.Code, contractType.Name);
            return model;
        }

        /// <summary>
        /// ToDTO lists the fields in the same order as FromDTO. A field added to one converter must
        /// also be added to the other, or its value is lost on a round trip.
        /// </summary>
        public static ContractSectionDTO ToDTO(ContractSectionModel model)
        {
            ContractSectionDTO dto = new ContractSectionDTO();
            dto.ID = model.ID;
            // Code alone is normalized, and only on the way out; FromDTO copies it as stored, so a
            // save and reload can change Code but no other scalar.
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.ContractID = model.ContractID;
            dto.Status = model.Status;
            dto.ValidFrom = model.ValidFrom;
            dto.ValidTo = model.ValidTo;
            dto.Currency = model.Currency;
            dto.Value = model.Value;
            dto.ExcludeValue = model.ExcludeValue;
            dto.Discount = model.Discount;
            dto.PriorityDiscount = model.PriorityDiscount;
            dto.BonusDiscount = model.BonusDiscount;
            dto.Type = model.Type;
            dto.BookPolicy = model.BookPolicy;
            dto.IncomePolicy = model.IncomePolicy;
            dto.InvoicePolicy = model.InvoicePolicy;
            dto.PriorityPolicy = model.PriorityPolicy;
            dto.InvoiceDay = model.InvoiceDay;
            dto.PaymentDay = model.PaymentDay;
            dto.MaxBookSpot = model.MaxBookSpot;
            dto.MaxBookValue = model.MaxBookValue;
            dto.MaxBookPriority = model.MaxBookPriority;
            dto.MaxPriorityValue = model.MaxPriorityValue;
            dto.MaxPriorityPercent = model.MaxPriorityPercent;
            dto.MaxPrioritySpot = model.MaxPrioritySpot;
            dto.MaxGoldenValue = model.MaxGoldenValue;
            dto.MaxGoldenPercent = model.MaxGoldenPercent;
            dto.MaxGoldenSpot = model.MaxGoldenSpot;
            dto.CType = model.CType;
            dto.RequestRating = model.RequestRating;
            dto.CPRP = model.CPRP;
            dto.MaxGRP = model.MaxGRP;
            dto.MaxPercent = model.MaxPercent;
            dto.Description = model.Description;
            // The displayed type is reduced through GetCodeFrom before the lookup, so it must
            // match a code the ContractType rules know; with no match, dto.ContractTypeID is left
            // unassigned.
            ContractTypeDTO contractType = ContractType.GetContractTypeByCode(GetCodeFrom(model.ContractTypeCode));
            if (contractType != null)
                dto.ContractTypeID = contractType.ID;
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
            // Returns the raw Code, not the form Util.StandardString gives it in ToDTO.
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        #endregion
    }
}
