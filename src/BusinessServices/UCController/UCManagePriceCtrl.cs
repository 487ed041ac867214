using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm bảng giá tới đối tượng
    /// nghiệp vụ Price và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManagePriceCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManagePriceCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin bảng giá
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Price price = new Price(obj);
            if (price.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = price.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin bảng giá
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Price price = new Price(obj);
            if (price.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = price.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin bảng giá
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Price.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin bảng giá
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Price.GetPriceList();
        }

        /// <summary>
        /// Lấy thông tin bảng giá theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Price.GetPriceByID(objID);
        }

        /// <summary>
        /// Lấy thông tin bảng giá theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Price.GetPriceByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Price.Search(filters);
        }

        /// <summary>
        /// Các mức giá của bảng giá
        /// </summary>
        public IList<PriceDetailDTO> GetDetails(Guid priceID)
        {
            return Price.GetDetails(priceID);
        }

        /// <summary>
        /// Thay các mức giá của bảng giá
        /// </summary>
        public bool SaveDetails(Guid priceID, IList<PriceDetailDTO> details)
        {
            if (Price.SaveDetails(priceID, details))
                return true;
            _validationErrors = new List<string> { "Lưu mức giá không thành công" };
            return false;
        }

        public override Type GetDTOType()
        {
            return typeof(PriceDTO);
        }

        /// <summary>
        /// "mã - tên" của bảng giá mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            PriceDTO dto = Price.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
