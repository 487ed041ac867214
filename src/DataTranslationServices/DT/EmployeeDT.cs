using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Employee] (nhân viên); các dòng trả về theo thứ tự EmployeeColumns.
    /// </summary>
    public static class EmployeeDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Employee]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String ADDRESS = "[Address]";
        private const String PHONE = "[Phone]";
        private const String DESCRIPTION = "[Description]";
        private static readonly String[] COLUMNS = { ID, CODE, NAME, ADDRESS, PHONE, DESCRIPTION };
        /// <summary>
        /// Các bảng tham chiếu tới nhân viên (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[AppUser] WHERE [EmployeeID]", "[Contract] WHERE [EmployeeID]" };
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
                case CODE:
                case NAME:
                case ADDRESS:
                case PHONE:
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với EmployeeColumns.All.
        /// </summary>
        public static bool GetEmployeesByCol(EmployeeColumns col, String value, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME;
            if (col != EmployeeColumns.All)
            {
                String column = DTUtil.GetEnumName(typeof(EmployeeColumns), col);
                query += " WHERE " + column + " = " + EcsField(column, value);
            }
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự EmployeeColumns.
        /// </summary>
        public static bool Insert(String[] data)
        {
            return _dBProvider.DAQuery(" INSERT INTO " + TABLE_NAME + " (" + String.Join(", ", COLUMNS) + ") VALUES ("
                + String.Join(", ", COLUMNS.Select((c, i) => EcsField(c, data[i]))) + ")");
        }

        /// <summary>
        /// Ghi mọi cột trừ ID (data[0] không dùng) của dòng iD.
        /// </summary>
        public static bool UpdateByID(String iD, String[] data)
        {
            return _dBProvider.DAQuery(" UPDATE " + TABLE_NAME + " SET "
                + String.Join(", ", COLUMNS.Skip(1).Select((c, i) => c + " = " + EcsField(c, data[i + 1])))
                + " WHERE " + ID + " = " + EcsField(ID, iD));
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
        /// true khi nhân viên iD còn được bảng khác dùng, hoặc khi không đếm được.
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
