/*
 * Maps one day's broadcast schedule for a channel between DailyScheduleDTO and the screens. The
 * stored numeric status becomes the matching "N-..." text from the shared _status array, and the
 * channel ID becomes the channel's code. ToDTO reverses both: it reads the status number from the
 * text's first character and finds the channel by code. Schedules have no code, so GetCode and
 * SetCode throw NotSupportedException.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Lịch phát sóng của một kênh trong một ngày. ChanelCode giữ mã kênh (DailyScheduleListFrm
    /// chuyển nó cho các thao tác theo mã kênh); Status là một dòng "N-..." của GetStatusDictionary().
    /// </summary>
    public class DailyScheduleModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Kênh")]
        public string ChanelCode { get; set; }
        [System.ComponentModel.Description("Ngày")]
        public DateTime Date { get; set; }
        [System.ComponentModel.Description("Trạng thái")]
        public string Status { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// Chỉ số của mỗi dòng là giá trị lưu (DailySchedule.LOCKED = 1).
        /// </summary>
        protected static string[] _status = { "0-Chưa chốt", "1-Đã chốt" };

        /// <summary>
        /// Returns the shared array itself, not a copy, so changing an entry also changes what the
        /// constructor, FromDTO and ToDTO use.
        /// </summary>
        public static string[] GetStatusDictionary()
        {
            return _status;
        }

        public DailyScheduleModel()
        {
            ID = Guid.NewGuid();
            ChanelCode = "";
            Date = DateTime.Today;
            // New schedules start unlocked, with the "0-..." entry.
            Status = _status[0];
            Description = "";
        }

        public static DailyScheduleModel FromDTO(DailyScheduleDTO dto)
        {
            DailyScheduleModel model = new DailyScheduleModel();
            model.ID = dto.ID;
            model.Date = dto.Date;
            // Any stored status outside the array's indexes, such as 2 when there are two entries,
            // throws instead of showing a wrong label.
            if (dto.Status < 0 || dto.Status >= _status.Length)
                throw new Exception("Can't find correct value of DailySchedule's status");
            model.Status = _status[dto.Status];
            model.Description = dto.Description;
            ChanelDTO chanel = Chanel.GetChanelByID(dto.ChanelID);
            // ChanelCode gets the bare channel code, not a ToCode string, and stays empty when no
            // channel matches.
            if (chanel != null)
                model.ChanelCode = chanel.Code;
            return model;
        }

        public static DailyScheduleDTO ToDTO(DailyScheduleModel model)
        {
            DailyScheduleDTO dto = new DailyScheduleDTO();
            dto.ID = model.ID;
            dto.Date = model.Date;
            // Only the first character is read, so "1-Đã chốt" gives '1' - '0' = 1. This works for
            // single-digit statuses only, and an empty Status throws IndexOutOfRangeException.
            dto.Status = (short)(model.Status[0] - '0');
            dto.Description = model.Description;
            ChanelDTO chanel = Chanel.GetChanelByCode(GetCodeFrom(model.ChanelCode));
            if (chanel != null)
                dto.ChanelID = chanel.ID;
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
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
