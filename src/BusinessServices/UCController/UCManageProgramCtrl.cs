using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm chương trình tới đối tượng
    /// nghiệp vụ Program và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageProgramCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageProgramCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin chương trình
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            Program program = new Program(obj);
            if (program.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = program.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin chương trình
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            Program program = new Program(obj);
            if (program.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = program.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin chương trình
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Program.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin chương trình
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Program.GetProgramList();
        }

        /// <summary>
        /// Lấy thông tin chương trình theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Program.GetProgramByID(objID);
        }

        /// <summary>
        /// Lấy thông tin chương trình theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Program.GetProgramByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Program.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ProgramDTO);
        }

        /// <summary>
        /// "mã - tên" của chương trình mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            ProgramDTO dto = Program.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
