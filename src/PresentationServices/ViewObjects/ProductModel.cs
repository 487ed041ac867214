/*
 * Holds a product for screen binding and converts it to and from ProductDTO. Its product category
 * is shown as "code - name" text. FromDTO looks the category up by ProductCategoryID and joins its
 * code and name with ToCode. ToDTO strips the text back to its code with GetCodeFrom, looks the
 * category up by code and stores its ID. Code passes through Util.StandardString on the way to the
 * DTO, while the other text fields are copied unchanged.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Sản phẩm trên màn hình; ngành hàng hiện dạng "mã - tên".
    /// </summary>
    public class ProductModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }
        [System.ComponentModel.Description("Nhãn hiệu")]
        public string BrandName { get; set; }
        [System.ComponentModel.Description("Ngành hàng")]
        public string ProductCategoryCode { get; set; }
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }

        /// <summary>
        /// All text fields start empty, including ProductCategoryCode, which stays empty after
        /// FromDTO when no category is found.
        /// </summary>
        public ProductModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            BrandName = "";
            ProductCategoryCode = "";
            Description = "";
        }

        public static ProductModel FromDTO(ProductDTO dto)
        {
            ProductModel model = new ProductModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.BrandName = dto.BrandName;
            model.Description = dto.Description;
            ProductCategoryDTO productCategory = ProductCategory.GetProductCategoryByID(dto.ProductCategoryID);
            // A category with code C01 and name Drinks gives the text "C01 - Drinks".
            if (productCategory != null)
                model.ProductCategoryCode = ToCode(productCategory.Code, productCategory.Name);
            return model;
        }

        public static ProductDTO ToDTO(ProductModel model)
        {
            ProductDTO dto = new ProductDTO();
            dto.ID = model.ID;
            dto.Code = Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.BrandName = model.BrandName;
            dto.Description = model.Description;
            // Either "C01 - Drinks" or a plain "C01" looks up code C01; when no category matches,
            // ProductCategoryID is left as the new ProductDTO holds it.
            ProductCategoryDTO productCategory = ProductCategory.GetProductCategoryByCode(GetCodeFrom(model.ProductCategoryCode));
            if (productCategory != null)
                dto.ProductCategoryID = productCategory.ID;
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
