using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [AppUser] (người dùng); các dòng trả về theo thứ tự AppUserColumns.
    /// </summary>
    public static class AppUserDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[AppUser]";
        private const String ID = "[ID]";
        private const String USERNAME = "[UserName]";
        private const String PASSWORD = "[Password]";
        private const String EMPLOYEEID = "[EmployeeID]";
        private static readonly String[] COLUMNS = { ID, USERNAME, PASSWORD, EMPLOYEEID };
        /// <summary>
        /// Các bảng tham chiếu tới người dùng (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[AppUser_Group] WHERE [AppUserID]", "[Group_AppUser] WHERE [AppUserID]", "[User_Group] WHERE [UserID]", "[Permission] WHERE [AppUserID]", "[BookScheduler] WHERE [UserID]", "[Tape] WHERE [UserID]" };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EcsField(String field, String value)
        {
            switch (field)
            {
                case ID:
                case EMPLOYEEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case USERNAME:
                case PASSWORD: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với AppUserColumns.All.
        /// </summary>
        public static bool GetAppUsersByCol(AppUserColumns col, String value, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME;
            if (col != AppUserColumns.All)
            {
                String column = DTUtil.GetEnumName(typeof(AppUserColumns), col);
                query += " WHERE " + column + " = " + EcsField(column, value);
            }
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự AppUserColumns.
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
        /// true khi người dùng iD còn được bảng khác dùng, hoặc khi không đếm được.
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
