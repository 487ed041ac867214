using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm hình thức quảng cáo tới đối tượng
    /// nghiệp vụ AdType và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageAdTypeCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageAdTypeCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin hình thức quảng cáo
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            AdType adType = new AdType(obj);
            if (adType.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = adType.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin hình thức quảng cáo
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            AdType adType = new AdType(obj);
            if (adType.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = adType.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin hình thức quảng cáo
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (AdType.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin hình thức quảng cáo
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return AdType.GetAdTypeList();
        }

        /// <summary>
        /// Lấy thông tin hình thức quảng cáo theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return AdType.GetAdTypeByID(objID);
        }

        /// <summary>
        /// Lấy thông tin hình thức quảng cáo theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return AdType.GetAdTypeByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return AdType.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(AdTypeDTO);
        }

        /// <summary>
        /// "mã - tên" của hình thức quảng cáo mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            AdTypeDTO dto = AdType.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
