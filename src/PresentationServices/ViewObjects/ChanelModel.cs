/*
 * Converts a TV channel between ChanelDTO and the screens by copying ID, Code and Name, with Code
 * also serving as the IHasCode key.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Kênh truyền hình trên màn hình.
    /// </summary>
    public class ChanelModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }

        /// <summary>
        /// Starts with a fresh Guid and an empty Code and Name, so a new row is neither unkeyed nor
        /// null.
        /// </summary>
        public ChanelModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
        }

        public static ChanelModel FromDTO(ChanelDTO dto)
        {
            ChanelModel model = new ChanelModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            return model;
        }

        public static ChanelDTO ToDTO(ChanelModel model)
        {
            ChanelDTO dto = new ChanelDTO();
            dto.ID = model.ID;
            // Only Code goes through Util.StandardString, and only when writing; reading copies it
            // as stored.
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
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
            // Returns the raw Code, not the standardized form that ToDTO writes.
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }

        #endregion
    }
}
