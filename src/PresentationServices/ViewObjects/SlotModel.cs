/*
 * Converts a weekly price slot between SlotDTO and its screen form. FromDTO copies the dates and
 * the sub-block ID unchanged, then looks up the price, priority policy and program by ID and shows
 * each as display text. ToDTO takes the codes back out of that text and looks each one up again to
 * restore the IDs. Each conversion therefore makes three lookups. A reference whose target cannot
 * be found comes out blank on screen and unassigned in the DTO. Slots are identified by ID only;
 * their code accessors throw.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Slot giá của một block con theo thứ trong tuần; giá, giá ưu tiên và chương trình hiện dạng "mã - tên".
    /// </summary>
    public class SlotModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        /// <summary>
        /// Kept as a raw GUID rather than display text, so it round-trips unchanged without any
        /// lookup.
        /// </summary>
        [System.ComponentModel.Description("SubBlockID")]
        public Guid SubBlockID { get; set; }
        /// <summary>
        /// Maps to SlotDTO.WeekDay under a different name; the value is copied unchanged, with no
        /// range check.
        /// </summary>
        [System.ComponentModel.Description("Thứ")]
        public short DayInWeek { get; set; }
        [System.ComponentModel.Description("Ngày bắt đầu")]
        public DateTime StartDate { get; set; }
        [System.ComponentModel.Description("Ngày kết thúc")]
        public DateTime EndDate { get; set; }
        [System.ComponentModel.Description("Ngày áp dụng")]
        public DateTime IssueDate { get; set; }
        [System.ComponentModel.Description("Giá")]
        public string PriceCode { get; set; }
        [System.ComponentModel.Description("Giá ưu tiên")]
        public string PriorityPolicyCode { get; set; }
        [System.ComponentModel.Description("Chương trình")]
        public string ProgramCode { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// All three dates default to today, so a new slot starts covering a single day. SubBlockID
        /// and DayInWeek keep their zero values.
        /// </summary>
        public SlotModel()
        {
            ID = Guid.NewGuid();
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;
            IssueDate = DateTime.Today;
            PriceCode = "";
            PriorityPolicyCode = "";
            ProgramCode = "";
            Description = "";
        }

        public static SlotModel FromDTO(SlotDTO dto)
        {
            SlotModel model = new SlotModel();
            model.ID = dto.ID;
            model.SubBlockID = dto.SubBlockID;
            model.DayInWeek = dto.WeekDay;
            model.StartDate = dto.StartDate;
            model.EndDate = dto.EndDate;
            model.IssueDate = dto.IssueDate;
            model.Description = dto.Description;
            // The three lookups are independent: a missing price leaves PriceCode as "" while the
            // policy and program may still be filled.
            PriceDTO price = Price.GetPriceByID(dto.PriceID);
            if (price != null)
                model.PriceCode = ToCode(price.Code, price.Name);
            PriorityPolicyDTO priorityPolicy = PriorityPolicy.GetPriorityPolicyByID(dto.PriorityPolicyID);
            if (priorityPolicy != null)
                model.PriorityPolicyCode = ToCode(priorityPolicy.Code, priorityPolicy.Name);
            ProgramDTO program = Program.GetProgramByID(dto.ProgramID);
            if (program != null)
                model.ProgramCode = ToCode(program.Code, program.Name);
            return model;
        }

        /// <summary>
        /// Unlike the other models, nothing here goes through Util.StandardString, because a slot
        /// has no Code.
        /// </summary>
        public static SlotDTO ToDTO(SlotModel model)
        {
            SlotDTO dto = new SlotDTO();
            dto.ID = model.ID;
            dto.SubBlockID = model.SubBlockID;
            dto.WeekDay = model.DayInWeek;
            dto.StartDate = model.StartDate;
            dto.EndDate = model.EndDate;
            dto.IssueDate = model.IssueDate;
            dto.Description = model.Description;
            PriceDTO price = Price.GetPriceByCode(GetCodeFrom(model.PriceCode));
            if (price != null)
                dto.PriceID = price.ID;
            PriorityPolicyDTO priorityPolicy = PriorityPolicy.GetPriorityPolicyByCode(GetCodeFrom(model.PriorityPolicyCode));
            if (priorityPolicy != null)
                dto.PriorityPolicyID = priorityPolicy.ID;
            ProgramDTO program = Program.GetProgramByCode(GetCodeFrom(model.ProgramCode));
            if (program != null)
                dto.ProgramID = program.ID;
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

        /// <summary>
        /// A slot has no code of its own, so any caller that reaches it through GetCode or SetCode
        /// gets NotSupportedException; slots have to be handled by ID.
        /// </summary>
        public override string GetCode()
        {
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
