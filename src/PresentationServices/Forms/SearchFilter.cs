using System;
using System.Collections.Generic;

namespace TVAMS.PresentationServices.Forms
{
    /// <summary>
    /// One search condition of a list screen: a column, an operator and a value.
    /// </summary>
    public class SearchFilter
    {
        #region Properties
        /// <summary>
        /// Bracketed column name, as the DT classes name their columns, e.g. "[Code]".
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// SQL operator: "=", "&lt;&gt;", "&gt;", "&gt;=", "&lt;", "&lt;=" or "LIKE".
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// Value as text; for LIKE it is matched anywhere in the column.
        /// </summary>
        public string Value { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the WHERE clause (with its leading " WHERE ", or "" when there is no filter) of
        /// the filters; each value is escaped by the DT's escField for its column.
        /// </summary>
        public static string ToWhereClause(IList<SearchFilter> filters, Func<string, string, string> escField)
        {
            List<string> conditions = new List<string>();
            if (filters != null)
            {
                foreach (SearchFilter filter in filters)
                {
                    string op = String.IsNullOrEmpty(filter.Operator) ? "=" : filter.Operator.Trim().ToUpper();
                    if (op != "=" && op != "<>" && op != ">" && op != ">=" && op != "<" && op != "<=" && op != "LIKE")
                        throw new ArgumentException("Toán tử tìm kiếm không hợp lệ: " + filter.Operator);
                    string value = op == "LIKE"
                        ? "N'%" + (filter.Value ?? "").Replace("'", "''") + "%'"
                        : escField(filter.FieldName, filter.Value);
                    if (value == null)
                        throw new ArgumentException("Trường tìm kiếm không hợp lệ: " + filter.FieldName);
                    conditions.Add(filter.FieldName + " " + op + " " + value);
                }
            }
            return conditions.Count == 0 ? "" : " WHERE " + String.Join(" AND ", conditions);
        }
        #endregion
    }
}
