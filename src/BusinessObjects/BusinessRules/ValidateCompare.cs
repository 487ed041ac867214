/*
 * Checks one property of an object against another property of the same object. Both values are
 * read by name through reflection, turned into text, parsed back into the chosen data type and
 * compared with the chosen operator. One Validate overload takes a BusinessObject and the other
 * takes an ObjectDTO, and the two run the same steps, so a change to one must be repeated in the
 * other. A missing property, a null value or text that does not parse makes Validate return false
 * rather than throw.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// PropertyName and ErrorMessage are inherited from BusinessRule. Here the base property is the
    /// left side of the comparison and OtherPropertyName is the right side, so GreaterThan means
    /// PropertyName &gt; OtherPropertyName.
    /// </summary>
    public class ValidateCompare : BusinessRule
    {
        //the property name of other property to be compared
        private string OtherPropertyName { get; set; }
        //the data type to be used to compare
        private ValidationDataType DataType { get; set; }
        //the operator to be used to compare
        private ValidationOperator Operator { get; set; }

        /// <summary>
        /// The default message is built from the enum name of the operator. For example,
        /// ("EndDate", "StartDate", GreaterThan, Date) gives "EndDate must be GreaterThan than
        /// StartDate".
        /// </summary>
        public ValidateCompare(string propertyName
            , string otherPropertyName, ValidationOperator @operator
            , ValidationDataType dataType)
            : base(propertyName)
        {
            // These must be set before the message line below, because that line reads Operator.
            OtherPropertyName = otherPropertyName;
            Operator = @operator;
            DataType = dataType;
            //set default error message
            ErrorMessage = propertyName + " must be " + Operator.ToString() + " than " + otherPropertyName;
        }

        /// <summary>
        /// Chaining to the other constructor sets the default message first, and the body then
        /// overwrites it, so the caller's text always wins.
        /// </summary>
        public ValidateCompare(string propertyName
            , string otherPropertyName, string errorMessage
            , ValidationOperator @operator
            , ValidationDataType dataType)
            : this(propertyName, otherPropertyName, @operator, dataType)
        {
            ErrorMessage = errorMessage;
        }
        //so sanh 2 thuoc tinh cua doi tuong bussinessObject
        public override bool Validate(BusinessObject businessObject)
        {
            try
            {
                // GetProperty returns null for an unknown name, and a null property value has no
                // ToString, so either case throws here and the catch returns false. A null value
                // therefore fails the rule. Both values go through ToString and are then parsed
                // under the current culture, so the text format of the current culture decides
                // what survives the round trip.
                string propertyValue = businessObject.GetType().GetProperty(PropertyName).GetValue(businessObject, null).ToString();
                string otherPropertyValue = businessObject.GetType().GetProperty(OtherPropertyName).GetValue(businessObject, null).ToString();

                // DataType only picks the parser. A value that does not fit that type fails the
                // rule, for example "3.5" under Integer throws a FormatException.
                switch (DataType)
                {
                    case ValidationDataType.Integer:
                        // Int32.Parse throws an OverflowException for text outside the int range,
                        // for example "3000000000", and the catch turns that into false.
                        int currentValueInt = Int32.Parse(propertyValue);
                        int otherValueInt = Int32.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueInt == otherValueInt;
                            case ValidationOperator.NotEqual:
                                return currentValueInt != otherValueInt;
                            case ValidationOperator.GreaterThan:
                                return currentValueInt > otherValueInt;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueInt >= otherValueInt;
                            case ValidationOperator.LessThan:
                                return currentValueInt < otherValueInt;
                            case ValidationOperator.LessThanEqual:
                                return currentValueInt <= otherValueInt;
                        }
                        // Control reaches this break only if Operator is none of the six values
                        // above, and it then falls through to the final return false.
                        break;
                    case ValidationDataType.Double:
                        // Double comparison is exact. A NaN value makes every operator return
                        // false except NotEqual, which returns true.
                        Double currentValueDouble = Double.Parse(propertyValue);
                        Double otherValueDouble = Double.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueDouble == otherValueDouble;
                            case ValidationOperator.NotEqual:
                                return currentValueDouble != otherValueDouble;
                            case ValidationOperator.GreaterThan:
                                return currentValueDouble > otherValueDouble;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueDouble >= otherValueDouble;
                            case ValidationOperator.LessThan:
                                return currentValueDouble < otherValueDouble;
                            case ValidationOperator.LessThanEqual:
                                return currentValueDouble <= otherValueDouble;
                        }
                        break;
                    case ValidationDataType.Decimal:
                        // Decimal keeps the digits that ToString printed, so "0.10" and "0.1"
                        // compare as Equal.
                        decimal currentValueDec = decimal.Parse(propertyValue);
                        decimal otherValueDec = decimal.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueDec == otherValueDec;
                            case ValidationOperator.NotEqual:
                                return currentValueDec != otherValueDec;
                            case ValidationOperator.GreaterThan:
                                return currentValueDec > otherValueDec;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueDec >= otherValueDec;
                            case ValidationOperator.LessThan:
                                return currentValueDec < otherValueDec;
                            case ValidationOperator.LessThanEqual:
                                return currentValueDec <= otherValueDec;
                        }
                        break;
                    case ValidationDataType.Date:
                        // The default DateTime.ToString pattern prints down to the second, so
                        // values that differ only in milliseconds parse back equal. For example,
                        // 10:00:00.200 and 10:00:00.900 pass Equal and fail GreaterThan.
                        DateTime currentValueDate = DateTime.Parse(propertyValue);
                        DateTime otherValueDate = DateTime.Parse(otherPropertyValue);

                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueDate == otherValueDate;
                            case ValidationOperator.NotEqual:
                                return currentValueDate != otherValueDate;
                            case ValidationOperator.GreaterThan:
                                return currentValueDate > otherValueDate;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueDate >= otherValueDate;
                            case ValidationOperator.LessThan:
                                return currentValueDate < otherValueDate;
                            case ValidationOperator.LessThanEqual:
                                return currentValueDate <= otherValueDate;
                        }
                        break;
                    case ValidationDataType.String:
                        // Only the sign of the result is used. Culture-aware ordering can differ
                        // from character codes: "apple" sorts before "Banana" here, although 'a'
                        // (97) is above 'B' (66).
                        int compareResult = String.Compare(propertyValue,otherPropertyValue,StringComparison.CurrentCulture);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return compareResult == 0;
                            case ValidationOperator.NotEqual:
                                return compareResult != 0;
                            case ValidationOperator.GreaterThan:
                                return compareResult > 0;
                            case ValidationOperator.GreaterThanEqual:
                                return compareResult >= 0;
                            case ValidationOperator.LessThan:
                                return compareResult < 0;
                            case ValidationOperator.LessThanEqual:
                                return compareResult <= 0;
                        }
                        break;
                    // An unlisted DataType leaves the switch without a result and ends in false.
                    default:
                        break;
                }
                // Reached only when no case above returned.
                return false;
            }
            catch
            {
                // Covers reflection failures and null values as well as parse failures, because
                // the try block wraps the property reads too.
                return false; //thuong loi xay ra khi chuyen doi tu string thanh int, double, decimal...
            }
        }

        /// <summary>
        /// Same algorithm as the BusinessObject overload, applied to an ObjectDTO. Properties are
        /// looked up on the runtime type, so properties of derived DTO types are found.
        /// </summary>
        public override bool Validate(ObjectDTO dtoObject)
        {
            try
            {
                // As above, a missing property or a null value throws here and ends in false.
                string propertyValue = dtoObject.GetType().GetProperty(PropertyName).GetValue(dtoObject, null).ToString();
                string otherPropertyValue = dtoObject.GetType().GetProperty(OtherPropertyName).GetValue(dtoObject, null).ToString();

                switch (DataType)
                {
                    case ValidationDataType.Integer:
                        int currentValueInt = Int32.Parse(propertyValue);
                        int otherValueInt = Int32.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueInt == otherValueInt;
                            case ValidationOperator.NotEqual:
                                return currentValueInt != otherValueInt;
                            case ValidationOperator.GreaterThan:
                                return currentValueInt > otherValueInt;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueInt >= otherValueInt;
                            case ValidationOperator.LessThan:
                                return currentValueInt < otherValueInt;
                            case ValidationOperator.LessThanEqual:
                                return currentValueInt <= otherValueInt;
                        }
                        break;
                    case ValidationDataType.Double:
                        Double currentValueDouble = Double.Parse(propertyValue);
                        Double otherValueDouble = Double.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueDouble == otherValueDouble;
                            case ValidationOperator.NotEqual:
                                return currentValueDouble != otherValueDouble;
                            case ValidationOperator.GreaterThan:
                                return currentValueDouble > otherValueDouble;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueDouble >= otherValueDouble;
                            case ValidationOperator.LessThan:
                                return currentValueDouble < otherValueDouble;
                            case ValidationOperator.LessThanEqual:
                                return currentValueDouble <= otherValueDouble;
                        }
                        break;
                    case ValidationDataType.Decimal:
                        decimal currentValueDec = decimal.Parse(propertyValue);
                        decimal otherValueDec = decimal.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueDec == otherValueDec;
                            case ValidationOperator.NotEqual:
                                return currentValueDec != otherValueDec;
                            case ValidationOperator.GreaterThan:
                                return currentValueDec > otherValueDec;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueDec >= otherValueDec;
                            case ValidationOperator.LessThan:
                                return currentValueDec < otherValueDec;
                            case ValidationOperator.LessThanEqual:
                                return currentValueDec <= otherValueDec;
                        }
                        break;
                    case ValidationDataType.Date:
                        // Same second-level precision as the BusinessObject overload, because of
                        // the ToString round trip.
                        DateTime currentValueDate = DateTime.Parse(propertyValue);
                        DateTime otherValueDate = DateTime.Parse(otherPropertyValue);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return currentValueDate == otherValueDate;
                            case ValidationOperator.NotEqual:
                                return currentValueDate != otherValueDate;
                            case ValidationOperator.GreaterThan:
                                return currentValueDate > otherValueDate;
                            case ValidationOperator.GreaterThanEqual:
                                return currentValueDate >= otherValueDate;
                            case ValidationOperator.LessThan:
                                return currentValueDate < otherValueDate;
                            case ValidationOperator.LessThanEqual:
                                return currentValueDate <= otherValueDate;
                        }
                        break;
                    case ValidationDataType.String:
                        // Ordering follows the current culture, so the result can change with the
                        // thread culture.
                        int compareResult = String.Compare(propertyValue, otherPropertyValue, StringComparison.CurrentCulture);
                        switch (Operator)
                        {
                            case ValidationOperator.Equal:
                                return compareResult == 0;
                            case ValidationOperator.NotEqual:
                                return compareResult != 0;
                            case ValidationOperator.GreaterThan:
                                return compareResult > 0;
                            case ValidationOperator.GreaterThanEqual:
                                return compareResult >= 0;
                            case ValidationOperator.LessThan:
                                return compareResult < 0;
                            case ValidationOperator.LessThanEqual:
                                return compareResult <= 0;
                        }
                        break;
                    default:
                        break;
                }
                // Reached when Operator or DataType matched no case.
                return false;
            }
            catch
            {
                return false; //thuong loi xay ra khi chuyen doi tu string thanh int, double, decimal...
            }
        }
    }
}
