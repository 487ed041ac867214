using System;
using DataAccessServices;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Tape_Customer] (băng hình của khách hàng); các dòng trả về theo thứ tự Tape_CustomerColumns.
    /// </summary>
    public static class Tape_CustomerDT
    {
        #region Fields
        private const String TABLE_NAME = "[Tape_Customer]";
        private const String ID = "[ID]";
        private const String TAPEID = "[TapeID]";
        private const String CUSTOMERID = "[CustomerID]";
        private const String FROMDATE = "[FromDate]";
        private const String TODATE = "[ToDate]";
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
                case TAPEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CUSTOMERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case FROMDATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case TODATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với Tape_CustomerColumns.All.
        /// </summary>
        public static bool GetTape_CustomersByCol(Tape_CustomerColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }
        #endregion
    }
}
