using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm khuyến mãi tới đối tượng nghiệp vụ Promotion, giữ lỗi
    /// kiểm tra cho màn hình, và đọc, ghi các khách hàng, điều khoản, chương trình của khuyến mãi.
    /// </summary>
    public class UCManagePromotionCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManagePromotionCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin khuyến mãi
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Promotion bo = new Promotion(obj);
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
        /// Thêm thông tin khuyến mãi
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Promotion bo = new Promotion(obj);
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
        /// Xóa thông tin khuyến mãi
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Promotion.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách khuyến mãi
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Promotion.GetPromotionList();
        }

        public override ObjectDTO GetByID(Guid objID)
        {
            return Promotion.GetPromotionByID(objID);
        }

        public override ObjectDTO GetByCode(string objCode)
        {
            return Promotion.GetPromotionByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Promotion.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(PromotionDTO);
        }

        /// <summary>
        /// "mã - tên" của khuyến mãi mà txt chỉ tới; "" khi không tìm thấy.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            PromotionDTO dto = Promotion.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion

        #region Promotion links
        /// <summary>
        /// Khách hàng của khuyến mãi (dif = false) hoặc các khách hàng còn lại (dif = true).
        /// </summary>
        public IList<CustomerDTO> GetCustomerList(Guid promotionID, bool dif)
        {
            return Promotion.GetCustomers(promotionID, dif);
        }

        public IList<ContractDTO> GetContractsOfCustomer(Guid cusID)
        {
            return Contract.GetContractsOfCustomer(cusID);
        }

        public IList<ContractSectionDTO> GetSectionsOfContract(Guid contractID)
        {
            return ContractSection.GetContractSectionByContractID(contractID);
        }

        /// <summary>
        /// Chương trình có mã trong codeText ("mã" hoặc "mã - tên"); null khi không có.
        /// </summary>
        public ProgramDTO GetProgram(string codeText)
        {
            return Program.GetProgramByCode(PresentationServices.ViewObjects.ObjectModel.GetCodeFrom(codeText));
        }

        /// <summary>
        /// Thay các điều khoản (cùng hợp đồng, khách hàng của chúng) của khuyến mãi; null giữ nguyên.
        /// </summary>
        public bool SaveSections(Guid promotionID, IList<ContractSectionDTO> sections)
        {
            return Promotion.SaveSections(promotionID, sections);
        }

        /// <summary>
        /// Thay các chương trình của khuyến mãi; null giữ nguyên.
        /// </summary>
        public bool SavePrograms(Guid promotionID, IList<PresentationServices.ViewObjects.ProgramModel> programs)
        {
            return Promotion.SavePrograms(promotionID, programs == null ? null : programs.Select(p => p.ID).ToList());
        }

        public IList<ContractSectionDTO> GetSections(Guid promotionID)
        {
            return Promotion.GetSections(promotionID);
        }

        public IList<PresentationServices.ViewObjects.ProgramModel> GetProgramsOfPromotion(Guid promotionID)
        {
            return Promotion.GetPrograms(promotionID).Select(PresentationServices.ViewObjects.ProgramModel.FromDTO).ToList();
        }
        #endregion
    }
}
