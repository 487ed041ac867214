/*
 * Maps a named period of a block between BlockNamesDTO and the screens by copying all eight fields
 * one to one. There are no lookups and no normalization. BlockID is kept as a raw Guid, not shown
 * through ToCode as references are in other models. The model has no code, so GetCode and SetCode
 * throw NotSupportedException.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Tên của một block trong một khoảng thời gian.
    /// </summary>
    public class BlockNamesModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("BlockID")]
        public Guid BlockID { get; set; }
        [System.ComponentModel.Description("Ngày bắt đầu")]
        public DateTime StartDate { get; set; }
        [System.ComponentModel.Description("Ngày kết thúc")]
        public DateTime EndDate { get; set; }
        [System.ComponentModel.Description("T/g bắt đầu")]
        public DateTime StartTime { get; set; }
        [System.ComponentModel.Description("T/g kết thúc")]
        public DateTime EndTime { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        public BlockNamesModel()
        {
            ID = Guid.NewGuid();
            Name = "";
            // The date range starts and ends today, so a new row covers one day until it is
            // edited; the two time fields start at DateTimeUtil.FixedDate instead.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today;
            StartTime = DateTimeUtil.FixedDate;
            EndTime = DateTimeUtil.FixedDate;
            Description = "";
        }

        public static BlockNamesModel FromDTO(BlockNamesDTO dto)
        {
            BlockNamesModel model = new BlockNamesModel();
            model.ID = dto.ID;
            model.Name = dto.Name;
            // BlockID is copied without any lookup, so nothing here confirms that the block
            // exists.
            model.BlockID = dto.BlockID;
            model.StartDate = dto.StartDate;
            model.EndDate = dto.EndDate;
            model.StartTime = dto.StartTime;
            model.EndTime = dto.EndTime;
            model.Description = dto.Description;
            return model;
        }

        /// <summary>
        /// ToDTO is the exact mirror of FromDTO, so a round trip leaves every field unchanged.
        /// </summary>
        public static BlockNamesDTO ToDTO(BlockNamesModel model)
        {
            BlockNamesDTO dto = new BlockNamesDTO();
            dto.ID = model.ID;
            dto.Name = model.Name;
            dto.BlockID = model.BlockID;
            dto.StartDate = model.StartDate;
            dto.EndDate = model.EndDate;
            dto.StartTime = model.StartTime;
            dto.EndTime = model.EndTime;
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
            // Throws on every call; block names carry no code, so only GetID and SetID are usable.
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
