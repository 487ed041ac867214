using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Base of the controllers that add, edit, delete, list and search one kind of object for the
    /// screens, keeping the validation errors of the last call.
    /// </summary>
    public abstract class UCManageInfoCtrl
    {
        #region Fields
        /// <summary>
        /// Errors of the last failed call.
        /// </summary>
        protected IList<string> _validationErrors = new List<string>();
        #endregion

        #region Properties
        /// <summary>
        /// Errors of the last failed call, for the screen to show.
        /// </summary>
        public IList<string> ValidationErrors
        {
            get { return _validationErrors; }
        }
        #endregion

        #region Methods
        /// <summary>Thêm mới</summary>
        public abstract bool Add(ObjectDTO obj);

        /// <summary>Hiệu chỉnh</summary>
        public abstract bool Update(ObjectDTO obj);

        /// <summary>Xóa</summary>
        public abstract bool Delete(Guid id);

        /// <summary>Danh sách</summary>
        public abstract IList<ObjectDTO> GetDTOList();

        /// <summary>Lấy theo ID</summary>
        public abstract ObjectDTO GetByID(Guid id);

        /// <summary>Lấy theo mã</summary>
        public abstract ObjectDTO GetByCode(string code);

        /// <summary>Tìm kiếm</summary>
        public abstract IList<ObjectDTO> Search(IList<SearchFilter> filters);

        /// <summary>Kiểu DTO của đối tượng</summary>
        public abstract Type GetDTOType();

        /// <summary>
        /// Turns a typed text into the full "code - name" text of the object it names; the text
        /// stays as typed for objects that have no such lookup.
        /// </summary>
        public virtual string GetFullCode(string txt)
        {
            return txt;
        }
        #endregion
    }
}
