using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Promotion] (khuyến mãi); các dòng trả về theo thứ tự PromotionColumns.
    /// </summary>
    public static class PromotionDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Promotion]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String VALIDFROM = "[ValidFrom]";
        private const String VALIDTO = "[ValidTo]";
        private const String BLOCKID = "[BlockID]";
        private const String CUSTOMERID = "[CustomerID]";
        private const String CONTENT = "[Content]";
        private const String STYLE = "[Style]";
        private const String DISCOUNT = "[Discount]";
        private const String VALUE = "[Value]";
        private const String PRIORITYDISCOUNT = "[PriorityDiscount]";
        private const String ADSTYLE = "[AdStyle]";
        private const String CONTRACTID = "[ContractID]";
        private const String SECTIONID = "[SectionID]";
        private const String PROGRAMID = "[ProgramID]";
        /// <summary>
        /// Các cột theo thứ tự PromotionColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, VALIDFROM, VALIDTO, BLOCKID, CUSTOMERID, CONTENT, STYLE, DISCOUNT, VALUE, PRIORITYDISCOUNT, ADSTYLE, CONTRACTID, SECTIONID, PROGRAMID };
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
                case VALIDFROM: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case VALIDTO: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case BLOCKID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case CUSTOMERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case CONTENT: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case STYLE: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case DISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case VALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case PRIORITYDISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case ADSTYLE: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case CONTRACTID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case SECTIONID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case PROGRAMID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với PromotionColumns.All.
        /// </summary>
        public static bool GetPromotionsByCol(PromotionColumns col, String value, out String[][] table)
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
        /// Cột khóa của các bảng nối [Promotion_X] (cột ID, PromotionID và cột này; X là tên cột bỏ "ID").
        /// </summary>
        public const String LINK_CUSTOMER = CUSTOMERID, LINK_CONTRACT = CONTRACTID, LINK_SECTION = "[ContractSectionID]", LINK_PROGRAM = PROGRAMID, LINK_BLOCK = BLOCKID;
        public static readonly String[] LINKS = { LINK_CUSTOMER, LINK_CONTRACT, LINK_SECTION, LINK_PROGRAM, LINK_BLOCK };

        private static String LinkTable(String linkColumn)
        {
            return "[Promotion_" + linkColumn.Substring(1, linkColumn.Length - 4) + "]";
        }

        /// <summary>
        /// ID các dòng nối với khuyến mãi promotionID qua bảng nối của cột linkColumn.
        /// </summary>
        public static bool GetLinkedIDs(String linkColumn, String promotionID, out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT " + linkColumn + " FROM " + LinkTable(linkColumn) + " WHERE [PromotionID] = " + EscField(ID, promotionID), out table);
        }

        public static bool DeleteLinks(String linkColumn, String promotionID)
        {
            return _dBProvider.DAQuery(" DELETE FROM " + LinkTable(linkColumn) + " WHERE [PromotionID] = " + EscField(ID, promotionID));
        }

        public static bool InsertLink(String linkColumn, String promotionID, String linkedID)
        {
            return _dBProvider.DAQuery(" INSERT INTO " + LinkTable(linkColumn) + " ([ID], [PromotionID], " + linkColumn + ") VALUES ("
                + EscField(ID, Guid.NewGuid().ToString()) + ", " + EscField(ID, promotionID) + ", " + EscField(ID, linkedID) + ")");
        }
        #endregion
    }
}
