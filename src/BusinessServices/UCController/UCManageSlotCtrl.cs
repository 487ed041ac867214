using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm slot tới đối tượng
    /// nghiệp vụ Slot và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageSlotCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageSlotCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin slot
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Slot slot = new Slot(obj);
            if (slot.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = slot.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin slot
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Slot slot = new Slot(obj);
            if (slot.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = slot.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin slot
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Slot.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin slot
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Slot.GetSlotList();
        }

        /// <summary>
        /// Lấy thông tin slot theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Slot.GetSlotByID(objID);
        }

        /// <summary>
        /// Slot không có mã nên không tìm được theo mã: luôn null.
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return null;
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Slot.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(SlotDTO);
        }
        #endregion
    }
}
