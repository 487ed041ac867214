using System;
using System.Collections.Generic;
using System.Data;
using DataAccessServices;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// Data of the daily sheets that DailyScheduleListFrm prints (type: 0 quảng cáo, spots of ad types of
    /// style 0; 1 quảng bá, every other style; -1 all) and of the ERP export.
    /// </summary>
    public static class PrintReports
    {
        #region Queries
        private const string SPOTS = " FROM [Spot] sp INNER JOIN [BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID]"
            + " INNER JOIN [Chanel] ch ON ch.[ID] = bs.[ChanelID] INNER JOIN [Slot] sl ON sl.[ID] = sp.[SlotID]"
            + " INNER JOIN [SubBlock] sb ON sb.[ID] = sl.[SubBlockID] INNER JOIN [Block] b ON b.[ID] = sb.[BlockID]"
            + " INNER JOIN [Tape] t ON t.[ID] = bs.[TapeID] LEFT JOIN [Product] p ON p.[ID] = t.[ProductID]"
            + " LEFT JOIN [AdType] a ON a.[ID] = t.[AddTypeID] LEFT JOIN [Contract] c ON c.[ID] = bs.[ContractID]"
            + " LEFT JOIN [Customer] cu ON cu.[ID] = c.[CustomerID] WHERE DATEDIFF(d, sp.[BookDate], @date) = 0";
        private const string ORDER = " ORDER BY ch.[Code], b.[StartTime], b.[Code], sb.[Order], sb.[Name], sp.[Ord]";
        private const string VALID = " AND sp.[Status] IN (0, 1, 4)";
        private const string TIME = "SELECT ch.[Code] AS [Kênh], CONVERT(varchar(5), b.[StartTime], 14) AS [Giờ], b.[PrintedName] AS [Block],"
            + " sb.[Name] AS [CUT], ";
        #endregion

        #region Methods
        /// <summary>
        /// Lịch phát ngày (nội bộ) of a channel code, or of every channel when it is empty.
        /// </summary>
        public static DataSet GetLichphatngay2(DateTime date, int type, string chanel)
        {
            return Spots(TIME + "sp.[Ord] AS [STT], sp.[Position] AS [Vị trí], t.[Code] AS [Mã băng], t.[Name] AS [Tên băng],"
                + " p.[Name] AS [Sản phẩm], t.[Duration] AS [Thời lượng], cu.[PrintedName] AS [Khách hàng], bs.[Code] AS [Lịch book],"
                + " sp.[Note] AS [Ghi chú]", date, VALID + Type(type) + (string.IsNullOrEmpty(chanel) ? "" : " AND ch.[Code] = @chanel"), chanel);
        }

        /// <summary>
        /// Lịch phát ngày gửi đài.
        /// </summary>
        public static DataSet GetLichphatngay(DateTime date, int type)
        {
            return Spots(TIME + "sp.[Ord] AS [STT], t.[Code] AS [Mã băng], t.[Name] AS [Tên băng], t.[Duration] AS [Thời lượng],"
                + " a.[Name] AS [Hình thức]", date, VALID + Type(type), "");
        }

        /// <summary>
        /// Spots of the day that were cancelled (status 2 Hủy, 3 Hủy để điều chỉnh).
        /// </summary>
        public static DataSet GetPhieuHuyLichPhatSong_CYRAVIK(DateTime date)
        {
            return Spots(TIME + "t.[Code] AS [Mã băng], t.[Name] AS [Tên băng], t.[Duration] AS [Thời lượng], cu.[PrintedName] AS [Khách hàng],"
                + " bs.[Code] AS [Lịch book], sp.[Status] AS [Trạng thái], sp.[Note] AS [Ghi chú]", date, " AND sp.[Status] IN (2, 3)", "");
        }

        /// <summary>
        /// Programmes broadcast on the weekday of date, by start time.
        /// </summary>
        public static DataSet GetLichChuongTrinh(DateTime date)
        {
            string day = new string[] { "Su", "Mo", "Tu", "We", "Th", "Fr", "Sa" }[(int)date.DayOfWeek];
            return Execute("SELECT CONVERT(varchar(5), pg.[StartTime], 14) AS [Bắt đầu], CONVERT(varchar(5), pg.[EndTime], 14) AS [Kết thúc],"
                + " pg.[Code] AS [Mã], pg.[Name] AS [Chương trình], b.[PrintedName] AS [Block], pg.[Description] AS [Ghi chú]"
                + " FROM [Program] pg LEFT JOIN [Block] b ON b.[ID] = pg.[BlockID] WHERE pg.[" + day + "] = 1 ORDER BY pg.[StartTime]",
                new Dictionary<string, object>());
        }

        /// <summary>
        /// Value of the valid spots booked from from to to (days), by customer (with its ERP code), contract
        /// and section.
        /// </summary>
        public static DataSet GetDoanhThuERP(DateTime from, DateTime to)
        {
            return Execute("SELECT cu.[ERPCode] AS [Mã ERP], cu.[Name] AS [Khách hàng], c.[Code] AS [Hợp đồng], cs.[Code] AS [Điều khoản],"
                + " COUNT(*) AS [Số spot], SUM(sp.[Amount] + sp.[PriorityAmount]) AS [Giá trị] FROM [Spot] sp"
                + " INNER JOIN [BookScheduler] bs ON bs.[ID] = sp.[BookScheudlerID] INNER JOIN [Contract] c ON c.[ID] = bs.[ContractID]"
                + " INNER JOIN [Customer] cu ON cu.[ID] = c.[CustomerID] LEFT JOIN [ContractSection] cs ON cs.[ID] = bs.[ContractSectionID]"
                + " WHERE sp.[BookDate] >= @from AND sp.[BookDate] < @to" + VALID + " GROUP BY cu.[ERPCode], cu.[Name], c.[Code], cs.[Code]"
                + " ORDER BY cu.[Name], c.[Code], cs.[Code]", new Dictionary<string, object> { { "@from", from.Date }, { "@to", to.Date.AddDays(1) } });
        }

        private static string Type(int type)
        {
            return type == 0 ? " AND ISNULL(a.[Style], 0) = 0" : type == 1 ? " AND ISNULL(a.[Style], 0) <> 0" : "";
        }

        private static DataSet Spots(string columns, DateTime date, string where, string chanel)
        {
            return Execute(columns + SPOTS + where + ORDER, new Dictionary<string, object> { { "@date", date.Date }, { "@chanel", chanel ?? "" } });
        }

        private static DataSet Execute(string query, IDictionary<string, object> parameters)
        {
            DataSet ds;
            DBAccess.CreateInstance().ExecuteQuery(query, parameters, out ds);
            return ds;
        }
        #endregion
    }
}
