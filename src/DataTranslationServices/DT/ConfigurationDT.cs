using System;
using DataAccessServices;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Configuration] (cơ sở dữ liệu của các kênh và quy tắc book);
    /// các dòng trả về theo thứ tự ConfigurationColumns.
    /// </summary>
    public static class ConfigurationDT
    {
        #region Fields
        private const String TABLE_NAME = "[Configuration]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String DESCRIPTION = "[Description]";
        private const String VALUE = "[Value]";
        private static readonly String[] COLUMNS = { ID, CODE, DESCRIPTION, VALUE };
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
                case CODE:
                case DESCRIPTION:
                case VALUE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với ConfigurationColumns.All.
        /// </summary>
        public static bool GetConfigurationsByCol(ConfigurationColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự ConfigurationColumns.
        /// </summary>
        public static bool Insert(String[] data)
        {
            return TableDT.Insert(TABLE_NAME, COLUMNS, EscField, data);
        }

        /// <summary>
        /// Ghi các cột của dòng iD (data theo thứ tự ConfigurationColumns).
        /// </summary>
        public static bool UpdateByID(String iD, String[] data)
        {
            return TableDT.UpdateByID(TABLE_NAME, COLUMNS, EscField, iD, data);
        }
        #endregion
    }
}
