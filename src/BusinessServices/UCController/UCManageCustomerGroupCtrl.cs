using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm nhóm khách hàng tới đối tượng
    /// nghiệp vụ CustomerGroup và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageCustomerGroupCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageCustomerGroupCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin nhóm khách hàng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            CustomerGroup customerGroup = new CustomerGroup(obj);
            if (customerGroup.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = customerGroup.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin nhóm khách hàng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            CustomerGroup customerGroup = new CustomerGroup(obj);
            if (customerGroup.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = customerGroup.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin nhóm khách hàng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (CustomerGroup.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin nhóm khách hàng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return CustomerGroup.GetCustomerGroupList();
        }

        /// <summary>
        /// Lấy thông tin nhóm khách hàng theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return CustomerGroup.GetCustomerGroupByID(objID);
        }

        /// <summary>
        /// Lấy thông tin nhóm khách hàng theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return CustomerGroup.GetCustomerGroupByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return CustomerGroup.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(CustomerGroupDTO);
        }

        /// <summary>
        /// "mã - tên" của nhóm khách hàng mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            CustomerGroupDTO dto = CustomerGroup.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
