using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm nhân viên tới đối tượng
    /// nghiệp vụ Employee và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageEmployeeCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageEmployeeCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin nhân viên
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Employee employee = new Employee(obj);
            if (employee.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = employee.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin nhân viên
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Employee employee = new Employee(obj);
            if (employee.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = employee.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin nhân viên
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Employee.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin nhân viên
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Employee.GetEmployeeList();
        }

        /// <summary>
        /// Lấy thông tin nhân viên theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Employee.GetEmployeeByID(objID);
        }

        /// <summary>
        /// Lấy thông tin nhân viên theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Employee.GetEmployeeByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Employee.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(EmployeeDTO);
        }

        /// <summary>
        /// "mã - tên" của nhân viên mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            EmployeeDTO dto = Employee.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
