using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [PaymentTerm] (đợt thanh toán); các dòng trả về theo thứ tự PaymentTermColumns.
    /// </summary>
    public static class PaymentTermDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[PaymentTerm]";
        private const String ID = "[ID]";
        private const String SECTIONID = "[SectionID]";
        private const String PAYMENTDATE = "[PaymentDate]";
        private const String AMOUNT = "[Amount]";
        private const String CURRENCY = "[Currency]";
        /// <summary>
        /// Các cột theo thứ tự PaymentTermColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, SECTIONID, PAYMENTDATE, AMOUNT, CURRENCY };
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
                case SECTIONID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case PAYMENTDATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case AMOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case CURRENCY: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với PaymentTermColumns.All.
        /// </summary>
        public static bool GetPaymentTermsByCol(PaymentTermColumns col, String value, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME;
            if (col != PaymentTermColumns.All)
            {
                String column = DTUtil.GetEnumName(typeof(PaymentTermColumns), col);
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
        #endregion
    }
}
