/*
 * Carries an application user between AppUserDTO and the screens, swapping the stored employee ID
 * for a display value and back. FromDTO looks the employee up by ID and builds EmployeeCode with
 * ToCode. ToDTO runs EmployeeCode through GetCodeFrom and looks the employee up by code to recover
 * the ID. UserName doubles as the IHasCode key through GetCode and SetCode.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Người dùng trên màn hình; nhân viên hiện dạng "mã - tên". Tên đăng nhập là mã của người
    /// dùng. Mật khẩu không hiện trên lưới: nó giữ mật khẩu đã lưu, hoặc mật khẩu mới gõ vào.
    /// </summary>
    public class AppUserModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Tên đăng nhập")]
        public string UserName { get; set; }
        [System.ComponentModel.Description("Nhân viên")]
        public string EmployeeCode { get; set; }
        [System.ComponentModel.Browsable(false)]
        public string Password { get; set; }

        public AppUserModel()
        {
            ID = Guid.NewGuid();
            UserName = "";
            EmployeeCode = "";
            Password = "";
        }

        public static AppUserModel FromDTO(AppUserDTO dto)
        {
            AppUserModel model = new AppUserModel();
            model.ID = dto.ID;
            model.UserName = dto.UserName;
            model.Password = dto.Password;
            // If no employee matches the ID, EmployeeCode keeps the empty string set by the
            // constructor instead of failing.
            EmployeeDTO employee = Employee.GetEmployeeByID(dto.EmployeeID);
            if (employee != null)
                model.EmployeeCode = ToCode(employee.Code, employee.Name);
            return model;
        }

        public static AppUserDTO ToDTO(AppUserModel model)
        {
            AppUserDTO dto = new AppUserDTO();
            dto.ID = model.ID;
            dto.UserName = model.UserName;
            // Password is copied as is in both directions; this class neither hashes nor checks
            // it.
            dto.Password = model.Password;
            // If the code finds no employee, dto.EmployeeID is left unassigned, so an unknown
            // EmployeeCode drops the link without an error.
            EmployeeDTO employee = Employee.GetEmployeeByCode(GetCodeFrom(model.EmployeeCode));
            if (employee != null)
                dto.EmployeeID = employee.ID;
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
            return UserName;
        }

        public override void SetCode(string code)
        {
            UserName = code;
        }

        #endregion
    }
}
