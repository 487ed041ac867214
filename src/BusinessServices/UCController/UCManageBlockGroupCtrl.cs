using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller chuyển các yêu cầu thêm, sửa, xóa, liệt kê, tìm kiếm nhóm block tới đối tượng
    /// nghiệp vụ BlockGroup và giữ lỗi kiểm tra cho màn hình.
    /// </summary>
    public class UCManageBlockGroupCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageBlockGroupCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin nhóm block
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            BlockGroup blockGroup = new BlockGroup(obj);
            if (blockGroup.Update())
            {
                return true;
            }
            else
            {
                _validationErrors = blockGroup.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin nhóm block
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            BlockGroup blockGroup = new BlockGroup(obj);
            if (blockGroup.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = blockGroup.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin nhóm block
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (BlockGroup.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách thông tin nhóm block
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return BlockGroup.GetBlockGroupList();
        }

        /// <summary>
        /// Lấy thông tin nhóm block theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return BlockGroup.GetBlockGroupByID(objID);
        }

        /// <summary>
        /// Lấy thông tin nhóm block theo mã
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return BlockGroup.GetBlockGroupByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return BlockGroup.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(BlockGroupDTO);
        }

        /// <summary>
        /// "mã - tên" của nhóm block mà txt chỉ tới; "" khi không có.
        /// </summary>
        public override string GetFullCode(string txt)
        {
            BlockGroupDTO dto = BlockGroup.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
