using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Audit] (nhật ký thay đổi); các dòng trả về theo thứ tự AuditColumns.
    /// </summary>
    public static class AuditDT
    {
        #region Fields
        private const String TABLE_NAME = "[Audit]";
        private const String ID = "[ID]";
        private const String RESOURCEID = "[ResourceID]";
        private const String USERNAME = "[UserName]";
        private const String DATE = "[Date]";
        private const String COMMAND = "[Command]";
        private const String OBJECTTYPE = "[ObjectType]";
        private const String OBJECTID = "[ObjectID]";
        private const String CHANGES = "[Changes]";
        private static readonly String[] COLUMNS = { ID, RESOURCEID, USERNAME, DATE, COMMAND, OBJECTTYPE, OBJECTID, CHANGES };
        /// <summary>
        /// Nhật ký luôn xếp theo thời điểm.
        /// </summary>
        private const String ORDER = " ORDER BY " + DATE;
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
                case OBJECTID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case RESOURCEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case DATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case COMMAND: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case USERNAME:
                case OBJECTTYPE:
                case CHANGES: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với AuditColumns.All.
        /// </summary>
        public static bool GetAuditsByCol(AuditColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table, ORDER);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự AuditColumns.
        /// </summary>
        public static bool Insert(String[] data)
        {
            return TableDT.Insert(TABLE_NAME, COLUMNS, EscField, data);
        }

        public static bool DeleteByID(String iD)
        {
            return TableDT.DeleteByID(TABLE_NAME, EscField, iD);
        }

        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return TableDT.Search(TABLE_NAME, EscField, filters, out table, ORDER);
        }
        #endregion
    }
}
