using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [GRP] (GRP đặt mua theo băng, điều khoản, tháng); các dòng trả về theo thứ tự GRPColumns.
    /// </summary>
    public static class GRPDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[GRP]";
        private const String ID = "[ID]";
        private const String TAPEID = "[TapeID]";
        private const String CONTRACTSECTIONID = "[ContractSectionID]";
        private const String REQUESTGRP = "[RequestGRP]";
        private const String GPRP = "[GPRP]";
        private const String MAXGRP = "[MaxGRP]";
        private const String MAXGRPPERCENT = "[MaxGRPPercent]";
        private const String CPRP = "[CPRP]";
        private const String NOTE = "[Note]";
        private const String BOOKMONTH = "[BookMonth]";
        private const String PURCHASEGRP = "[PurchaseGRP]";
        /// <summary>
        /// Các cột theo thứ tự GRPColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, TAPEID, CONTRACTSECTIONID, REQUESTGRP, GPRP, MAXGRP, MAXGRPPERCENT, CPRP, NOTE, BOOKMONTH, PURCHASEGRP };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: case TAPEID: case CONTRACTSECTIONID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case REQUESTGRP: case GPRP: case MAXGRP: case MAXGRPPERCENT: case CPRP: case PURCHASEGRP:
                    return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case NOTE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case BOOKMONTH: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với GRPColumns.All.
        /// </summary>
        public static bool GetGRPsByCol(GRPColumns col, String value, out String[][] table)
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

        /// <summary>
        /// Xóa dòng iD.
        /// </summary>
        public static bool DeleteByID(String iD)
        {
            return TableDT.DeleteByID(TABLE_NAME, EscField, iD);
        }

        /// <summary>
        /// Các dòng thỏa mọi điều kiện tìm kiếm.
        /// </summary>
        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return TableDT.Search(TABLE_NAME, EscField, filters, out table);
        }

        /// <summary>
        /// Đơn giá một điểm GRP (CPRP) thực tế của băng có mã tapeCode trong ngày date: CPRP của các GRP đặt mua của
        /// băng cho tháng chứa ngày đó, mỗi GRP một dòng một ô; không có dòng nào khi băng không đặt GRP tháng đó.
        /// </summary>
        public static bool CalculateActualCPP(String tapeCode, String date, out String[][] table)
        {
            String month = EscField(BOOKMONTH, date);
            String query = " SELECT g." + CPRP + " FROM " + TABLE_NAME + " g INNER JOIN [Tape] t ON t.[ID] = g." + TAPEID
                + " WHERE t.[Code] = " + DBVar.EscByVarType(tapeCode, DBVar.Type.DBString, DBVar.DBNull.NotAble) + " AND g." + CPRP + " IS NOT NULL"
                + " AND YEAR(g." + BOOKMONTH + ") = YEAR(" + month + ") AND MONTH(g." + BOOKMONTH + ") = MONTH(" + month + ")"
                + " ORDER BY g." + BOOKMONTH;
            return _dBProvider.DARetrieve(query, out table);
        }
        #endregion
    }
}
