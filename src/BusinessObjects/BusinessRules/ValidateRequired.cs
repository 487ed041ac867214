using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// This rule fails when the property is null, an empty text or an empty Guid.
    /// </summary>
    public class ValidateRequired : BusinessRule
    {
        /// <summary>
        /// Creates the rule; the message names the property.
        /// </summary>
        public ValidateRequired(string propertyName)
            : base(propertyName)
        {
            ErrorMessage = propertyName + " không được để trống";
        }

        /// <summary>
        /// Creates the rule; text is the field's label shown in the message.
        /// </summary>
        public ValidateRequired(string propertyName, string text)
            : base(propertyName)
        {
            ErrorMessage = text + " không được để trống";
        }

        public override bool Validate(BusinessObject businessObject)
        {
            return HasValue(GetPropertyValue(businessObject));
        }

        public override bool Validate(ObjectDTO dtoObject)
        {
            return HasValue(GetPropertyValue(dtoObject));
        }

        private static bool HasValue(object value)
        {
            if (value == null)
                return false;
            if (value is Guid)
                return (Guid)value != Guid.Empty;
            return value.ToString().Trim().Length > 0;
        }
    }
}
