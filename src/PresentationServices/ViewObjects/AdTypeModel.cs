/*
 * Holds an advertising type for the screens and converts it to and from AdTypeDTO, while GetStyle
 * and IsGAT pass an ad code straight through to the AdType business rules. FromDTO and ToDTO copy
 * the five fields one to one, and only Code is changed on the way out, through
 * Util.StandardString. The model's own Code serves as its IHasCode key.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Hình thức quảng cáo trên màn hình.
    /// </summary>
    public class AdTypeModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("Kiểu")]
        public int Style { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// A new model gets a fresh Guid and empty strings, so a blank row is never keyed by
        /// Guid.Empty and its text fields are not null; Style keeps the int default of 0.
        /// </summary>
        public AdTypeModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            Description = "";
        }

        public static AdTypeModel FromDTO(AdTypeDTO dto)
        {
            AdTypeModel model = new AdTypeModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.Style = dto.Style;
            model.Description = dto.Description;
            return model;
        }

        public static AdTypeDTO ToDTO(AdTypeModel model)
        {
            AdTypeDTO dto = new AdTypeDTO();
            dto.ID = model.ID;
            // Code alone goes through Util.StandardString, and only here, because FromDTO copies
            // it as stored; a save and reload can therefore change Code but no other field.
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.Style = model.Style;
            dto.Description = model.Description;
            return dto;
        }

        /// <summary>
        /// Kiểu (Style) của hình thức quảng cáo có mã adStyle; 0 khi không có.
        /// </summary>
        public static int GetStyle(string adStyle)
        {
            return AdType.GetStyle(adStyle);
        }

        /// <summary>
        /// true khi hình thức quảng cáo có mã adStyle là GẠT.
        /// </summary>
        public static bool IsGAT(string adStyle)
        {
            return AdType.IsGAT(adStyle);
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
