/*
 * Holds a booking quota for display and editing, and converts it to and from QuotaDTO. FromDTO
 * copies the plain fields across, then looks up the stored customer and block IDs and shows each
 * as display text. ToDTO does the reverse: it normalises Code, takes the code back out of each
 * display text and looks it up again to restore the ID. A round trip keeps the customer and block
 * only while they can still be found by ID and by code. The overrides let generic ObjectModel code
 * read and set ID and Code.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Hạn ngạch (qui định book) trên màn hình; khách hàng và block hiện dạng "mã - tên".
    /// </summary>
    public class QuotaModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("Khách hàng")]
        public string CustomerCode { get; set; }
        [System.ComponentModel.Description("Block")]
        public string BlockCode { get; set; }
        [System.ComponentModel.Description("Ngày bắt đầu")]
        public DateTime StartTime { get; set; }
        [System.ComponentModel.Description("Ngày kết thúc")]
        public DateTime EndTime { get; set; }
        [System.ComponentModel.Description("% giờ vàng")]
        public int GoldenPercent { get; set; }
        [System.ComponentModel.Description("Số spot giờ vàng")]
        public int GoldenSpot { get; set; }
        [System.ComponentModel.Description("% ưu tiên")]
        public int PriorityPercent { get; set; }
        [System.ComponentModel.Description("Số spot ưu tiên")]
        public int PrioritySpot { get; set; }
        [System.ComponentModel.Description("% thời lượng CUT")]
        public int GoldenPercentBL { get; set; }
        [System.ComponentModel.Description("% ưu tiên CUT")]
        public int PriorityPercentBL { get; set; }
        [System.ComponentModel.Description("Chiết khấu (%)")]
        public decimal Discount { get; set; }
        [System.ComponentModel.Description("Trạng thái")]
        public short Status { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// A new quota gets a fresh GUID so a blank row has its own key, and both dates are set to
        /// today. The int and decimal fields stay 0, and FromDTO overwrites every value set here.
        /// </summary>
        public QuotaModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            CustomerCode = "";
            BlockCode = "";
            StartTime = DateTime.Today;
            EndTime = DateTime.Today;
            Description = "";
        }

        public static QuotaModel FromDTO(QuotaDTO dto)
        {
            QuotaModel model = new QuotaModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.StartTime = dto.StartTime;
            model.EndTime = dto.EndTime;
            model.GoldenPercent = dto.GoldenPercent;
            model.GoldenSpot = dto.GoldenSpot;
            model.PriorityPercent = dto.PriorityPercent;
            model.PrioritySpot = dto.PrioritySpot;
            model.GoldenPercentBL = dto.GoldenPercentBL;
            model.PriorityPercentBL = dto.PriorityPercentBL;
            model.Discount = dto.Discount;
            model.Status = dto.Status;
            model.Description = dto.Description;
            // A failed lookup leaves CustomerCode as the "" set by the constructor, so a missing
            // customer shows as a blank cell. Each conversion makes this lookup and the block
            // lookup once.
            CustomerDTO customer = Customer.GetCustomerByID(dto.CustomerID);
            if (customer != null)
                model.CustomerCode = ToCode(customer.Code, customer.Name);
            BlockDTO block = Block.GetBlockByID(dto.BlockID);
            if (block != null)
                model.BlockCode = ToCode(block.Code, block.Name);
            return model;
        }

        /// <summary>
        /// Only Code is normalised: Util.StandardString turns "  q1   2020 " into "Q1 2020", while
        /// Name and Description go across as typed.
        /// </summary>
        public static QuotaDTO ToDTO(QuotaModel model)
        {
            QuotaDTO dto = new QuotaDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.StartTime = model.StartTime;
            dto.EndTime = model.EndTime;
            dto.GoldenPercent = model.GoldenPercent;
            dto.GoldenSpot = model.GoldenSpot;
            dto.PriorityPercent = model.PriorityPercent;
            dto.PrioritySpot = model.PrioritySpot;
            dto.GoldenPercentBL = model.GoldenPercentBL;
            dto.PriorityPercentBL = model.PriorityPercentBL;
            dto.Discount = model.Discount;
            dto.Status = model.Status;
            dto.Description = model.Description;
            // When no customer matches the extracted code, CustomerID is never assigned and keeps
            // whatever a new QuotaDTO starts with; BlockID below behaves the same way.
            CustomerDTO customer = Customer.GetCustomerByCode(GetCodeFrom(model.CustomerCode));
            if (customer != null)
                dto.CustomerID = customer.ID;
            BlockDTO block = Block.GetBlockByCode(GetCodeFrom(model.BlockCode));
            if (block != null)
                dto.BlockID = block.ID;
            return dto;
        }

        #region IHasID Members

        /// <summary>
        /// Returns and replaces the ID property, so code working through ObjectModel sees the same
        /// key as the screen.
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
