using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm chính sách giá ưu tiên tới đối tượng
    /// nghiệp vụ PriorityPolicy và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManagePriorityPolicyCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManagePriorityPolicyCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin chính sách giá ưu tiên
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            PriorityPolicy priorityPolicy = new PriorityPolicy(obj);
            if (priorityPolicy.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = priorityPolicy.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin chính sách giá ưu tiên
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            PriorityPolicy priorityPolicy = new PriorityPolicy(obj);
            if (priorityPolicy.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = priorityPolicy.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin chính sách giá ưu tiên
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (PriorityPolicy.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin chính sách giá ưu tiên
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return PriorityPolicy.GetPriorityPolicyList();
        }

        /// <summary>
        /// Lấy thông tin chính sách giá ưu tiên theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return PriorityPolicy.GetPriorityPolicyByID(objID);
        }

        /// <summary>
        /// Lấy thông tin chính sách giá ưu tiên theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return PriorityPolicy.GetPriorityPolicyByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return PriorityPolicy.Search(filters);
        }

        /// <summary>
        /// Các mức giá ưu tiên theo vị trí của chính sách
        /// </summary>
        public IList<PriorityPolicyDetailDTO> GetDetails(Guid policyID)
        {
            return PriorityPolicy.GetDetails(policyID);
        }

        /// <summary>
        /// Thay các mức giá ưu tiên theo vị trí của chính sách
        /// </summary>
        public bool SaveDetails(Guid policyID, IList<PriorityPolicyDetailDTO> details)
        {
            if (PriorityPolicy.SaveDetails(policyID, details))
                return true;
            _validationErrors = new List<string> { "Lưu giá ưu tiên theo vị trí không thành công" };
            return false;
        }

        public override Type GetDTOType()
        {
            return typeof(PriorityPolicyDTO);
        }

        /// <summary>
        /// "mã - tên" của chính sách giá ưu tiên mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            PriorityPolicyDTO dto = PriorityPolicy.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
