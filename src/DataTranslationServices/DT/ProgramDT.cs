using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Program] (chương trình); các dòng trả về theo thứ tự ProgramColumns.
    /// </summary>
    public static class ProgramDT
    {
        #region Fields
        private const String TABLE_NAME = "[Program]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String STARTTIME = "[StartTime]";
        private const String ENDTIME = "[EndTime]";
        private const String DESCRIPTION = "[Description]";
        private const String BLOCKID = "[BlockID]";
        private const String MO = "[Mo]";
        private const String TU = "[Tu]";
        private const String WE = "[We]";
        private const String TH = "[Th]";
        private const String FR = "[Fr]";
        private const String SA = "[Sa]";
        private const String SU = "[Su]";
        /// <summary>
        /// Các cột theo thứ tự ProgramColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, STARTTIME, ENDTIME, DESCRIPTION, BLOCKID, MO, TU, WE, TH, FR, SA, SU };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[Slot] WHERE [ProgramID]", "[Promotion] WHERE [ProgramID]", "[Promotion_Program] WHERE [ProgramID]" };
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
                case CODE: case NAME: case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case STARTTIME: case ENDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case MO: case TU: case WE: case TH: case FR: case SA: case SU: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với ProgramColumns.All.
        /// </summary>
        public static bool GetProgramsByCol(ProgramColumns col, String value, out String[][] table)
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
        /// Các dòng có mã hoặc tên chứa text, theo thứ tự mã.
        /// </summary>
        public static bool SearchText(String text, out String[][] table)
        {
            return TableDT.SearchText(TABLE_NAME, EscField, text, out table, " ORDER BY " + CODE);
        }

        /// <summary>
        /// true khi dòng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }
        #endregion
    }
}
