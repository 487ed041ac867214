using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// A rule on one property of a business object or of its DTO.
    /// </summary>
    public abstract class BusinessRule
    {
        #region Properties
        /// <summary>
        /// Name of the property the rule checks.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Message given when the rule fails.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The business object the rule was added to.
        /// </summary>
        internal BusinessObject Owner { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a rule on the given property.
        /// </summary>
        protected BusinessRule(string propertyName)
        {
            PropertyName = propertyName;
            ErrorMessage = propertyName + " is not valid";
        }
        #endregion

        #region Methods
        /// <summary>
        /// Checks the rule on a business object.
        /// </summary>
        public abstract bool Validate(BusinessObject businessObject);

        /// <summary>
        /// Checks the rule on a DTO; a rule written only for business objects checks its owner.
        /// </summary>
        public virtual bool Validate(ObjectDTO dtoObject)
        {
            return Validate(Owner);
        }

        /// <summary>
        /// Value of the property on a business object.
        /// </summary>
        protected object GetPropertyValue(BusinessObject businessObject)
        {
            return businessObject.GetType().GetProperty(PropertyName).GetValue(businessObject, null);
        }

        /// <summary>
        /// Value of the property on a DTO.
        /// </summary>
        protected object GetPropertyValue(ObjectDTO dtoObject)
        {
            return dtoObject.GetType().GetProperty(PropertyName).GetValue(dtoObject, null);
        }
        #endregion
    }
}
