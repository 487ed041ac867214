using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Product] (sản phẩm); các dòng trả về theo thứ tự ProductColumns.
    /// </summary>
    public static class ProductDT
    {
        #region Fields
        private const String TABLE_NAME = "[Product]";
        private const String ID = "[ID]";
        private const String PRODUCTCATEGORYID = "[ProductCategoryID]";
        private const String CODE = "[Code]";
        private const String DESCRIPTION = "[Description]";
        private const String BRANDNAME = "[BrandName]";
        private const String NAME = "[Name]";
        /// <summary>
        /// Các cột theo thứ tự ProductColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, PRODUCTCATEGORYID, CODE, DESCRIPTION, BRANDNAME, NAME };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[Tape] WHERE [ProductID]" };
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
                case PRODUCTCATEGORYID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case BRANDNAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case NAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với ProductColumns.All.
        /// </summary>
        public static bool GetProductsByCol(ProductColumns col, String value, out String[][] table)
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
        /// true khi dòng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }
        #endregion
    }
}
