/*
 * Holds one broadcast day session for screen binding and copies it field by field to and from
 * DaySessionDTO, with the Description attributes giving the screen caption of each property.
 * FromDTO copies every value unchanged. ToDTO passes Code through Util.StandardString before
 * storing it, so a session read back after saving can show a code that differs from what was
 * typed. GetID/SetID and GetCode/SetCode expose ID and Code through the ObjectModel base so shared
 * screens can work with any model.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Buổi phát sóng trên màn hình.
    /// </summary>
    public class DaySessionModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("T/g bắt đầu")]
        public DateTime StartTime { get; set; }
        [System.ComponentModel.Description("T/g kết thúc")]
        public DateTime EndTime { get; set; }
        [System.ComponentModel.Description("Chiết khấu (%)")]
        public decimal Discount { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// A new session gets a fresh Guid, empty strings for every text field and
        /// DateTimeUtil.FixedDate for both times; Discount keeps the decimal default of 0.
        /// </summary>
        public DaySessionModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            StartTime = DateTimeUtil.FixedDate;
            EndTime = DateTimeUtil.FixedDate;
            Description = "";
        }

        /// <summary>
        /// Every field is overwritten from the DTO, so the constructor's generated Guid is replaced
        /// by the stored ID, and null strings in the DTO stay null here.
        /// </summary>
        public static DaySessionModel FromDTO(DaySessionDTO dto)
        {
            DaySessionModel model = new DaySessionModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.StartTime = dto.StartTime;
            model.EndTime = dto.EndTime;
            model.Discount = dto.Discount;
            model.Description = dto.Description;
            return model;
        }

        public static DaySessionDTO ToDTO(DaySessionModel model)
        {
            DaySessionDTO dto = new DaySessionDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.StartTime = model.StartTime;
            dto.EndTime = model.EndTime;
            dto.Discount = model.Discount;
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
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        #endregion
    }
}
