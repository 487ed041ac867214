using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm hợp đồng tới đối tượng nghiệp vụ Contract và giữ
    /// lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageContractCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageContractCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin hợp đồng
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Contract bo = new Contract(obj);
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
        /// Thêm thông tin hợp đồng
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Contract bo = new Contract(obj);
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
        /// Xóa thông tin hợp đồng
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Contract.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách hợp đồng
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Contract.GetContractList();
        }

        public override ObjectDTO GetByID(Guid objID)
        {
            return Contract.GetContractByID(objID);
        }

        public override ObjectDTO GetByCode(string objCode)
        {
            return Contract.GetContractByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Contract.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ContractDTO);
        }

        /// <summary>
        /// Các đợt thanh toán của điều khoản sectionID.
        /// </summary>
        public IList<PaymentTermDTO> GetPaymentTerms(Guid sectionID)
        {
            return PaymentTerm.GetPaymentTermBySectionID(sectionID);
        }

        /// <summary>
        /// Thêm hoặc cập nhật các điều khoản của hợp đồng, rồi các đợt thanh toán của chúng; dừng ở lỗi đầu tiên.
        /// </summary>
        public bool SaveSections(IList<ContractSectionDTO> sections, IList<PaymentTermDTO> terms)
        {
            foreach (ContractSectionDTO dto in sections)
            {
                ContractSection bo = new ContractSection(dto);
                if (!(ContractSection.GetContractSectionByID(dto.ID) == null ? bo.Save() : bo.Update()))
                {
                    _validationErrors = bo.ValidationErrors;
                    return false;
                }
            }
            foreach (PaymentTermDTO dto in terms)
            {
                PaymentTerm bo = new PaymentTerm(dto);
                if (!(PaymentTerm.GetPaymentTermByID(dto.ID) == null ? bo.Save() : bo.Update()))
                {
                    _validationErrors = bo.ValidationErrors.Count > 0 ? bo.ValidationErrors : new List<string> { "Lưu đợt thanh toán không thành công" };
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// "mã - tên" của hợp đồng mà txt chỉ tới; "" khi không tìm thấy.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ContractDTO dto = Contract.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
