using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Tape] (băng hình); các dòng trả về theo thứ tự TapeColumns.
    /// </summary>
    public static class TapeDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Tape]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String DURATION = "[Duration]";
        private const String STATUS = "[Status]";
        private const String VALIDFROM = "[ValidFrom]";
        private const String VALIDTO = "[ValidTo]";
        private const String PRODUCTID = "[ProductID]";
        private const String ADDTYPEID = "[AddTypeID]";
        private const String DESCRIPTION = "[Description]";
        private const String CUSTOMERID = "[CustomerID]";
        private const String NAME = "[Name]";
        private const String CUSTOMERCODE = "[CustomerCode]";
        private const String PRODUCTCODE = "[ProductCode]";
        private const String ADTYPECODE = "[AdTypeCode]";
        private const String USERID = "[UserID]";
        private const String USERCODE = "[UserCode]";
        private const String CAMPAIGN = "[Campaign]";
        private const String MODIFIEDTIME = "[ModifiedTime]";
        /// <summary>
        /// Các cột theo thứ tự TapeColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, DURATION, STATUS, VALIDFROM, VALIDTO, PRODUCTID, ADDTYPEID, DESCRIPTION, CUSTOMERID, NAME, CUSTOMERCODE, PRODUCTCODE, ADTYPECODE, USERID, USERCODE, CAMPAIGN, MODIFIEDTIME };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[BookScheduler] WHERE [TapeID]", "[GRP] WHERE [TapeID]", "[Tape_Customer] WHERE [TapeID]" };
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
                case DURATION: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case VALIDFROM: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case VALIDTO: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case PRODUCTID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case ADDTYPEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CUSTOMERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case NAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CUSTOMERCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case PRODUCTCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case ADTYPECODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case USERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case USERCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CAMPAIGN: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case MODIFIEDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với TapeColumns.All.
        /// </summary>
        public static bool GetTapesByCol(TapeColumns col, String value, out String[][] table)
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

        /// <summary>
        /// Số spot (trạng thái 0, 1, 4) của băng hình trong ngày bookDate.
        /// </summary>
        public static bool GetNumberSpotsInDate(String tapeID, String bookDate, out String[][] table)
        {
            String query = " SELECT COUNT(*) FROM [Spot] sp, [BookScheduler] bs"
                + " WHERE sp.[BookScheudlerID] = bs.[ID] AND bs.[TapeID] = " + EscField(ID, tapeID)
                + " AND DATEDIFF(d, sp.[BookDate], " + EscField(MODIFIEDTIME, bookDate) + ") = 0"
                + " AND sp.[Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Ghi campaign của băng hình.
        /// </summary>
        public static bool UpdateCampaign(String iD, String campaign)
        {
            return _dBProvider.DAQuery(" UPDATE " + TABLE_NAME + " SET " + CAMPAIGN + " = " + EscField(CAMPAIGN, campaign)
                + " WHERE " + ID + " = " + EscField(ID, iD));
        }
        #endregion
    }
}
