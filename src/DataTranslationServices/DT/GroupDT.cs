using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Group] (nhóm người dùng); các dòng trả về theo thứ tự GroupColumns.
    /// </summary>
    public static class GroupDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Group]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String DESCRIPTION = "[Description]";
        /// <summary>
        /// Bảng nối người dùng - nhóm.
        /// </summary>
        private const String LINK_TABLE = "[AppUser_Group]";
        private static readonly String[] COLUMNS = { ID, CODE, NAME, DESCRIPTION };
        /// <summary>
        /// Các bảng tham chiếu tới nhóm người dùng (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[AppUser_Group] WHERE [GroupID]", "[Group_AppUser] WHERE [GroupID]", "[User_Group] WHERE [GroupID]", "[Permission] WHERE [GroupID]" };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CODE:
                case NAME:
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với GroupColumns.All.
        /// </summary>
        public static bool GetGroupsByCol(GroupColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự GroupColumns.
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
        /// Các dòng có mã hoặc tên chứa text.
        /// </summary>
        public static bool SearchText(String text, out String[][] table)
        {
            return TableDT.SearchText(TABLE_NAME, EscField, text, out table);
        }

        /// <summary>
        /// Người dùng (các cột theo thứ tự AppUserColumns) thuộc nhóm groupID.
        /// </summary>
        public static bool GetUsersOfGroup(String groupID, out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT u.* FROM [AppUser] u INNER JOIN " + LINK_TABLE + " ug ON ug.[AppUserID] = u.[ID] WHERE ug.[GroupID] = " + EscField(ID, groupID), out table);
        }

        /// <summary>
        /// Bỏ mọi người dùng khỏi nhóm groupID.
        /// </summary>
        public static bool DeleteUsersOfGroup(String groupID)
        {
            return _dBProvider.DAQuery(" DELETE FROM " + LINK_TABLE + " WHERE [GroupID] = " + EscField(ID, groupID));
        }

        /// <summary>
        /// Đưa người dùng userID vào nhóm groupID.
        /// </summary>
        public static bool InsertUserOfGroup(String groupID, String userID)
        {
            return _dBProvider.DAQuery(" INSERT INTO " + LINK_TABLE + " ([AppUserID], [GroupID]) VALUES (" + EscField(ID, userID) + ", " + EscField(ID, groupID) + ")");
        }

        /// <summary>
        /// Số nhóm có mã code mà người dùng userID thuộc về.
        /// </summary>
        public static bool CountGroupsOfUserByCode(String userID, String code, out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT COUNT(*) FROM " + LINK_TABLE + " ug INNER JOIN " + TABLE_NAME + " g ON g.[ID] = ug.[GroupID] WHERE ug.[AppUserID] = "
                + EscField(ID, userID) + " AND g." + CODE + " = " + EscField(CODE, code), out table);
        }

        /// <summary>
        /// true khi nhóm người dùng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }
        #endregion
    }
}
