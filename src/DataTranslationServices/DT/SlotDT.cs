using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [Slot]; các dòng trả về theo thứ tự SlotColumns.
    /// </summary>
    public static class SlotDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[Slot]";
        private const String ID = "[ID]";
        private const String SUBBLOCKID = "[SubBlockID]";
        private const String PRICEID = "[PriceID]";
        private const String PRIORITYPOLICYID = "[PriorityPolicyID]";
        private const String WEEKDAY = "[WeekDay]";
        private const String STARTDATE = "[StartDate]";
        private const String ENDDATE = "[EndDate]";
        private const String ISSUEDATE = "[IssueDate]";
        private const String DESCRIPTION = "[Description]";
        private const String PROGRAMID = "[ProgramID]";
        /// <summary>
        /// Các cột theo thứ tự SlotColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, SUBBLOCKID, PRICEID, PRIORITYPOLICYID, WEEKDAY, STARTDATE, ENDDATE, ISSUEDATE, DESCRIPTION, PROGRAMID };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[Spot] WHERE [SlotID]" };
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
                case ID: case SUBBLOCKID: case PRICEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case PRIORITYPOLICYID: case PROGRAMID: return DBVar.EscByVarType(value == Guid.Empty.ToString() ? null : value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case WEEKDAY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case STARTDATE: case ENDDATE: case ISSUEDATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với SlotColumns.All.
        /// </summary>
        public static bool GetSlotsByCol(SlotColumns col, String value, out String[][] table)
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
        /// true khi dòng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }

        /// <summary>
        /// Các slot của block con tên cutName phát vào thứ weekDay và áp dụng vào ngày date, slot ban hành sau
        /// cùng trước.
        /// </summary>
        public static bool GetSlotsOfCUTOnDate(String cutName, String weekDay, String date, out String[][] table)
        {
            String query = " SELECT sl.* FROM " + TABLE_NAME + " sl INNER JOIN [SubBlock] sb ON sb.[ID] = sl." + SUBBLOCKID
                + " WHERE sb.[Name] = " + DBVar.EscByVarType(cutName, DBVar.Type.DBString, DBVar.DBNull.NotAble)
                + " AND sl." + WEEKDAY + " = " + EscField(WEEKDAY, weekDay)
                + " AND sl." + STARTDATE + " <= " + EscField(STARTDATE, date) + " AND sl." + ENDDATE + " >= " + EscField(ENDDATE, date)
                + " ORDER BY sl." + ISSUEDATE + " DESC";
            return _dBProvider.DARetrieve(query, out table);
        }
        #endregion
    }
}
