using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;
namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller for block names; unlike customers and channels, lookup by code is not offered.
    /// </summary>
    public class UCManageBlockNamesCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageBlockNamesCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin tên block
        /// </summary>
        /// <param name="obj">Thông tin tên block</param>
        /// <returns>Thành công hay không</returns>
        public override bool Update(ObjectDTO obj)
        {
            BlockNames blockNames = new BlockNames(obj);
            if (blockNames.Update())
            {
                return true;
            }
            else
            {
                // The block's error list replaces the stored one, dropping earlier errors.
                _validationErrors = blockNames.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin tên block
        /// </summary>
        /// <param name="obj">Thông tin tên block</param>
        /// <returns>Thành công hay không</returns>
        public override bool Add(ObjectDTO obj)
        {
            BlockNames blockNames = new BlockNames(obj);
            if (blockNames.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = blockNames.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin tên block
        /// </summary>
        /// <param name="SelectedID">ID tên block</param>
        /// <returns>Thành công hay không</returns>
        public override bool Delete(Guid SelectedID)
        {
            string Errors = "";
            if (BlockNames.DeleteByID(SelectedID, ref Errors))
            {
                return true;
            }
            else
            {
                // Delete reports a single error string, so the list is cleared first to keep only
                // this call's message.
                _validationErrors.Clear();
                _validationErrors.Add(Errors);
                return false;
            }
        }

        /// <summary>
        /// Lấy danh sách thông tin tên block
        /// </summary>
        /// <returns>danh sách</returns>
        public override IList<ObjectDTO> GetDTOList()
        {
            return BlockNames.GetBlockNamesList();
        }

        /// <summary>
        /// Lấy thông tin tên block
        /// </summary>
        /// <param name="objID">ID tên block</param>
        /// <returns>ObjectDTO</returns>
        public override ObjectDTO GetByID(Guid objID)
        {
            return BlockNames.GetBlockNamesByID(objID);
        }
       
        /// <summary>
        /// Tìm kiếm
        /// </summary>
        /// <param name="filters">điều kiện tìm kiếm</param>
        /// <returns>kết quả</returns>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return BlockNames.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(BlockNamesDTO);
        }

        /// <summary>
        /// Always returns null, so any lookup by code finds no block name.
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            return null;
        }
        #endregion
    }
}
