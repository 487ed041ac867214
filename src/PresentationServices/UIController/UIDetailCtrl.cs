using System;
using System.Collections.Generic;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataMapper;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller of a detail screen: loads one object of its use-case controller as a
    /// model and saves it back, adding it when it is new. Subclasses set _uCCtrl in their
    /// constructor.
    /// </summary>
    public class UIDetailCtrl
    {
        #region Fields
        protected UCManageInfoCtrl _uCCtrl;
        /// <summary>
        /// ID of the loaded or saved object; empty while the object is new.
        /// </summary>
        protected Guid _objID;
        #endregion

        #region Properties
        public ObjectModel ObjModel { get; set; }

        public bool IsNew
        {
            get { return _objID == Guid.Empty; }
        }

        /// <summary>
        /// Errors of the last failed save.
        /// </summary>
        public IList<string> ValidationErrors
        {
            get { return _uCCtrl.ValidationErrors; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Starts a new object with the model's defaults.
        /// </summary>
        public void New()
        {
            ObjModel = (ObjectModel)Activator.CreateInstance(Mapper.ModelType(_uCCtrl.GetDTOType()));
            _objID = Guid.Empty;
        }

        /// <summary>
        /// Loads the object with this ID; false when there is none.
        /// </summary>
        public bool Load(Guid id)
        {
            return Load(_uCCtrl.GetByID(id));
        }

        /// <summary>
        /// Loads the object with this code; false when there is none.
        /// </summary>
        public bool Load(string code)
        {
            return Load(_uCCtrl.GetByCode(code));
        }

        private bool Load(ObjectDTO dto)
        {
            if (dto == null)
                return false;
            ObjModel = Mapper.FromDTO(dto);
            _objID = ObjModel.GetID();
            return true;
        }

        /// <summary>
        /// Adds the model when it is new, else updates the loaded object with it.
        /// </summary>
        public virtual bool Save()
        {
            if (!IsNew)
                ObjModel.SetID(_objID);
            ObjectDTO dto = Mapper.ToDTO(ObjModel);
            if (!(IsNew ? _uCCtrl.Add(dto) : _uCCtrl.Update(dto)))
                return false;
            _objID = ObjModel.GetID();
            return true;
        }
        #endregion
    }
}
