using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm sản phẩm tới đối tượng
    /// nghiệp vụ Product và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageProductCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageProductCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin sản phẩm
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Product product = new Product(obj);
            if (product.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = product.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin sản phẩm
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Product product = new Product(obj);
            if (product.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = product.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin sản phẩm
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Product.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin sản phẩm
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Product.GetProductList();
        }

        /// <summary>
        /// Lấy thông tin sản phẩm theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Product.GetProductByID(objID);
        }

        /// <summary>
        /// Lấy thông tin sản phẩm theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Product.GetProductByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Product.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ProductDTO);
        }

        /// <summary>
        /// "mã - tên" của sản phẩm mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ProductDTO dto = Product.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
