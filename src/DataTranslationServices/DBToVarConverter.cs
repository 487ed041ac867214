using System;
using System.Globalization;

namespace DataTranslationServices
{
    /// <summary>
    /// Reads back the cell strings of DARetrieve (invariant: "yyyy-MM-dd HH:mm:ss.fff", '.', 
    /// "True"/"False", "" for NULL) and values written with x.ToString() in the current culture.
    /// An empty or null text gives the type's empty value; any other text that is not of the type
    /// throws FormatException.
    /// </summary>
    public static class DBToVarConverter
    {
        #region Fields
        private static readonly string[] _dateFormats = { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" };
        #endregion

        #region Converters
        /// <summary>
        /// Guid of the text; Guid.Empty when empty.
        /// </summary>
        public static Guid ToGuid(string value)
        {
            return IsEmpty(value) ? Guid.Empty : new Guid(value.Trim());
        }

        /// <summary>
        /// DateTime of the text (invariant formats first, then the current culture);
        /// DateTime.MinValue when empty.
        /// </summary>
        public static DateTime ToDateTime(string value)
        {
            if (IsEmpty(value))
                return DateTime.MinValue;
            DateTime result;
            if (DateTime.TryParseExact(value.Trim(), _dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;
            return DateTime.Parse(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Decimal of the text ('.' or the current culture's separator); 0 when empty.
        /// </summary>
        public static decimal ToDecimal(string value)
        {
            return IsEmpty(value) ? 0m : decimal.Parse(ToInvariantNumber(value), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Double of the text ('.' or the current culture's separator); 0 when empty.
        /// </summary>
        public static double ToDouble(string value)
        {
            return IsEmpty(value) ? 0d : double.Parse(ToInvariantNumber(value), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Short of the text; 0 when empty.
        /// </summary>
        public static short ToInt16(string value)
        {
            return IsEmpty(value) ? (short)0 : short.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Int of the text; 0 when empty.
        /// </summary>
        public static int ToInt32(string value)
        {
            return IsEmpty(value) ? 0 : int.Parse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Boolean of "True"/"False" (any case) or "1"/"0"; false when empty.
        /// </summary>
        public static bool ToBoolean(string value)
        {
            if (IsEmpty(value))
                return false;
            string text = value.Trim();
            if (text == "1" || text == "0")
                return text == "1";
            return bool.Parse(text);
        }

        /// <summary>
        /// The text itself; "" for null.
        /// </summary>
        public static string ToString(string value)
        {
            return value ?? "";
        }
        #endregion

        #region Helpers
        private static bool IsEmpty(string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        private static string ToInvariantNumber(string value)
        {
            return value.Trim().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
        }
        #endregion
    }
}
