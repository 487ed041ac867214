using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm điều khoản hợp đồng tới đối tượng
    /// nghiệp vụ ContractSection và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageContractSectionCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageContractSectionCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin điều khoản hợp đồng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            ContractSection bo = new ContractSection(obj);
            if (bo.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = bo.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin điều khoản hợp đồng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            ContractSection bo = new ContractSection(obj);
            if (bo.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = bo.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin điều khoản hợp đồng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (ContractSection.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách điều khoản hợp đồng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return ContractSection.GetContractSectionList();
        }

        public override ObjectDTO GetByID(Guid objID)
        {
            return ContractSection.GetContractSectionByID(objID);
        }

        public override ObjectDTO GetByCode(string objCode)
        {
            return ContractSection.GetContractSectionByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return ContractSection.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ContractSectionDTO);
        }

        /// <summary>
        /// "mã - tên" của điều khoản có mã trong txt; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ContractSectionDTO dto = ContractSection.GetContractSectionByCode(PresentationServices.ViewObjects.ObjectModel.GetCodeFrom(txt));
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
