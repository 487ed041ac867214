using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [ProductCategory] (ngành hàng); các dòng trả về theo thứ tự ProductCategoryColumns.
    /// </summary>
    public static class ProductCategoryDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[ProductCategory]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String DESCIPTION = "[Desciption]";
        /// <summary>
        /// Các cột theo thứ tự ProductCategoryColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, DESCIPTION };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[Product] WHERE [ProductCategoryID]" };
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
                case CODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case NAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case DESCIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với ProductCategoryColumns.All.
        /// </summary>
        public static bool GetProductCategorysByCol(ProductCategoryColumns col, String value, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME;
            if (col != ProductCategoryColumns.All)
            {
                String column = DTUtil.GetEnumName(typeof(ProductCategoryColumns), col);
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

        public static bool DeleteByID(String iD)
        {
            return _dBProvider.DAQuery(" DELETE FROM " + TABLE_NAME + " WHERE " + ID + " = " + EcsField(ID, iD));
        }

        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT * FROM " + TABLE_NAME + SearchFilter.ToWhereClause(filters, EcsField), out table);
        }

        /// <summary>
        /// Các dòng có mã hoặc tên chứa text.
        /// </summary>
        public static bool SearchText(String text, out String[][] table)
        {
            String value = EcsField(NAME, "%" + text + "%");
            return _dBProvider.DARetrieve(" SELECT * FROM " + TABLE_NAME + " WHERE " + CODE + " LIKE " + value + " OR " + NAME + " LIKE " + value, out table);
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
