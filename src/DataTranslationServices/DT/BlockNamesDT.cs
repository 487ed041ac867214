using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [BlockNames] (tên block theo thời gian); các dòng trả về theo thứ tự BlockNamesColumns.
    /// </summary>
    public static class BlockNamesDT
    {
        #region Fields
        private const String TABLE_NAME = "[BlockNames]";
        private const String ID = "[ID]";
        private const String NAME = "[Name]";
        private const String DESCRIPTION = "[Description]";
        private const String BLOCKID = "[BlockID]";
        private const String STARTDATE = "[StartDate]";
        private const String ENDDATE = "[EndDate]";
        private const String STARTTIME = "[StartTime]";
        private const String ENDTIME = "[EndTime]";
        /// <summary>
        /// Các cột theo thứ tự BlockNamesColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, NAME, DESCRIPTION, BLOCKID, STARTDATE, ENDDATE, STARTTIME, ENDTIME };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: case BLOCKID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case NAME: case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case STARTDATE: case ENDDATE: case STARTTIME: case ENDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với BlockNamesColumns.All.
        /// </summary>
        public static bool GetBlockNamessByCol(BlockNamesColumns col, String value, out String[][] table)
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
        #endregion
    }
}
