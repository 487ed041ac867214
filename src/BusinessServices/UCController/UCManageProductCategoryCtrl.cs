using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm ngành hàng tới đối tượng
    /// nghiệp vụ ProductCategory và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageProductCategoryCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageProductCategoryCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin ngành hàng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            ProductCategory productCategory = new ProductCategory(obj);
            if (productCategory.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = productCategory.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin ngành hàng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            ProductCategory productCategory = new ProductCategory(obj);
            if (productCategory.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = productCategory.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin ngành hàng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (ProductCategory.DeleteByID(SelectedID, ref errs))
            {
                return true;
            }
            else
            {
                _validationErrors.Clear();
                _validationErrors.Add(errs);
                return false;
            }
        }

        /// <summary>
        /// Lấy danh sách thông tin ngành hàng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return ProductCategory.GetProductCategoryList();
        }

        /// <summary>
        /// Lấy thông tin ngành hàng theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return ProductCategory.GetProductCategoryByID(objID);
        }

        /// <summary>
        /// Lấy thông tin ngành hàng theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return ProductCategory.GetProductCategoryByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return ProductCategory.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ProductCategoryDTO);
        }

        /// <summary>
        /// "mã - tên" của ngành hàng mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ProductCategoryDTO dto = ProductCategory.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
