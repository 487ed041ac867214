using System;
using System.Collections.Generic;
using System.Data.Common;
using DataAccessServices;
using BusinessObjects.BusinessRules;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace BusinessObjects
{
    /// <summary>
    /// Base of the business objects: holds the DTO and the business rules that are checked against it.
    /// </summary>
    public abstract class BusinessObject
    {
        #region Fields
        /// <summary>
        /// The DTO the rules are evaluated on.
        /// </summary>
        protected ObjectDTO _dtoObj;
        private IList<BusinessRule> _businessRules = new List<BusinessRule>();
        private IList<string> _validationErrors = new List<string>();
        #endregion

        #region Properties
        /// <summary>
        /// Messages of the rules that failed in the last validation.
        /// </summary>
        public IList<string> ValidationErrors
        {
            get { return _validationErrors; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a business rule to the object.
        /// </summary>
        protected void AddRule(BusinessRule rule)
        {
            rule.Owner = this;
            _businessRules.Add(rule);
        }

        /// <summary>
        /// Checks every rule and collects the messages of those that fail.
        /// </summary>
        /// <returns>true when every rule passes</returns>
        public virtual bool Validate()
        {
            bool isValid = true;
            _validationErrors.Clear();
            foreach (BusinessRule rule in _businessRules)
            {
                bool passed = _dtoObj != null ? rule.Validate(_dtoObj) : rule.Validate(this);
                if (!passed)
                {
                    isValid = false;
                    _validationErrors.Add(rule.ErrorMessage);
                }
            }
            return isValid;
        }

        /// <summary>
        /// Runs work in one transaction; false, rolled back, when the database refuses it.
        /// </summary>
        protected static bool InTransaction(Action work)
        {
            DBAccess.BeginTrans();
            try
            {
                work();
            }
            catch (DbException)
            {
                DBAccess.RollbackTrans();
                return false;
            }
            DBAccess.CommitTrans();
            return true;
        }
        #endregion
    }
}
