using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm băng hình tới đối tượng
    /// nghiệp vụ Tape và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageTapeCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageTapeCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin băng hình
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Tape tape = new Tape(obj);
            if (tape.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = tape.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin băng hình
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Tape tape = new Tape(obj);
            if (tape.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = tape.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin băng hình
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Tape.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin băng hình
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Tape.GetTapeList();
        }

        /// <summary>
        /// Lấy thông tin băng hình theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Tape.GetTapeByID(objID);
        }

        /// <summary>
        /// Lấy thông tin băng hình theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Tape.GetTapeByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Tape.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(TapeDTO);
        }

        /// <summary>
        /// "mã - tên" của băng hình mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            TapeDTO dto = Tape.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
