using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Quota] (hạn ngạch); các dòng trả về theo thứ tự QuotaColumns.
    /// </summary>
    public static class QuotaDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Quota]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String CUSTOMERID = "[CustomerID]";
        private const String BLOCKID = "[BlockID]";
        private const String STARTTIME = "[StartTime]";
        private const String ENDTIME = "[EndTime]";
        private const String GOLDENPERCENT = "[GoldenPercent]";
        private const String GOLDENSPOT = "[GoldenSpot]";
        private const String PRIORITYPERCENT = "[PriorityPercent]";
        private const String PRIORITYSPOT = "[PrioritySpot]";
        private const String DESCRIPTION = "[Description]";
        private const String STATUS = "[Status]";
        private const String DISCOUNT = "[Discount]";
        private const String GOLDENPERCENTBL = "[GoldenPercentBL]";
        private const String PRIORITYPERCENTBL = "[PriorityPercentBL]";
        /// <summary>
        /// Các cột theo thứ tự QuotaColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, CUSTOMERID, BLOCKID, STARTTIME, ENDTIME, GOLDENPERCENT, GOLDENSPOT, PRIORITYPERCENT, PRIORITYSPOT, DESCRIPTION, STATUS, DISCOUNT, GOLDENPERCENTBL, PRIORITYPERCENTBL };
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
                case CODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case NAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CUSTOMERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case BLOCKID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case STARTTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case ENDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case GOLDENPERCENT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case GOLDENSPOT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case PRIORITYPERCENT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case PRIORITYSPOT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case DISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case GOLDENPERCENTBL: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case PRIORITYPERCENTBL: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với QuotaColumns.All.
        /// </summary>
        public static bool GetQuotasByCol(QuotaColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự COLUMNS.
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
        /// Hạn ngạch của khách hàng customerID cùng các hạn ngạch chung (không gắn khách hàng nào).
        /// </summary>
        public static bool GetQuotasOfCustomer(String customerID, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME + " WHERE " + CUSTOMERID + " = " + EscField(CUSTOMERID, customerID)
                + " OR " + CUSTOMERID + " IS NULL OR " + CUSTOMERID + " = " + EscField(CUSTOMERID, Guid.Empty.ToString());
            return _dBProvider.DARetrieve(query, out table);
        }
        #endregion
    }
}
