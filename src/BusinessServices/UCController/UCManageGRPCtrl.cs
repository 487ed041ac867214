using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller that forwards GRP add, edit, delete, list and search requests to the GRP business
    /// object and keeps its validation errors for the caller.
    /// </summary>
    public class UCManageGRPCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageGRPCtrl()
        {
        }
        #endregion

        #region UCApController Members
        /// <summary>
        /// Hiệu chỉnh GRP
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            GRP grp = new GRP(obj);
            if (grp.Update())
                return true;
            _validationErrors = grp.ValidationErrors;
            return false;
        }

        /// <summary>
        /// Thêm GRP
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            GRP grp = new GRP(obj);
            if (grp.Save())
                return true;
            _validationErrors = grp.ValidationErrors;
            return false;
        }

        /// <summary>
        /// Xóa GRP
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            if (GRP.DeleteByID(SelectedID))
                return true;
            _validationErrors.Clear();
            _validationErrors.Add("Xóa GRP không thành công");
            return false;
        }

        /// <summary>
        /// Danh sách GRP
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return GRP.GetGRPList();
        }

        /// <summary>
        /// Lấy GRP theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return GRP.GetGRPByID(objID);
        }

        /// <summary>
        /// GRP không có mã: luôn null.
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
            return GRP.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(GRPDTO);
        }
        #endregion
    }
}
