using System;
using System.Collections.Generic;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessObjects
{
    /// <summary>
    /// Nghiệp vụ người dùng: kiểm tra, thêm, sửa, xóa, đổi mật khẩu (cùng nhật ký trong một giao dịch) và
    /// tra cứu. Mật khẩu được lưu dạng SecurityManager.HashPassword.
    /// </summary>
    public class AppUser : global::BusinessObjects.BusinessObject
    {
        #region Fields
        AppUserDTO _obj;
        #endregion

        #region Constructors
        public AppUser()
        {
        }

        public AppUser(ObjectDTO dto)
        {
            _obj = (AppUserDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("UserName", "Tên đăng nhập"));
            AddRule(new ValidateRequired("Password", "Mật khẩu"));
            AddRule(new ValidateRequired("EmployeeID", "Nhân viên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng (theo thứ tự AppUserColumns) thành DTO; không có bảng thì danh sách rỗng.
        /// </summary>
        internal static IList<AppUserDTO> UnPack(string[][] table)
        {
            IList<AppUserDTO> lst = new List<AppUserDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                AppUserDTO obj = new AppUserDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.UserName = DBToVarConverter.ToString(table[i][1]);
                obj.Password = DBToVarConverter.ToString(table[i][2]);
                obj.EmployeeID = DBToVarConverter.ToGuid(table[i][3]);
                lst.Add(obj);
            }
            return lst;
        }

        private static string[] Pack(AppUserDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.UserName, obj.Password, obj.EmployeeID.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<AppUserDTO> GetAppUsersByCol(AppUserColumns col, string value)
        {
            if (value == null && col != AppUserColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            AppUserDT.GetAppUsersByCol(col, value, out table);
            return UnPack(table);
        }

        private static AppUserDTO First(IList<AppUserDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }

        /// <summary>
        /// Một dòng "\r\nCột: cũ -> mới" cho mỗi cột đổi; mật khẩu chỉ ghi là đã đổi.
        /// </summary>
        private static string Diff(AppUserDTO newObj, AppUserDTO oldObj)
        {
            string diff = "";
            if (newObj.UserName != oldObj.UserName)
                diff += string.Format("\r\nUserName: {0} -> {1}", oldObj.UserName, newObj.UserName);
            if (newObj.EmployeeID != oldObj.EmployeeID)
                diff += string.Format("\r\nEmployeeID: {0} -> {1}", oldObj.EmployeeID, newObj.EmployeeID);
            if (newObj.Password != oldObj.Password)
                diff += "\r\nPassword: (đã đổi)";
            return diff;
        }

        /// <summary>
        /// Ghi dto (mật khẩu đã mã hóa) và nhật ký trong một giao dịch.
        /// </summary>
        private static bool UpdateRow(AppUserDTO dto, string diff)
        {
            DBAccess.BeginTrans();
            if (AppUserDT.UpdateByID(dto.ID.ToString(), Pack(dto)) && SecurityManager.Audit(ObjectCommand.Update, "AppUser", dto.ID, diff))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }
        #endregion

        #region Get Region
        /// <summary>
        /// Người dùng (AppUserDTO) có tên đăng nhập username; null khi không có.
        /// </summary>
        public static ObjectDTO GetUserByUserName(string username)
        {
            return First(GetAppUsersByCol(AppUserColumns.UserName, username ?? ""));
        }

        public static AppUserDTO GetAppUserByID(Guid id)
        {
            return First(GetAppUsersByCol(AppUserColumns.ID, id.ToString()));
        }

        public static IList<ObjectDTO> GetAppUserList()
        {
            return new List<ObjectDTO>(GetAppUsersByCol(AppUserColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            AppUserDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }
        #endregion

        #region BusinessObject Members
        /// <summary>
        /// Thêm người dùng; mật khẩu của DTO là mật khẩu gõ vào, được mã hóa trước khi ghi.
        /// </summary>
        public bool Save()
        {
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            _obj.Password = SecurityManager.HashPassword(_obj.Password);
            DBAccess.BeginTrans();
            if (AppUserDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "AppUser", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm người dùng không thành công");
            return false;
        }

        /// <summary>
        /// Sửa người dùng; mật khẩu giữ nguyên khi DTO mang mật khẩu đã lưu, khác thì là mật khẩu mới
        /// gõ vào và được mã hóa.
        /// </summary>
        public bool Update()
        {
            if (!Validate())
                return false;
            AppUserDTO old = GetAppUserByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy người dùng");
                return false;
            }
            if (_obj.Password != old.Password)
                _obj.Password = SecurityManager.HashPassword(_obj.Password);
            if (UpdateRow(_obj, Diff(_obj, old)))
                return true;
            ValidationErrors.Add("Cập nhật người dùng không thành công");
            return false;
        }

        /// <summary>
        /// Đổi mật khẩu của username khi currentPass đúng.
        /// </summary>
        public static bool ChangePassword(string username, string currentPass, string newPass)
        {
            if (!SecurityManager.Authenticate(new Credential(username, currentPass)))
                return false;
            AppUserDTO user = (AppUserDTO)GetUserByUserName(username);
            AppUserDTO old = (AppUserDTO)GetUserByUserName(username);
            user.Password = SecurityManager.HashPassword(newPass);
            return UpdateRow(user, Diff(user, old));
        }

        /// <summary>
        /// Xóa người dùng; từ chối (errs) khi người dùng còn trong nhóm, được phân quyền, hoặc đã lập
        /// lịch book / băng hình.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            if (AppUserDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa người dùng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (AppUserDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "AppUser", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa người dùng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi tên đăng nhập không được trùng với người dùng khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            AppUserDTO other = (AppUserDTO)GetUserByUserName(_obj.UserName);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Tên đăng nhập đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
