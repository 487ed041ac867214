using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm loại hợp đồng tới đối tượng
    /// nghiệp vụ ContractType và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageContractTypeCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageContractTypeCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin loại hợp đồng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            ContractType contractType = new ContractType(obj);
            if (contractType.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = contractType.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin loại hợp đồng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            ContractType contractType = new ContractType(obj);
            if (contractType.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = contractType.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin loại hợp đồng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (ContractType.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin loại hợp đồng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return ContractType.GetContractTypeList();
        }

        /// <summary>
        /// Lấy thông tin loại hợp đồng theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return ContractType.GetContractTypeByID(objID);
        }

        /// <summary>
        /// Lấy thông tin loại hợp đồng theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return ContractType.GetContractTypeByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return ContractType.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ContractTypeDTO);
        }

        /// <summary>
        /// "mã - tên" của loại hợp đồng mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ContractTypeDTO dto = ContractType.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
