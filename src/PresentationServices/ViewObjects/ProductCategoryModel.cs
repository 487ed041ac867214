/*
 * Display model for a product category, translated to and from ProductCategoryDTO by FromDTO and
 * ToDTO.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class ProductCategoryModel :ObjectModel
    {
        /// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        /// <summary>
        /// Mã
        /// </summary>
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }

        /// <summary>
        /// Tên
        /// </summary>
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }

         /// <summary>
        /// Mô tả
        /// </summary>
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }
        

        /// <summary>
        /// Fresh Guid and empty strings, so a new category has a unique ID before it is saved.
        /// </summary>
        public ProductCategoryModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            Description = "";
        }

        /// <summary>
        /// Copies fields one to one; the DTO's Desciption property fills Description.
        /// </summary>
        public static ProductCategoryModel FromDTO(ProductCategoryDTO dto)
        {
            ProductCategoryModel pcm = new ProductCategoryModel();
            pcm.ID = dto.ID;
            pcm.Code = dto.Code;
            pcm.Name = dto.Name;
            pcm.Description = dto.Desciption;
            return pcm;
        }

        /// <summary>
        /// Code is passed through StandardString before storing, while Name and Desciption are
        /// copied unchanged; ID keeps the model's Guid, so a model built by the constructor carries
        /// a new ID.
        /// </summary>
        public static ProductCategoryDTO ToDTO(ProductCategoryModel model)
        {
            ProductCategoryDTO dto = new ProductCategoryDTO();
            dto.ID = model.ID;
            dto.Code = TVAMS.UTIL.Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.Desciption = model.Description;
            return dto;
        }

        #region IHasID Members

        /// <summary>
        /// ID and Code are exposed through the ObjectModel overrides; SetID and SetCode overwrite
        /// them directly.
        /// </summary>
        public override Guid GetID()
        {
            return this.ID;
        }

        public override void SetID(Guid id)
        {
            this.ID = id;
        }

        #endregion

        #region IHasCode Members

        public override string GetCode()
        {
            return this.Code;
        }

        public override void SetCode(string code)
        {
            this.Code = code;
        }

        #endregion
    }
}
