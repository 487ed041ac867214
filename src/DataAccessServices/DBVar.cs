using System.Globalization;
using DataTranslationServices;

namespace DataAccessServices
{
    /// <summary>
    /// Turns a value held as text into a SQL literal to put into query text. The text may be in the
    /// current culture (x.ToString()) or as DARetrieve gives it; a text that is not of the type
    /// throws FormatException.
    /// </summary>
    public static class DBVar
    {
        #region Types
        /// <summary>
        /// SQL type of the value.
        /// </summary>
        public enum Type
        {
            DBGuid,
            DBDateTime,
            DBAnsiStringFixedLength,
            DBInt16,
            DBInt32,
            DBString,
            DBDecimal,
            DBBoolean
        }

        /// <summary>
        /// Able: a null (or, for non-text types, empty) value gives NULL. NotAble: never NULL, such
        /// a value gives the type's empty value (Guid.Empty, 0, false, '', DateTime.MinValue).
        /// </summary>
        public enum DBNull
        {
            Able,
            NotAble
        }
        #endregion

        #region Escaping
        /// <summary>
        /// SQL literal of value, NULL allowed (DBNull.Able).
        /// </summary>
        public static string EscByVarType(string value, Type type)
        {
            return EscByVarType(value, type, DBNull.Able);
        }

        /// <summary>
        /// SQL literal of value: GUIDs 'lower-case', dates 'yyyy-MM-dd HH:mm:ss', numbers with '.',
        /// booleans 1/0, strings N'…' ('A' for fixed-length ANSI) with quotes doubled.
        /// </summary>
        public static string EscByVarType(string value, Type type, DBNull nullable)
        {
            bool isText = type == Type.DBString || type == Type.DBAnsiStringFixedLength;
            if (nullable == DBNull.Able && (value == null || (!isText && value.Trim().Length == 0)))
                return "NULL";
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (type)
            {
                case Type.DBGuid:
                    return "'" + DBToVarConverter.ToGuid(value).ToString() + "'";
                case Type.DBDateTime:
                    return "'" + DBToVarConverter.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss", inv) + "'";
                case Type.DBInt16:
                    return DBToVarConverter.ToInt16(value).ToString(inv);
                case Type.DBInt32:
                    return DBToVarConverter.ToInt32(value).ToString(inv);
                case Type.DBDecimal:
                    return DBToVarConverter.ToDecimal(value).ToString(inv);
                case Type.DBBoolean:
                    return DBToVarConverter.ToBoolean(value) ? "1" : "0";
                case Type.DBAnsiStringFixedLength:
                    return "'" + DBToVarConverter.ToString(value).Replace("'", "''") + "'";
                default:
                    return "N'" + DBToVarConverter.ToString(value).Replace("'", "''") + "'";
            }
        }
        #endregion
    }
}
