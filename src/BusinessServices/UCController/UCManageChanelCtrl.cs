using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller for sales channels, with the same add, edit, delete, list and search flow as the
    /// customer controller.
    /// </summary>
    public class UCManageChanelCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageChanelCtrl()
        {
        }
        #endregion

        #region UCApController Members

        /// <summary>
        /// Hiệu chỉnh thông tin kênh bán
        /// </summary>
        /// <param name="obj">Thông tin kênh bán</param>
        /// <returns>Thành công hay không</returns>
        public override bool Update(ObjectDTO obj)
        {
            Chanel chanel = new Chanel(obj);
            if (chanel.Update())
            {
                return true;
            }
            else
            {
                // The channel's error list replaces the stored one, dropping errors left from an
                // earlier call.
                _validationErrors = chanel.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Thêm thông tin kênh bán
        /// </summary>
        /// <param name="obj">Thông tin kênh bán</param>
        /// <returns>Thành công hay không</returns>
        public override bool Add(ObjectDTO obj)
        {
            Chanel chanel = new Chanel(obj);
            if (chanel.Save())
            {
                return true;
            }
            else
            {
                _validationErrors = chanel.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Xóa thông tin kênh bán
        /// </summary>
        /// <param name="SelectedID">ID kênh bán</param>
        /// <returns>Thành công hay không</returns>
        public override bool Delete(Guid SelectedID)
        {
            string Errors = "";
            if (Chanel.DeleteByID(SelectedID, ref Errors))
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
        /// Lấy danh sách thông tin kênh bán
        /// </summary>
        /// <returns>danh sách</returns>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Chanel.GetChanelList();
        }

        /// <summary>
        /// Lấy thông tin kênh bán
        /// </summary>
        /// <param name="objID">ID kênh bán</param>
        /// <returns>ObjectDTO</returns>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Chanel.GetChanelByID(objID);
        }

        /// <summary>
        /// Lấy thông tin kênh bán
        /// </summary>
        /// <param name="objCode">Mã kênh bán</param>
        /// <returns>ObjectDTO</returns>
        public override ObjectDTO GetByCode(string objCode)
        {
            return Chanel.GetChanelByCode(objCode);
        }

        /// <summary>
        /// Tìm kiếm
        /// </summary>
        /// <param name="filters">điều kiện tìm kiếm</param>
        /// <returns>kết quả</returns>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return Chanel.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(ChanelDTO);
        }

        /// <summary>
        /// tim va tra ve 
        /// </summary>
        /// <param name="txt"> text nhap vao</param>
        public override string GetFullCode(string txt)
        {
            // A null result from the text search gives an empty string, so callers never receive
            // null.
            ChanelDTO dto = Chanel.Search(txt);
            if (dto != null)
                return PresentationServices.ViewObjects.ObjectModel.ToCode(dto.Code, dto.Name);
            else
                return "";
        }
        #endregion
    }
}
