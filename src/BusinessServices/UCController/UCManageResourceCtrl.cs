using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Quyền cấp cho các nhóm người dùng trên tài nguyên resourceID.
        /// </summary>
        public IList<PermissionDTO> GetGroupPermissions(Guid resourceID)
        {
            return Permission.Search(new List<SearchFilter> { new SearchFilter { FieldName = "[ResourceID]", Operator = "=", Value = resourceID.ToString() } })
                .Cast<PermissionDTO>().Where(p => p.GroupID != Guid.Empty).ToList();
        }

        /// <summary>
        /// Ghi quyền (cờ PermissionTypeEnum) của mỗi nhóm trên tài nguyên resourceID: thêm, sửa, hoặc
        /// xóa phân quyền khi nhóm không còn quyền nào.
        /// </summary>
        public bool SaveGroupPermissions(Guid resourceID, IDictionary<Guid, int> rights)
        {
            IList<PermissionDTO> grants = GetGroupPermissions(resourceID);
            foreach (KeyValuePair<Guid, int> right in rights)
            {
                PermissionDTO grant = grants.FirstOrDefault(p => p.GroupID == right.Key);
                string errs = "";
                if (grant != null && right.Value == 0)
                {
                    if (Permission.DeleteByID(grant.ID, ref errs))
                        continue;
                    _validationErrors.Clear();
                    _validationErrors.Add(errs);
                    return false;
                }
                if (grant == null ? right.Value == 0 : grant.PermissionType == right.Value)
                    continue;
                bool isNew = grant == null;
                grant = grant ?? new PermissionDTO { ResourceID = resourceID, GroupID = right.Key, ValidFrom = new DateTime(1900, 1, 1), ValidTo = new DateTime(9999, 12, 31) };
                grant.PermissionType = right.Value;
                Permission permission = new Permission(grant);
                if (!(isNew ? permission.Save() : permission.Update()))
                {
                    _validationErrors = permission.ValidationErrors;
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
