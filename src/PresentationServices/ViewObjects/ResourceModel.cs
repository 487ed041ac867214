/*
 * Converts a permission resource between ResourceDTO and its screen form by copying ID, Code,
 * Name, Description and Type field for field. No other lookups are made; ToDTO only normalises
 * Code.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Tài nguyên được phân quyền; Type là các cờ quyền (PermissionTypeEnum) cộng lại.
    /// </summary>
    public class ResourceModel : ObjectModel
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
        /// Type is copied unchanged in both directions; no flag is checked or masked here.
        /// </summary>
        [System.ComponentModel.Description("Quyền")]
        public int Type { get; set; }

        /// <summary>
        /// New rows get a fresh GUID, and Type stays 0, so none of its bits are set.
        /// </summary>
        public ResourceModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            Description = "";
        }

        public static ResourceModel FromDTO(ResourceDTO dto)
        {
            ResourceModel model = new ResourceModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.Description = dto.Description;
            model.Type = dto.Type;
            return model;
        }

        public static ResourceDTO ToDTO(ResourceModel model)
        {
            ResourceDTO dto = new ResourceDTO();
            dto.ID = model.ID;
            // For example, " res  a" becomes "RES A", the stored form that lookups by code expect.
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.Description = model.Description;
            dto.Type = model.Type;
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
        /// Returns and replaces Code as it stands; normalisation only happens in ToDTO.
        /// </summary>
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
