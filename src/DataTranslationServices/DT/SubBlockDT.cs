using System;
using DataAccessServices;
using DataTranslationServices;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [SubBlock] (block con, CUT); các dòng trả về theo thứ tự SubBlockColumns.
    /// </summary>
    public static class SubBlockDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[SubBlock]";
        private const String ID = "[ID]";
        private const String PRINTEDNAME = "[PrintedName]";
        private const String NAME = "[Name]";
        private const String BLOCKID = "[BlockID]";
        private const String ORDER = "[Order]";
        private const String MAXDURATION = "[MaxDuration]";
        private const String STARTDATE = "[StartDate]";
        private const String ENDDATE = "[EndDate]";
        private const String STATUS = "[Status]";
        private const String STARTTIME = "[StartTime]";
        private const String ENDTIME = "[EndTime]";
        private const String PRICEID = "[PriceID]";
        private const String PRIORITYPOLICYID = "[PriorityPolicyID]";
        private const String DESCRIPTION = "[Description]";
        /// <summary>
        /// Các cột theo thứ tự SubBlockColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, PRINTEDNAME, NAME, BLOCKID, ORDER, MAXDURATION, STARTDATE, ENDDATE, STATUS, STARTTIME, ENDTIME, PRICEID, PRIORITYPOLICYID, DESCRIPTION };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[Slot] WHERE [SubBlockID]" };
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
                case ID: case BLOCKID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case PRINTEDNAME: case NAME: case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case ORDER: case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case MAXDURATION: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case STARTDATE: case ENDDATE: case STARTTIME: case ENDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case PRICEID: case PRIORITYPOLICYID: return DBVar.EscByVarType(value == Guid.Empty.ToString() ? null : value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với SubBlockColumns.All.
        /// </summary>
        public static bool GetSubBlocksByCol(SubBlockColumns col, String value, out String[][] table)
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
        /// true khi dòng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }

        /// <summary>
        /// Các block con của block blockID có thời gian hiệu lực giao với [fromDate, toDate], theo giờ bắt đầu,
        /// thứ tự và tên.
        /// </summary>
        public static bool GetSubBlocksInBlock(String blockID, String fromDate, String toDate, out String[][] table)
        {
            String query = " SELECT * FROM " + TABLE_NAME + " WHERE " + BLOCKID + " = " + EscField(BLOCKID, blockID)
                + " AND " + STARTDATE + " <= " + EscField(STARTDATE, toDate) + " AND " + ENDDATE + " >= " + EscField(ENDDATE, fromDate)
                + " ORDER BY " + STARTTIME + ", " + ORDER + ", " + NAME;
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Tổng thời lượng băng (giây) của các spot còn hiệu lực (trạng thái 0, 1, 4) đặt từ fromDate đến trước
        /// toDate trong các block con có cột col (ID hoặc BlockID) bằng value; chỉ của khách hàng customerID khi
        /// khác null, chỉ các spot ưu tiên (vị trí khác 'A') khi priorityOnly. Ô kết quả rỗng khi không có spot.
        /// </summary>
        public static bool GetBookedDur(SubBlockColumns col, String value, String customerID, String fromDate, String toDate, bool priorityOnly, out String[][] table)
        {
            String column = DTUtil.GetEnumName(typeof(SubBlockColumns), col);
            String query = " SELECT SUM(t.[Duration]) FROM [Spot] sp INNER JOIN [Slot] sl ON sl.[ID] = sp.[SlotID]"
                + " INNER JOIN " + TABLE_NAME + " sb ON sb.[ID] = sl.[SubBlockID]"
                + " INNER JOIN [BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID]"
                + " INNER JOIN [Contract] c ON c.[ID] = bs.[ContractID]"
                + " INNER JOIN [Tape] t ON t.[ID] = bs.[TapeID]"
                + " WHERE sb." + column + " = " + EscField(column, value) + " AND sp.[Status] IN (0, 1, 4)"
                + " AND sp.[BookDate] >= " + EscField(STARTDATE, fromDate) + " AND sp.[BookDate] < " + EscField(STARTDATE, toDate)
                + (customerID == null ? "" : " AND c.[CustomerID] = " + EscField(ID, customerID))
                + (priorityOnly ? " AND sp.[Position] <> 'A'" : "");
            return _dBProvider.DARetrieve(query, out table);
        }
        #endregion
    }
}
