/*
 * Holds a user group for screen binding and copies it field by field to and from GroupDTO. FromDTO
 * copies all four values unchanged. ToDTO runs Code through Util.StandardString, so the stored
 * code can differ from the typed text. The ID and Code accessors let shared ObjectModel code read
 * and set them.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Nhóm người dùng trên màn hình.
    /// </summary>
    public class GroupModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// New groups start with a fresh Guid and empty text fields, so a blank row binds with no
        /// null strings.
        /// </summary>
        public GroupModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            Description = "";
        }

        public static GroupModel FromDTO(GroupDTO dto)
        {
            GroupModel model = new GroupModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.Description = dto.Description;
            return model;
        }

        /// <summary>
        /// Only Code passes through Util.StandardString; Name and Description go through unchanged.
        /// </summary>
        public static GroupDTO ToDTO(GroupModel model)
        {
            GroupDTO dto = new GroupDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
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
