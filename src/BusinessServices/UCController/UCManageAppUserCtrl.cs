using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessObjects;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm người dùng tới đối tượng
    /// nghiệp vụ AppUser và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageAppUserCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageAppUserCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin người dùng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            AppUser appUser = new AppUser(obj);
            if (appUser.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = appUser.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin người dùng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            AppUser appUser = new AppUser(obj);
            if (appUser.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = appUser.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin người dùng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (AppUser.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin người dùng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return AppUser.GetAppUserList();
        }

        /// <summary>
        /// Lấy thông tin người dùng theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return AppUser.GetAppUserByID(objID);
        }

        /// <summary>
        /// Lấy thông tin người dùng theo tên đăng nhập
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return AppUser.GetUserByUserName(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return AppUser.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(AppUserDTO);
        }
        #endregion
    }
}
