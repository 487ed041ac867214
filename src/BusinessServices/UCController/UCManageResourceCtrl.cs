using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm tài nguyên tới đối tượng
    /// nghiệp vụ Resource và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageResourceCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageResourceCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin tài nguyên
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Resource resource = new Resource(obj);
            if (resource.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = resource.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin tài nguyên
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Resource resource = new Resource(obj);
            if (resource.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = resource.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin tài nguyên
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Resource.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin tài nguyên
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Resource.GetResourceList();
        }

        /// <summary>
        /// Lấy thông tin tài nguyên theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Resource.GetResourceByID(objID);
        }

        /// <summary>
        /// Lấy thông tin tài nguyên theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Resource.GetResourceByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Resource.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ResourceDTO);
        }

        /// <summary>
        /// "mã - tên" của tài nguyên mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ResourceDTO dto = Resource.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
