/*
 * Holds one block as an editable view object and converts it to and from BlockDTO. FromDTO turns
 * the day session, block group, price and priority policy IDs into display strings built by
 * ObjectModel.ToCode. ToDTO reverses this by extracting each code with ObjectModel.GetCodeFrom and
 * looking the record up by code. Status is kept as one entry of the static _status table, whose
 * first character is the numeric status stored in the DTO. Sub-blocks and names are not carried in
 * the DTO; GetSubBlocks and GetBlockNames load them by this block's ID on demand.
 */
using System;
using System.Collections.Generic;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using System.ComponentModel;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class BlockModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Mã")]
        public string Code { get; set; }

        [Description("Tên")]
        public string Name { get; set; }

        [Description("Tên khi in")]
        public string PrintedName { get; set; }

        [Description("T/g bắt đầu")]
        public DateTime StartTime { get; set; }

        [Description("T/g kết thúc")]
        public DateTime EndTime { get; set; }

        [Description("Buổi")]
        public string DaySessionCode { get; set; }

        [Description("Nhóm block")]
        public string BlockGroupCode { get; set; }

        [Description("Giá ưu tiên")]
        public string PriorityPolicyCode { get; set; }

        [Description("Giá mặc định")]
        public string PriceCode { get; set; }

        [Description("T/L tối đa")]
        public int MaxBookDuration { get; set; }

        [Description("Hiệu lực từ")]
        public DateTime ValidFrom { get; set; }

        [Description("Hiệu lực đến")]
        public DateTime ValidTo { get; set; }

        [Description("Trạng thái")]
        public string Status { get; set; }

        [Description("Discount")]
        public Int16 Discount { get; set; }

        [Description("Mô tả")]
        public String Description { get; set; }

        [Description("Block vàng")]
        public bool IsGolden { get; set; } // 2010-12-24, this is used to identify whether block is golden or not
	
        /// <summary>
        /// Filled by GetSubBlocks, which refills this same instance on every call.
        /// </summary>
        protected IList<SubBlockModel> _subBlocks = new List<SubBlockModel>();
        private IList<BlockNamesModel> _names = new List<BlockNamesModel>();
        
        /// <summary>
        /// Loads sub-blocks from the store by this block's ID on every call and puts them in place of
        /// the instance list's contents, which it returns.
        /// </summary>
        public IList<SubBlockModel> GetSubBlocks()
        {
            IList<SubBlockDTO> _subBlockDTOs = SubBlock.GetSubBlockByBlockID(ID);
            _subBlocks.Clear();
            for (int i = 0; i < _subBlockDTOs.Count; i++)
            {
                _subBlocks.Add(SubBlockModel.FromDTO(_subBlockDTOs[i]));
            }
            return _subBlocks;
        }

        /// <summary>
        /// Works like GetSubBlocks for block names. Each call reloads from the store and refills
        /// the same list, so a list returned by an earlier call changes too.
        /// </summary>
        internal IList<BlockNamesModel> GetBlockNames()
        {
            IList<BlockNamesDTO> _blockNamesDTOs = BlockNames.GetBlockNamesByBlockID(ID);
            _names.Clear();
            for (int i = 0; i < _blockNamesDTOs.Count; i++)
            {
                _names.Add(BlockNamesModel.FromDTO(_blockNamesDTOs[i]));
            }
            return _names;
        }

        /// <summary>
        /// Each entry's index equals the stored status value, and the entry starts with that digit.
        /// ToDTO reads the value back from the first character, so only single-digit statuses
        /// round-trip, and a new entry's leading digit must match its index.
        /// </summary>
        protected static string[] _status = {"0-Không sử dụng", "1-Sử dụng (không in lịch)", "2-Sử dụng (có in lịch)" };

	    /// <summary>
	    /// Returns the shared static array itself, not a copy, so a caller's change to an entry
	    /// affects every block.
	    /// </summary>
	    public  static string[] GetStatusDictionary()
	    {
		    return _status;
	    }

        /// <summary>
        /// Defaults are a fresh ID, empty strings, both times at DateTimeUtil.FixedDate, validity
        /// from today to today, and the status entry at index 2.
        /// </summary>
        public BlockModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            PrintedName = "";
            StartTime = DateTimeUtil.FixedDate;
            EndTime = DateTimeUtil.FixedDate;
            DaySessionCode = "";
            BlockGroupCode = "";
            PriorityPolicyCode = "";
            PriceCode = "";
            MaxBookDuration = 0;
            ValidFrom = DateTime.Today;
            ValidTo = DateTime.Today;
            Status = _status[2];
            Discount = 0;
            Description = "";
            IsGolden = false;
            _subBlocks.Clear();
        }

        public static BlockModel FromDTO(BlockDTO dto)
        {
            BlockModel bModel = new BlockModel();
            bModel.ID = dto.ID;
            bModel.Code = dto.Code;
            bModel.Name = dto.Name;
            bModel.PrintedName = dto.PrintedName;
            bModel.StartTime = dto.StartTime;
            bModel.EndTime = dto.EndTime;
            // Day session and block group must resolve, and a missing one throws. Price and
            // priority policy may be missing and then become empty strings.
            DaySessionDTO daySessionDTO = DaySession.GetDaySessionByID(dto.DaySessionID);
            if (daySessionDTO != null)
            {
                bModel.DaySessionCode = ObjectModel.ToCode(daySessionDTO.Code, daySessionDTO.Name);
            }
            else
            {
                throw new Exception("DaySession can't be null in a specific Block");
            }
            BlockGroupDTO blockGroupDTO = BlockGroup.GetBlockGroupByID(dto.BlockGroupID);
            if (blockGroupDTO != null)
            {
                bModel.BlockGroupCode = ObjectModel.ToCode(blockGroupDTO.Code, blockGroupDTO.Name);
            }
            else
            {
                throw new Exception("BlockGroup can't be null in a specific Block");
            }
            PriceDTO priceDTO = Price.GetPriceByID(dto.PriceID);
            if (priceDTO != null)
            {
                bModel.PriceCode = ObjectModel.ToCode(priceDTO.Code, priceDTO.Name);
            }
            else
            {
                // price can be null 
                bModel.PriceCode = "";
            }
            PriorityPolicyDTO priorityPoDTO = PriorityPolicy.GetPriorityByID(dto.PriorityPolicyID);
            if (priorityPoDTO != null)
            {
                bModel.PriorityPolicyCode = ObjectModel.ToCode(priorityPoDTO.Code, priorityPoDTO.Name);
            }
            else
            {
                // priorityPolicy can be null
                bModel.PriorityPolicyCode = "";
            }
            bModel.MaxBookDuration = dto.MaxBookDuration;
            bModel.ValidFrom = dto.ValidFrom;
            bModel.ValidTo = dto.ValidTo;
            // Rejects statuses outside 0 to _status.Length - 1, here 0 to 2, before indexing. For
            // example, 3 throws and 1 selects the second entry.
            if (dto.Status < 0 || dto.Status >= _status.Length)
            {
                throw new Exception("Can't find correct value of BlockMode's status");
            }
            bModel.Status = _status[dto.Status];
            bModel.Discount = dto.Discount;
            bModel.Description = dto.Description;
            bModel.IsGolden = dto.IsGolden;
            return bModel;
        }

        public static BlockDTO ToDTO(BlockModel model)
        {
            BlockDTO blockDTO = new BlockDTO();
            blockDTO.ID = model.ID;
            // Only Code is normalised through Util.StandardString; the other text fields are
            // copied unchanged.
            blockDTO.Code = TVAMS.UTIL.Util.StandardString(model.Code);
            blockDTO.Name = model.Name;
            blockDTO.PrintedName = model.PrintedName;
            blockDTO.StartTime = model.StartTime;
            blockDTO.EndTime = model.EndTime;
            // Each reference is looked up by the code part of its display string. A code that
            // finds no record becomes Guid.Empty, for all four references alike.
            DaySessionDTO daySessionDTO = DaySession.GetDaySessionByCode(ObjectModel.GetCodeFrom(model.DaySessionCode));
            if (daySessionDTO != null)
            {
                blockDTO.DaySessionID = daySessionDTO.ID;
            }
            else
            {
                blockDTO.DaySessionID = Guid.Empty;
            }
            BlockGroupDTO blockGroupDTO = BlockGroup.GetBlockGroupByCode(ObjectModel.GetCodeFrom(model.BlockGroupCode));
            if (blockGroupDTO != null)
            {
                blockDTO.BlockGroupID = blockGroupDTO.ID;
            }
            else
            {
                blockDTO.BlockGroupID = Guid.Empty;
            }
            PriceDTO priceDTO = Price.GetPriceByCode(ObjectModel.GetCodeFrom(model.PriceCode));
            if (priceDTO != null)
            {
                blockDTO.PriceID = priceDTO.ID;
            }
            else
            {
                // price can be null 
                blockDTO.PriceID = Guid.Empty;
            }
            PriorityPolicyDTO priorityPolicyDTO = PriorityPolicy.GetPriorityPolicyByCode(ObjectModel.GetCodeFrom(model.PriorityPolicyCode));
            if (priorityPolicyDTO != null)
            {
                blockDTO.PriorityPolicyID = priorityPolicyDTO.ID;
            }
            else
            {
                //priorityPolicy can be null
                blockDTO.PriorityPolicyID = Guid.Empty;
            }
            blockDTO.MaxBookDuration = model.MaxBookDuration;
            blockDTO.ValidFrom = model.ValidFrom;
            blockDTO.ValidTo = model.ValidTo;
            // Reads the first character as a digit, so "2-..." gives 50 - 48 = 2. Status must be
            // non-empty.
            blockDTO.Status = (short)((model.Status[0]) - 48);
            blockDTO.Discount = model.Discount;
            blockDTO.Description = model.Description;
            blockDTO.IsGolden = model.IsGolden;
            return blockDTO;
        }

        /// <summary>
        /// These four overrides implement ObjectModel's ID and code accessors over the ID and Code
        /// properties.
        /// </summary>
        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        public override string GetCode()
        {
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }
    }
}
