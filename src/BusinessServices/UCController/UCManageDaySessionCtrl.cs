using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm buổi tới đối tượng
    /// nghiệp vụ DaySession và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageDaySessionCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageDaySessionCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin buổi
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            DaySession daySession = new DaySession(obj);
            if (daySession.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = daySession.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin buổi
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            DaySession daySession = new DaySession(obj);
            if (daySession.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = daySession.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin buổi
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (DaySession.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin buổi
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return DaySession.GetDaySessionList();
        }

        /// <summary>
        /// Lấy thông tin buổi theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return DaySession.GetDaySessionByID(objID);
        }

        /// <summary>
        /// Lấy thông tin buổi theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return DaySession.GetDaySessionByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return DaySession.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(DaySessionDTO);
        }

        /// <summary>
        /// "mã - tên" của buổi mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            DaySessionDTO dto = DaySession.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
