using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Audit] (nhật ký thay đổi); các dòng trả về theo thứ tự AuditColumns.
    /// </summary>
    public static class AuditDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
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
        public static String EcsField(String field, String value)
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
            String query = " SELECT * FROM " + TABLE_NAME;
            if (col != AuditColumns.All)
            {
                String column = DTUtil.GetEnumName(typeof(AuditColumns), col);
                query += " WHERE " + column + " = " + EcsField(column, value);
            }
            return _dBProvider.DARetrieve(query + ORDER, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự AuditColumns.
        /// </summary>
        public static bool Insert(String[] data)
        {
            return _dBProvider.DAQuery(" INSERT INTO " + TABLE_NAME + " (" + String.Join(", ", COLUMNS) + ") VALUES ("
                + String.Join(", ", COLUMNS.Select((c, i) => EcsField(c, data[i]))) + ")");
        }

        public static bool DeleteByID(String iD)
        {
            return _dBProvider.DAQuery(" DELETE FROM " + TABLE_NAME + " WHERE " + ID + " = " + EcsField(ID, iD));
        }

        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT * FROM " + TABLE_NAME + SearchFilter.ToWhereClause(filters, EcsField) + ORDER, out table);
        }
        #endregion
    }
}
