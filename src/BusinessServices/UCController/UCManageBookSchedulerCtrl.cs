using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm lịch book tới đối tượng nghiệp vụ BookScheduler và giữ
    /// lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageBookSchedulerCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageBookSchedulerCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin lịch book
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            BookScheduler bo = new BookScheduler(obj);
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
        /// Thêm thông tin lịch book
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            BookScheduler bo = new BookScheduler(obj);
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
        /// Xóa thông tin lịch book
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (BookScheduler.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách lịch book
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return new List<ObjectDTO>(BookScheduler.GetBookSchedulerList());
        }

        public override ObjectDTO GetByID(Guid objID)
        {
            return BookScheduler.GetBookSchByID(objID);
        }

        public override ObjectDTO GetByCode(string objCode)
        {
            return BookScheduler.GetBookSchedulerByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return BookScheduler.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(BookSchedulerDTO);
        }

        /// <summary>
        /// "mã - tên" của lịch book mà txt chỉ tới; "" khi không tìm thấy.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            BookSchedulerDTO dto = BookScheduler.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
