using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm mã công việc tới đối tượng
    /// nghiệp vụ JobCode và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageJobCodeCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageJobCodeCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin mã công việc
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            JobCode jobCode = new JobCode(obj);
            if (jobCode.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = jobCode.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin mã công việc
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            JobCode jobCode = new JobCode(obj);
            if (jobCode.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = jobCode.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin mã công việc
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (JobCode.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin mã công việc
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return JobCode.GetJobCodeList();
        }

        /// <summary>
        /// Lấy thông tin mã công việc theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return JobCode.GetJobCodeByID(objID);
        }

        /// <summary>
        /// Lấy thông tin mã công việc theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return JobCode.GetJobCodeByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return JobCode.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(JobCodeDTO);
        }

        /// <summary>
        /// "mã - tên" của mã công việc mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            JobCodeDTO dto = JobCode.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
