using System;

namespace DataTranslationServices
{
    /// <summary>
    /// Helpers for the DT classes.
    /// </summary>
    public static class DTUtil
    {
        /// <summary>
        /// Bracketed column name of a *Columns enum member, e.g. "[SlotID]" (member names are the
        /// column names).
        /// </summary>
        public static string GetEnumName(Type enumType, object value)
        {
            return "[" + Enum.GetName(enumType, value) + "]";
        }

        /// <summary>
        /// Text of an optional reference for a packed row: Guid.Empty is written as NULL.
        /// </summary>
        public static string OptionalID(Guid id)
        {
            return id == Guid.Empty ? null : id.ToString();
        }
    }
}
