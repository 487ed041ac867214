using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm hạn ngạch tới đối tượng nghiệp vụ Quota và giữ
    /// lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageQuotaCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageQuotaCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin hạn ngạch
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Quota bo = new Quota(obj);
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
        /// Thêm thông tin hạn ngạch
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Quota bo = new Quota(obj);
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
        /// Xóa thông tin hạn ngạch
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Quota.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách hạn ngạch
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Quota.GetQuotaList();
        }

        public override ObjectDTO GetByID(Guid objID)
        {
            return Quota.GetQuotaByID(objID);
        }

        public override ObjectDTO GetByCode(string objCode)
        {
            return Quota.GetQuotaByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Quota.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(QuotaDTO);
        }

        /// <summary>
        /// "mã - tên" của hạn ngạch mà txt chỉ tới; "" khi không tìm thấy.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            QuotaDTO dto = Quota.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
