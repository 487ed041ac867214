using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller that forwards customer add, edit, delete, list and search requests to the
    /// Customer business object and keeps its validation errors for the caller.
    /// </summary>
    public class UCManageCustomerCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageCustomerCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin khách hàng
        /// </summary>
        /// <param name="obj">Thông tin khách hàng</param>
        /// <returns>Thành công hay không</returns>
        public override bool Update(DataTranslationServices.DataTranslationObjects.ObjectDTO obj)
        {
            Customer customer = new Customer(obj);
            if (customer.Update())
            {
                return true;
            }
            else
            {
                // On failure the list is replaced by the customer's own error list, so errors from
                // an earlier call do not carry over.
                _validationErrors = customer.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin khách hàng
        /// </summary>
        /// <param name="obj">Thông tin khách hàng</param>
        /// <returns>Thành công hay không</returns>
        public override bool Add(ObjectDTO obj)
        {
            Customer customer = new Customer(obj);
            if (customer.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = customer.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin khách hàng
        /// </summary>
        /// <param name="SelectedID">ID khách hàng</param>
        /// <returns>Thành công hay không</returns>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Customer.DeleteByID(SelectedID, ref errs))
            {
                return true;
            }
            else
            {
                // Delete reports a single error string, so the list is cleared first to keep only
                // this call's message.
                _validationErrors.Clear();
                _validationErrors.Add(errs);
                return false;
            }
        }

        /// <summary>
        /// Lấy danh sách thông tin khách hàng
        /// </summary>
        /// <returns>danh sách</returns>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Customer.GetCustomerList();
        }

        /// <summary>
        /// Lấy thông tin khách hàng
        /// </summary>
        /// <param name="objID">ID khách hàng</param>
        /// <returns>ObjectDTO</returns>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Customer.GetCustomerByID(objID);
        }

        /// <summary>
        /// Lấy thông tin khách hàng
        /// </summary>
        /// <param name="objCode">Mã khách hàng</param>
        /// <returns>ObjectDTO</returns>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Customer.GetCustomerByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        /// <param name="filters">điều kiện tìm kiếm</param>
        /// <returns>kết quả</returns>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Customer.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(CustomerDTO);
        }

        /// <summary>
        /// tim va tra ve 
        /// </summary>
        /// <param name="txt"> text nhap vao</param>
        public override string GetFullCode(string txt)
        {
            // Search with a single text returns one DTO or null; null gives an empty string, not
            // null, to the caller.
            CustomerDTO dto = Customer.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
