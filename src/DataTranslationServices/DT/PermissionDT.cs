using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Permission] (phân quyền); các dòng trả về theo thứ tự PermissionColumns.
    /// </summary>
    public static class PermissionDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Permission]";
        private const String ID = "[ID]";
        private const String PERMISSIONTYPE = "[PermissionType]";
        private const String RESOURCEID = "[ResourceID]";
        private const String GROUPID = "[GroupID]";
        private const String APPUSERID = "[AppUserID]";
        private const String VALIDFROM = "[ValidFrom]";
        private const String VALIDTO = "[ValidTo]";
        private static readonly String[] COLUMNS = { ID, PERMISSIONTYPE, RESOURCEID, GROUPID, APPUSERID, VALIDFROM, VALIDTO };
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
                case RESOURCEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case GROUPID:
                case APPUSERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case PERMISSIONTYPE: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case VALIDFROM:
                case VALIDTO: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với PermissionColumns.All.
        /// </summary>
        public static bool GetPermissionsByCol(PermissionColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự PermissionColumns.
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
        /// Quyền còn hiệu lực lúc now của người dùng userID, cấp thẳng hoặc qua nhóm: mỗi dòng là
        /// mã tài nguyên, quyền có trên tài nguyên (Type) và quyền được cấp (PermissionType).
        /// </summary>
        public static bool GetGrantsOfUser(String userID, String now, out String[][] table)
        {
            String user = EscField(ID, userID), time = EscField(VALIDFROM, now);
            return _dBProvider.DARetrieve(" SELECT r.[Code], r.[Type], p." + PERMISSIONTYPE + " FROM " + TABLE_NAME + " p INNER JOIN [Resource] r ON r.[ID] = p." + RESOURCEID
                + " WHERE (p." + APPUSERID + " = " + user + " OR p." + GROUPID + " IN (SELECT [GroupID] FROM [AppUser_Group] WHERE [AppUserID] = " + user + "))"
                + " AND (p." + VALIDFROM + " IS NULL OR p." + VALIDFROM + " <= " + time + ") AND (p." + VALIDTO + " IS NULL OR p." + VALIDTO + " >= " + time + ")", out table);
        }
        #endregion
    }
}
