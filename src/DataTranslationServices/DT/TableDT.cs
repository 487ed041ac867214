using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL chung của các lớp DT một bảng: mỗi lớp đưa vào tên bảng, các cột và EscField của nó.
    /// </summary>
    internal static class TableDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        #endregion

        #region Methods
        /// <summary>
        /// Các dòng của source (bảng hoặc bảng con) có cột col bằng value, mọi dòng khi col là All; order nối vào cuối.
        /// </summary>
        internal static bool GetByCol(String source, Enum col, String value, Func<String, String, String> escField, out String[][] table, String order = "")
        {
            String query = " SELECT * FROM " + source;
            String column = DTUtil.GetEnumName(col.GetType(), col);
            if (column != "[All]")
                query += " WHERE " + column + " = " + escField(column, value);
            return _dBProvider.DARetrieve(query + order, out table);
        }

        /// <summary>
        /// Thêm một dòng vào tableName; data theo thứ tự columns.
        /// </summary>
        internal static bool Insert(String tableName, String[] columns, Func<String, String, String> escField, String[] data)
        {
            return _dBProvider.DAQuery(" INSERT INTO " + tableName + " (" + String.Join(", ", columns) + ") VALUES ("
                + String.Join(", ", columns.Select((c, i) => escField(c, data[i]))) + ")");
        }

        /// <summary>
        /// Ghi mọi cột trừ cột đầu (ID, data[0] không dùng) của dòng iD.
        /// </summary>
        internal static bool UpdateByID(String tableName, String[] columns, Func<String, String, String> escField, String iD, String[] data)
        {
            return _dBProvider.DAQuery(" UPDATE " + tableName + " SET "
                + String.Join(", ", columns.Skip(1).Select((c, i) => c + " = " + escField(c, data[i + 1])))
                + " WHERE " + ID + " = " + escField(ID, iD));
        }

        /// <summary>
        /// Xóa dòng iD của tableName.
        /// </summary>
        internal static bool DeleteByID(String tableName, Func<String, String, String> escField, String iD)
        {
            return _dBProvider.DAQuery(" DELETE FROM " + tableName + " WHERE " + ID + " = " + escField(ID, iD));
        }

        /// <summary>
        /// Các dòng của source thỏa mọi điều kiện tìm kiếm; order nối vào cuối.
        /// </summary>
        internal static bool Search(String source, Func<String, String, String> escField, IList<SearchFilter> filters, out String[][] table, String order = "")
        {
            return _dBProvider.DARetrieve(" SELECT * FROM " + source + SearchFilter.ToWhereClause(filters, escField) + order, out table);
        }

        /// <summary>
        /// Các dòng của source có mã hoặc tên chứa text; order nối vào cuối.
        /// </summary>
        internal static bool SearchText(String source, Func<String, String, String> escField, String text, out String[][] table, String order = "")
        {
            String value = escField(NAME, "%" + text + "%");
            return _dBProvider.DARetrieve(" SELECT * FROM " + source + " WHERE " + CODE + " LIKE " + value + " OR " + NAME + " LIKE " + value + order, out table);
        }

        /// <summary>
        /// true khi dòng iD còn được một trong usedBy ("[Bảng] WHERE [Cột]") dùng, hoặc khi không đếm được.
        /// </summary>
        internal static bool IsUsed(String[] usedBy, Func<String, String, String> escField, String iD)
        {
            String[][] table;
            String value = escField(ID, iD);
            bool ok = _dBProvider.DARetrieve(" SELECT " + String.Join(" + ", usedBy.Select(u => "(SELECT COUNT(*) FROM " + u + " = " + value + ")")), out table);
            return !ok || table == null || table.Length == 0 || DBToVarConverter.ToInt32(table[0][0]) > 0;
        }
        #endregion
    }
}
