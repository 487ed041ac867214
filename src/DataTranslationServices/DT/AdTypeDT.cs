using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [AdType] (hình thức quảng cáo); các dòng trả về theo thứ tự AdTypeColumns.
    /// </summary>
    public static class AdTypeDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[AdType]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String STYLE = "[Style]";
        private const String DESCRIPTION = "[Description]";
        /// <summary>
        /// Các cột theo thứ tự AdTypeColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, STYLE, DESCRIPTION };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[Tape] WHERE [AddTypeID]", "[AdType_Price] WHERE [AdTypeID]" };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EcsField(String field, String value)
        {
            switch (field)
            {
                case ID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CODE: case NAME: case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case STYLE: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với AdTypeColumns.All.
        /// </summary>
        public static bool GetAdTypesByCol(AdTypeColumns col, String value, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME;
            if (col != AdTypeColumns.All)
            {
                String column = DTUtil.GetEnumName(typeof(AdTypeColumns), col);
                query += " WHERE " + column + " = " + EcsField(column, value);
            }
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự COLUMNS.
        /// </summary>
        public static bool Insert(String[] data)
        {
            String query = " INSERT INTO " + TABLE_NAME + " (" + String.Join(", ", COLUMNS) + ") VALUES ("
                + String.Join(", ", COLUMNS.Select((c, i) => EcsField(c, data[i]))) + ")";
            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// Ghi mọi cột trừ ID (data[0] không dùng) của dòng iD.
        /// </summary>
        public static bool UpdateByID(String iD, String[] data)
        {
            String query = " UPDATE " + TABLE_NAME + " SET "
                + String.Join(", ", COLUMNS.Skip(1).Select((c, i) => c + " = " + EcsField(c, data[i + 1])))
                + " WHERE " + ID + " = " + EcsField(ID, iD);
            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// Xóa dòng iD.
        /// </summary>
        public static bool DeleteByID(String iD)
        {
            return _dBProvider.DAQuery(" DELETE FROM " + TABLE_NAME + " WHERE " + ID + " = " + EcsField(ID, iD));
        }

        /// <summary>
        /// Các dòng thỏa mọi điều kiện tìm kiếm.
        /// </summary>
        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT * FROM " + TABLE_NAME + SearchFilter.ToWhereClause(filters, EcsField), out table);
        }

        /// <summary>
        /// Các dòng có mã hoặc tên chứa text, theo thứ tự mã.
        /// </summary>
        public static bool SearchText(String text, out String[][] table)
        {
            String value = EcsField(NAME, "%" + text + "%");
            return _dBProvider.DARetrieve(" SELECT * FROM " + TABLE_NAME + " WHERE " + CODE + " LIKE " + value + " OR " + NAME + " LIKE " + value + " ORDER BY " + CODE, out table);
        }

        /// <summary>
        /// true khi dòng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            String[][] table;
            String value = EcsField(ID, iD);
            bool ok = _dBProvider.DARetrieve(" SELECT " + String.Join(" + ", USED_BY.Select(u => "(SELECT COUNT(*) FROM " + u + " = " + value + ")")), out table);
            return !ok || table == null || table.Length == 0 || DBToVarConverter.ToInt32(table[0][0]) > 0;
        }
        #endregion
    }
}
