/*
 * Checks a property of a business object or of its DTO, read through the base rule by name: the
 * value, Min and Max are all converted to DataType with the current culture. A value above Max
 * fails. Otherwise Operator decides how the value must relate to Min.
 */
using System;
using System.Globalization;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// This rule passes when the value relates to Min by Operator and is not above Max, with the
    /// values read as DataType.
    /// </summary>
    public class ValidateRange : BusinessRule
    {
        private ValidationDataType DataType { get; set; }
        private ValidationOperator Operator { get; set; }
        private object Min { get; set; }
        private object Max { get; set; }

        /// <summary>
        /// Creates the rule; text is the field's label shown in the message.
        /// </summary>
        public ValidateRange(string propertyName, string text, object min, object max,
            ValidationOperator @operator, ValidationDataType dataType)
            : base(propertyName)
        {
            Min = min;
            Max = max;
            Operator = @operator;
            DataType = dataType;
            // The message quotes min and max as given, whatever Operator is.
            ErrorMessage = text + " phải nằm trong khoảng " + min + " - " + max;
        }

        public override bool Validate(BusinessObject businessObject)
        {
            return InRange(GetPropertyValue(businessObject));
        }

        public override bool Validate(ObjectDTO dtoObject)
        {
            return InRange(GetPropertyValue(dtoObject));
        }

        private bool InRange(object value)
        {
            try
            {
                IComparable current = Read(value);
                int toMin = current.CompareTo(Read(Min));
                // Max is always an upper bound. For example, with Integer, Min 1, Max 10 and
                // GreaterThanEqual, 12 fails here, while 5 passes because it compares above 1.
                if (current.CompareTo(Read(Max)) > 0)
                    return false;
                switch (Operator)
                {
                    case ValidationOperator.Equal:
                        return toMin == 0;
                    case ValidationOperator.NotEqual:
                        return toMin != 0;
                    case ValidationOperator.GreaterThan:
                        return toMin > 0;
                    case ValidationOperator.GreaterThanEqual:
                        return toMin >= 0;
                    case ValidationOperator.LessThan:
                        return toMin < 0;
                    // LessThanEqual and any unlisted operator land here.
                    default:
                        return toMin <= 0;
                }
            }
            catch
            {
                // A value that cannot be converted (for example text such as "abc" read as
                // Integer) makes the rule fail instead of throwing out of Validate.
                return false;
            }
        }

        private IComparable Read(object value)
        {
            // All three operands go through the same branch, so CompareTo always receives a value
            // of its own type.
            switch (DataType)
            {
                case ValidationDataType.Integer:
                    return Convert.ToInt64(value, CultureInfo.CurrentCulture);
                case ValidationDataType.Double:
                    return Convert.ToDouble(value, CultureInfo.CurrentCulture);
                case ValidationDataType.Decimal:
                    return Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                case ValidationDataType.Date:
                    return Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                default:
                    // String compares as culture-aware text, so "9" sorts above "10".
                    return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }
}
