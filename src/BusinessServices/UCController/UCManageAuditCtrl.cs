using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller của màn hình nhật ký: liệt kê, tìm, xóa nhật ký và nhật ký của một đối tượng. Nhật ký
    /// chỉ do chương trình ghi, nên không thêm hay sửa được.
    /// </summary>
    public class UCManageAuditCtrl : UCManageInfoCtrl
    {
        #region Constructors
        public UCManageAuditCtrl()
        {
        }
        #endregion

        #region UCApController Members
        /// <summary>
        /// Không sửa được nhật ký
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            return Refuse();
        }

        /// <summary>
        /// Không thêm được nhật ký
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            return Refuse();
        }

        /// <summary>
        /// Xóa nhật ký
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            string errs = "";
            if (Audit.DeleteByID(SelectedID, ref errs))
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
        /// Lấy danh sách nhật ký
        /// </summary>
        public override IList<ObjectDTO> GetDTOList()
        {
            return Audit.GetAuditList();
        }

        /// <summary>
        /// Lấy nhật ký theo ID
        /// </summary>
        public override ObjectDTO GetByID(Guid objID)
        {
            return Audit.GetAuditByID(objID);
        }

        /// <summary>
        /// Nhật ký không có mã, nên không tìm được theo mã (null).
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
            return Audit.Search(filters);
        }

        public override Type GetDTOType()
        {
            return typeof(AuditDTO);
        }

        /// <summary>
        /// Nhật ký của một đối tượng, theo thời gian
        /// </summary>
        public IList<AuditDTO> GetAuditOfObj(Guid objID)
        {
            return Audit.GetAuditOfObj(objID);
        }

        private bool Refuse()
        {
            _validationErrors.Clear();
            _validationErrors.Add("Nhật ký do chương trình tự ghi, không thêm hoặc sửa được");
            return false;
        }
        #endregion
    }
}
