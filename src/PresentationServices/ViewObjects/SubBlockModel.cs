/*
 * View model for a sub-block belonging to a block, carrying the sub-block's slots and the distinct
 * dates those slots are issued on. FromDTO builds the model from a SubBlockDTO, then calls the
 * Price, PriorityPolicy and Slot lookups to fill the display codes and the slot list. ToDTO
 * reverses the field mapping: it parses the broadcast-time text back into times set on
 * DateTimeUtil.FixedDate and resolves prices and policies by code. Status is held as a labelled
 * string whose leading digit is the stored index. GetCode and SetCode throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class SubBlockModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID
        {
            get;
            set;
        }

        [Description("Tên khi in")]
        public string PrintedName
        {
            get;
            set;
        }

        [Description("Tên")]
        public string Name
        {
            get;
            set;
        }

        [Description("BlockID")]
        public Guid BlockID
        {
            get;
            set;
        }

        [Description("Thứ tự")]
        public short Order
        {
            get;
            set;
        }

        [Description("T/L tối đa")]
        public int MaxDuration
        {
            get;
            set;
        }

        [Description("Ngày bắt đầu")]
        public DateTime StartDate
        {
            get;
            set;
        }

        [Description("Ngày kết thúc")]
        public DateTime EndDate
        {
            get;
            set;
        }

        [Description("Trạng thái")]
        public string Status
        {
            get;
            set;
        }

        [Description("T/g phát sóng")]
        public string BroadcastTime
        {
            get;
            set;
        }

        [Description("Giá mặc định")]
        public string PriceCode
        {
            get;
            set;
        }

        [Description("Giá ưu tiên mặc định")]
        public string PriorityPolicyCode
        {
            get;
            set;
        }

        [Description("Mô tả")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Status labels. Each leading digit equals its index, and ToDTO converts back with char
        /// arithmetic.
        /// </summary>
        protected static string[] _status = new string[] {  "0-Không sử dụng",
                                                             "1-Sử dụng (không in lịch)", 
                                                             "2-Sử dụng (có in lịch)"};
        public static string[] GetStatusDictionary()
        {
            return _status;
        }

        /// <summary>
        /// FromDTO fills both lists. _issueDates keeps one entry for each distinct slot IssueDate,
        /// in the order the dates are first seen.
        /// </summary>
        protected IList<DateTime> _issueDates = new List<DateTime>();
        protected IList<SlotModel> _slots = new List<SlotModel>();
        /// <summary>
        /// Returns the model's own list, so changes a caller makes to it change the model.
        /// </summary>
        public IList<SlotModel> GetAllSlots()
        {
            return _slots;
        }

        /// <summary>
        /// Linear filter on exact DateTime equality, so a time-of-day part must match as well as
        /// the date. Returns a new list, which is empty when no slot matches.
        /// </summary>
        public IList<SlotModel> GetSlots(DateTime issueDate)
        {
            IList<SlotModel> slots = new List<SlotModel>();
            for (int i = 0; i < _slots.Count; i++)
            {
                if (_slots[i].IssueDate == issueDate)
                {
                    slots.Add(_slots[i]);
                }
            }
            return slots;
        }

        /// <summary>
        /// Same filter as GetSlots, but on DayInWeek; the result is a new list.
        /// </summary>
        public IList<SlotModel> GetSlotsOfDay(short day)
        {
            IList<SlotModel> slots = new List<SlotModel>();
            for (int i = 0; i < _slots.Count; i++)
            {
                if (_slots[i].DayInWeek == day)
                {
                    slots.Add(_slots[i]);
                }
            }
            return slots;
        }

        /// <summary>
        /// Returns the model's own list of distinct dates built by FromDTO, not a copy.
        /// </summary>
        public IList<DateTime> GetIssueDates()
        {
            return _issueDates;
        }
        public SubBlockModel()
        {
            this.ID = Guid.NewGuid();
            this.PrintedName = "";
            this.Name = "";
            this.BlockID = Guid.Empty;
            this.Order = 0;
            // Defaults: maximum duration 900, start and end dates today, and status index 2.
            // BroadcastTime starts empty, which ToDTO cannot parse until it is set.
            this.MaxDuration = 900;
            this.StartDate = DateTime.Today;
            this.EndDate = DateTime.Today;
            this.Status = _status[2];
            this.BroadcastTime = "";
            this.PriceCode = "";
            this.PriorityPolicyCode = "";
            this.Description = "";
            _slots.Clear();
            _issueDates.Clear();
        }

        public static SubBlockModel FromDTO(SubBlockDTO dto)
        {
            SubBlockModel model = new SubBlockModel();
            model.ID = dto.ID;
            model.PrintedName = dto.PrintedName;
            model.Name = dto.Name;
            model.BlockID = dto.BlockID;
            model.Order = dto.Order;
            model.MaxDuration = dto.MaxDuration;
            model.StartDate = dto.StartDate;
            model.EndDate = dto.EndDate;
            // Formats the broadcast window as "HH:mm - HH:mm". The 0,0 format pads each value to
            // two digits, so 7:05 to 19:30 gives "07:05 - 19:30". ToDTO depends on this fixed
            // layout.
            model.BroadcastTime = string.Format("{0:0,0}:{1:0,0} - {2:0,0}:{3:0,0}",
                                                dto.StartTime.Hour, dto.StartTime.Minute,
                                                dto.EndTime.Hour, dto.EndTime.Minute);
            // A stored status outside 0..2 throws.
            if ((dto.Status < 0) || (dto.Status >= _status.Length))
            {
                throw new Exception("Can't find correct value of SubBlock's status");
            }
            model.Status = _status[dto.Status];
            // Price and priority policy are optional: when no record is found, the code stays the
            // constructor's empty string. ToCode builds the display value from code and name, and
            // ToDTO gets the code back with GetCodeFrom.
            PriceDTO priceDTO = Price.GetPriceByID(dto.PriceID);
            if (priceDTO != null)
            {
                model.PriceCode = ToCode(priceDTO.Code, priceDTO.Name);
            }
            PriorityPolicyDTO priorityDTO = PriorityPolicy.GetPriorityPolicyByID(dto.PriorityPolicyID);
            if (priorityDTO != null)
            {
                model.PriorityPolicyCode = ToCode(priorityDTO.Code, priorityDTO.Name);
            }
            model.Description = dto.Description;
            
            // Loads this sub-block's slots and collects the distinct issue dates. The inner loop
            // searches _issueDates, and when j reaches Count no date matched, so the date is
            // appended; slots dated A, B, A give issue dates [A, B].
            IList<SlotDTO> slotDTOs = Slot.GetSlotsBySubBlockID(dto.ID);
            for (int i = 0; i < slotDTOs.Count; i++)
            {
                model._slots.Add(SlotModel.FromDTO(slotDTOs[i]));
                int j = 0;
                for (; j < model._issueDates.Count; j++)
                {
                    if (model._issueDates[j] == slotDTOs[i].IssueDate)
                    {
                        break;
                    }
                }
                if (j == model._issueDates.Count)
                {
                    model._issueDates.Add(slotDTOs[i].IssueDate);
                }
            }
            return model;
        }

        public static DateTime DStartDate;
        public static DateTime DEndDate;

        public static string DfPrice = "";
        public static string DfPriority = "";
        #region ObjectModel Member
        
        /// <summary>
        /// Of all the fields, only Name is passed through Util.StandardString. The slot lists are
        /// not carried into the DTO.
        /// </summary>
        public static SubBlockDTO ToDTO(SubBlockModel model)
        {
            SubBlockDTO subBlockDTO = new SubBlockDTO();
            subBlockDTO.ID = model.ID;
            subBlockDTO.PrintedName = model.PrintedName;
            subBlockDTO.Name = TVAMS.UTIL.Util.StandardString(model.Name);
            subBlockDTO.BlockID = model.BlockID;
            subBlockDTO.Order = model.Order;
            subBlockDTO.MaxDuration = model.MaxDuration;
            subBlockDTO.StartDate = model.StartDate;
            subBlockDTO.EndDate = model.EndDate;
            DateTime fixedTime = DateTimeUtil.FixedDate;
            
            // Hours and minutes are read from fixed character positions, so BroadcastTime must
            // keep the FromDTO layout. In "07:05 - 19:30", positions 0-1 hold the start hour, 3-4
            // the start minute, 8-9 the end hour and 11-12 the end minute. A shorter string,
            // including the empty default, throws.
            DateTime st = new DateTime(fixedTime.Year, fixedTime.Month, fixedTime.Day,
                int.Parse(model.BroadcastTime.Substring(0, 2)), int.Parse(model.BroadcastTime.Substring(3, 2)), 0);
            DateTime et = new DateTime(fixedTime.Year, fixedTime.Month, fixedTime.Day,
                int.Parse(model.BroadcastTime.Substring(8, 2)), int.Parse(model.BroadcastTime.Substring(11, 2)), 0);

            subBlockDTO.StartTime = st;
            subBlockDTO.EndTime = et;
            // The leading digit of the status label becomes the stored index, e.g. '2' - '0' = 2.
            subBlockDTO.Status = (short)(model.Status[0] - '0');
            // A code that matches no record leaves PriceID, or PriorityPolicyID below, as the new
            // DTO holds it, instead of failing.
            PriceDTO priceDTO = Price.GetPriceByCode(ObjectModel.GetCodeFrom(model.PriceCode));
            if (priceDTO != null)
            {
                subBlockDTO.PriceID = priceDTO.ID;
            }
            PriorityPolicyDTO priorityDTO = PriorityPolicy.GetPriorityPolicyByCode(ObjectModel.GetCodeFrom(model.PriorityPolicyCode));
            if (priorityDTO != null)
            {
                subBlockDTO.PriorityPolicyID = priorityDTO.ID;
            }
            subBlockDTO.Description = model.Description;
            return subBlockDTO;
        }

        public override Guid GetID()
        {
            return this.ID;
        }

        public override void SetID(Guid id)
        {
            this.ID = id;
        }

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
