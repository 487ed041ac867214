using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [AppUser] (người dùng); các dòng trả về theo thứ tự AppUserColumns.
    /// </summary>
    public static class AppUserDT
    {
        #region Fields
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
        public static String EscField(String field, String value)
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
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự AppUserColumns.
        /// </summary>
        public static bool Insert(String[] data)
        {
            return TableDT.Insert(TABLE_NAME, COLUMNS, EscField, data);
        }

        /// <summary>
        /// Ghi mọi cột trừ ID (data[0] không dùng) của dòng iD.
        /// </summary>
        public static bool UpdateByID(String iD, String[] data)
        {
            return TableDT.UpdateByID(TABLE_NAME, COLUMNS, EscField, iD, data);
        }

        public static bool DeleteByID(String iD)
        {
            return TableDT.DeleteByID(TABLE_NAME, EscField, iD);
        }

        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return TableDT.Search(TABLE_NAME, EscField, filters, out table);
        }

        /// <summary>
        /// true khi người dùng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }
        #endregion
    }
}
