using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm nhóm người dùng tới đối tượng
    /// nghiệp vụ Group và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageGroupCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageGroupCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin nhóm người dùng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Group group = new Group(obj);
            if (group.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = group.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin nhóm người dùng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Group group = new Group(obj);
            if (group.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = group.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin nhóm người dùng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Group.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin nhóm người dùng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Group.GetGroupList();
        }

        /// <summary>
        /// Lấy thông tin nhóm người dùng theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Group.GetGroupByID(objID);
        }

        /// <summary>
        /// Lấy thông tin nhóm người dùng theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Group.GetGroupByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Group.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(GroupDTO);
        }

        /// <summary>
        /// "mã - tên" của nhóm người dùng mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            GroupDTO dto = Group.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }

        /// <summary>
        /// Người dùng thuộc nhóm
        /// </summary>
        public IList<AppUserDTO> GetUsersOfGroup(Guid groupID)
        {
            return Group.GetUsersOfGroup(groupID);
        }

        /// <summary>
        /// Lưu danh sách người dùng của nhóm
        /// </summary>
        public bool SaveUsersOfGroup(Guid groupID, IList<Guid> userIDs)
        {
            if (Group.SaveUsersOfGroup(groupID, userIDs))
                return true;
            _validationErrors.Clear();
            _validationErrors.Add("Lưu người dùng của nhóm không thành công");
            return false;
        }
        #endregion
    }
}
