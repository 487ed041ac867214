using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [DailySchedule] (lịch phát sóng ngày, thứ tự DailyScheduleColumns), các số liệu spot
    /// trong ngày và lịch phát sóng chi tiết của một kênh trong ngày (thứ tự DailySchOrdColumns).
    /// </summary>
    public static class DailyScheduleDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[DailySchedule]";
        private const String ID = "[ID]";
        private const String CHANELID = "[ChanelID]";
        private const String DATE = "[Date]";
        private const String STATUS = "[Status]";
        private const String DESCRIPTION = "[Description]";
        /// <summary>
        /// Các cột theo thứ tự DailyScheduleColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CHANELID, DATE, STATUS, DESCRIPTION };
        /// <summary>
        /// Spot còn hiệu lực được tính vào số liệu (như các phép đếm của SpotDT).
        /// </summary>
        private const String VALID_SPOTS = " AND sp.[Status] IN (0, 1, 4)";
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: case CHANELID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case DATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với DailyScheduleColumns.All.
        /// </summary>
        public static bool GetDailySchedulesByCol(DailyScheduleColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Lịch phát sóng của kênh có mã chanelCode trong ngày date.
        /// </summary>
        public static bool GetByChanelCodeAndDate(String chanelCode, String date, out String[][] table)
        {
            String query = " SELECT ds.* FROM " + TABLE_NAME + " ds INNER JOIN [Chanel] ch ON ch.[ID] = ds." + CHANELID
                + " WHERE ch.[Code] = " + DBVar.EscByVarType(chanelCode, DBVar.Type.DBString, DBVar.DBNull.NotAble)
                + " AND DATEDIFF(d, ds." + DATE + ", " + EscField(DATE, date) + ") = 0";
            return _dBProvider.DARetrieve(query, out table);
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
        /// Một dòng: số spot và tổng thời lượng băng (giây, rỗng khi không có spot) đã đặt trong ngày date, của
        /// băng hình id, hoặc của khách hàng id (chủ hợp đồng của lịch book) khi byCustomer.
        /// </summary>
        public static bool GetBookedInDate(bool byCustomer, String id, String date, out String[][] table)
        {
            String query = " SELECT COUNT(*), SUM(t.[Duration]) FROM [Spot] sp INNER JOIN [BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID]"
                + " INNER JOIN [Tape] t ON t.[ID] = bs.[TapeID] INNER JOIN [Contract] c ON c.[ID] = bs.[ContractID]"
                + " WHERE " + (byCustomer ? "c.[CustomerID]" : "bs.[TapeID]") + " = " + EscField(ID, id)
                + " AND DATEDIFF(d, sp.[BookDate], " + EscField(DATE, date) + ") = 0" + VALID_SPOTS;
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Một ô: số spot trong ngày date ở CUT subBlockID có băng thuộc hình thức quảng cáo kiểu style.
        /// </summary>
        public static bool GetStyleNumInDateOfCUT(String subBlockID, String date, int style, out String[][] table)
        {
            String query = " SELECT COUNT(*) FROM [Spot] sp INNER JOIN [Slot] sl ON sl.[ID] = sp.[SlotID]"
                + " INNER JOIN [BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID] INNER JOIN [Tape] t ON t.[ID] = bs.[TapeID]"
                + " INNER JOIN [AdType] a ON a.[ID] = t.[AddTypeID]"
                + " WHERE sl.[SubBlockID] = " + EscField(ID, subBlockID) + " AND a.[Style] = " + DBVar.EscByVarType(style.ToString(), DBVar.Type.DBInt32, DBVar.DBNull.NotAble)
                + " AND DATEDIFF(d, sp.[BookDate], " + EscField(DATE, date) + ") = 0" + VALID_SPOTS;
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Lịch phát sóng chi tiết ngày date của kênh chanelCode: mỗi spot còn hiệu lực (trạng thái 0, 1, 4) một dòng theo thứ tự cột
        /// DailySchOrdColumns (StartTime/EndTime là giờ của block; AdType là mã hình thức, IntAdStyle kiểu của nó),
        /// xếp theo giờ block, block, thứ tự CUT rồi thứ tự spot.
        /// </summary>
        public static bool GetDailySchOrd(String chanelCode, String date, out String[][] table)
        {
            String query = " SELECT b.[StartTime], b.[EndTime], p.[Name], p.[BrandName], a.[Code], pc.[Name], ds.[Name], b.[Code], sb.[Name],"
                + " c.[Code], cs.[Code], bs.[Code], sp.[ID], sp.[Pending], sp.[Position], sp.[IsBroadcast], sp.[Note], sp.[ScheduleTime],"
                + " sp.[BroadcastTime], t.[Duration], sp.[Ord], t.[Code], bs.[Note], sb.[PrintedName], sp.[Amount], sp.[PriorityAmount],"
                + " sp.[SlotID], a.[Style], t.[Name], pg.[Name]"
                + " FROM [Spot] sp INNER JOIN [BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID] INNER JOIN [Chanel] ch ON ch.[ID] = bs.[ChanelID]"
                + " INNER JOIN [Slot] sl ON sl.[ID] = sp.[SlotID] INNER JOIN [SubBlock] sb ON sb.[ID] = sl.[SubBlockID]"
                + " INNER JOIN [Block] b ON b.[ID] = sb.[BlockID] LEFT JOIN [DaySession] ds ON ds.[ID] = b.[DaySessionID]"
                + " LEFT JOIN [Contract] c ON c.[ID] = bs.[ContractID] LEFT JOIN [ContractSection] cs ON cs.[ID] = bs.[ContractSectionID]"
                + " INNER JOIN [Tape] t ON t.[ID] = bs.[TapeID] LEFT JOIN [Product] p ON p.[ID] = t.[ProductID]"
                + " LEFT JOIN [ProductCategory] pc ON pc.[ID] = p.[ProductCategoryID] LEFT JOIN [AdType] a ON a.[ID] = t.[AddTypeID]"
                + " LEFT JOIN [Program] pg ON pg.[ID] = sl.[ProgramID]"
                + " WHERE ch.[Code] = " + DBVar.EscByVarType(chanelCode, DBVar.Type.DBString, DBVar.DBNull.NotAble)
                + " AND DATEDIFF(d, sp.[BookDate], " + EscField(DATE, date) + ") = 0" + VALID_SPOTS
                + " ORDER BY b.[StartTime], b.[Code], sb.[Order], sb.[Name], sp.[Ord]";
            return _dBProvider.DARetrieve(query, out table);
        }
        #endregion
    }
}
