using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Block]; các dòng trả về theo thứ tự BlockColumns.
    /// </summary>
    public static class BlockDT
    {
        #region Fields
        private const String TABLE_NAME = "[Block]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String PRINTEDNAME = "[PrintedName]";
        private const String DAYSESSIONID = "[DaySessionID]";
        private const String BLOCKGROUPID = "[BlockGroupID]";
        private const String PRICEID = "[PriceID]";
        private const String PRIORITYPOLICYID = "[PriorityPolicyID]";
        private const String MAXBOOKDURATION = "[MaxBookDuration]";
        private const String VALIDFROM = "[ValidFrom]";
        private const String VALIDTO = "[ValidTo]";
        private const String STATUS = "[Status]";
        private const String DISCOUNT = "[Discount]";
        private const String DESCRIPTION = "[Description]";
        private const String ISGOLDEN = "[IsGolden]";
        private const String STARTTIME = "[StartTime]";
        private const String ENDTIME = "[EndTime]";
        /// <summary>
        /// Các cột theo thứ tự BlockColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, PRINTEDNAME, DAYSESSIONID, BLOCKGROUPID, PRICEID, PRIORITYPOLICYID, MAXBOOKDURATION, VALIDFROM, VALIDTO, STATUS, DISCOUNT, DESCRIPTION, ISGOLDEN, STARTTIME, ENDTIME };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[BlockNames] WHERE [BlockID]", "[SubBlock] WHERE [BlockID]", "[Contract] WHERE [BlockID]", "[Program] WHERE [BlockID]", "[Promotion] WHERE [BlockID]", "[Promotion_Block] WHERE [BlockID]", "[Quota] WHERE [BlockID]" };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ; Guid.Empty của cột tham
        /// chiếu không bắt buộc thành NULL.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: case DAYSESSIONID: case BLOCKGROUPID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CODE: case NAME: case PRINTEDNAME: case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case PRICEID: case PRIORITYPOLICYID: return DBVar.EscByVarType(value == Guid.Empty.ToString() ? null : value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case MAXBOOKDURATION: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case VALIDFROM: case VALIDTO: case STARTTIME: case ENDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case STATUS: case DISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case ISGOLDEN: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với BlockColumns.All.
        /// </summary>
        public static bool GetBlocksByCol(BlockColumns col, String value, out String[][] table)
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
