using BusinessObjects;

namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// Business rule that validates if a persistence id is set (0 or bigger)
    /// </summary>
    public class ValidateId : BusinessRule
    {
        /// <summary>
        /// Creates a new intance of the rule
        /// </summary>
        /// <param name="propertyName">Name of the property to evaluate</param>
        public ValidateId(string propertyName)
            : base(propertyName)
        {
            ErrorMessage = propertyName + " is an invalid identifier";
        }

        /// <summary>
        /// Creates a new instance of the rule
        /// </summary>
        /// <param name="propertyName">Name of the property to evaluate</param>
        /// <param name="errorMessage">Message to show in case of error</param>
        public ValidateId(string propertyName, string errorMessage)
            : base(propertyName)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Validates if the property is an integer that is not negative
        /// </summary>
        /// <param name="businessObject"></param>
        /// <returns>True if the property is an Id, false if not</returns>
        public override bool Validate(BusinessObject businessObject)
        {
            try
            {
                // Accepts anything whose text parses as an int, so "12" passes and a null value
                // falls into the catch.
                int id = int.Parse(GetPropertyValue(businessObject).ToString());
                // Zero counts as a valid id; only negatives and unparsable values fail.
                return id >= 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
