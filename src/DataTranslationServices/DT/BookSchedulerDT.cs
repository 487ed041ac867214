/*
 * Builds the SQL for booking schedules: writes (Insert, UpdateByID, DeleteByID) go to the
 * [BookScheduler] table, while reads (GetBookSchedulersByCol, Search, SearchText) go through VIEW,
 * a joined subquery that adds ten display codes to each row. Most methods hand a table or view
 * name, the COLUMNS order and EscField to the shared TableDT helpers, which call EscField back to
 * turn each raw string into a typed SQL literal. EscField therefore knows both the base columns
 * and the view's aliased columns, so filters can name either. UpdateSpotCount alone runs its own
 * statement through the static _dBProvider.
 */
using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [BookScheduler] (lịch book); các dòng trả về theo thứ tự BookSchedulerColumns, rồi các mã hiển thị.
    /// </summary>
    public static class BookSchedulerDT
    {
        #region Fields
        /// <summary>
        /// Created once when the class is first used and shared by every call; in this class only
        /// UpdateSpotCount uses it, since the other methods go through TableDT.
        /// </summary>
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[BookScheduler]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String BOOKNUMBER = "[BookNumber]";
        private const String TAPEID = "[TapeID]";
        private const String CHANELID = "[ChanelID]";
        private const String CONTRACTID = "[ContractID]";
        private const String CONTRACTSECTIONID = "[ContractSectionID]";
        private const String JOBCODEID = "[JobCodeID]";
        private const String USERID = "[UserID]";
        private const String REGISTERDATE = "[RegisterDate]";
        private const String VALIDFROM = "[ValidFrom]";
        private const String VALIDTODATE = "[ValidToDate]";
        private const String STATUS = "[Status]";
        private const String NOTE = "[Note]";
        private const String SPOTCOUNT = "[SpotCount]";
        private const String ADJUSTED = "[Adjusted]";
        private const String PRINTEDCNPS = "[PrintedCNPS]";
        private const String CREATETIME = "[CreateTime]";
        private const String MODIFIEDTIME = "[ModifiedTime]";
        private const String USERREGISTER = "[UserRegister]";
        private const String GPRP = "[GPRP]";
        /// <summary>
        /// The names from here to AdStyle exist only as aliases inside VIEW, not in the base table.
        /// They are left out of COLUMNS, so Insert and UpdateByID never write them. Each must stay
        /// spelled like its alias in VIEW for EscField to type a filter on it.
        /// </summary>
        private const String TAPECODE = "[TapeCode]";
        private const String CHANELCODE = "[ChanelCode]";
        private const String CONTRACTCODE = "[ContractCode]";
        private const String CONTRACTSECTIONCODE = "[ContractSectionCode]";
        private const String JOBCODECODE = "[JobCodeCode]";
        private const String PRODUCTCODE = "[ProductCode]";
        private const String USERCODE = "[UserCode]";
        private const String CUSTOMERCODE = "[CustomerCode]";
        private const String TAPEDURATION = "[TapeDuration]";
        private const String ADSTYLE = "[AdStyle]";
        /// <summary>
        /// Các cột theo thứ tự BookSchedulerColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, BOOKNUMBER, TAPEID, CHANELID, CONTRACTID, CONTRACTSECTIONID, JOBCODEID, USERID, REGISTERDATE, VALIDFROM, VALIDTODATE, STATUS, NOTE, SPOTCOUNT, ADJUSTED, PRINTEDCNPS, CREATETIME, MODIFIEDTIME, USERREGISTER, GPRP };
        /// <summary>
        /// Lịch book cùng các mã hiển thị (băng, kênh, hợp đồng, điều khoản, JobCode, sản phẩm, người thực hiện,
        /// khách hàng, thời lượng băng, kiểu hình thức quảng cáo của băng), dưới dạng bảng con để lọc theo tên cột như bảng gốc.
        /// </summary>
        private const String VIEW = "(SELECT bs.*, t.[Code] AS TapeCode, ch.[Code] AS ChanelCode, c.[Code] AS ContractCode,"
            + " cs.[Code] AS ContractSectionCode, j.[Code] AS JobCodeCode, p.[Code] AS ProductCode, u.[UserName] AS UserCode, cus.[Code] AS CustomerCode,"
            + " t.[Duration] AS TapeDuration, a.[Style] AS AdStyle FROM [BookScheduler] bs LEFT JOIN [Tape] t ON t.[ID] = bs.[TapeID] LEFT JOIN [AdType] a ON a.[ID] = t.[AddTypeID] LEFT JOIN [Chanel] ch ON ch.[ID] = bs.[ChanelID]"
            + " LEFT JOIN [Contract] c ON c.[ID] = bs.[ContractID] LEFT JOIN [ContractSection] cs ON cs.[ID] = bs.[ContractSectionID]"
            + " LEFT JOIN [JobCode] j ON j.[ID] = bs.[JobCodeID] LEFT JOIN [Product] p ON p.[ID] = t.[ProductID] LEFT JOIN [AppUser] u ON u.[ID] = bs.[UserID]"
            + " LEFT JOIN [Customer] cus ON cus.[ID] = c.[CustomerID]) v";
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            // Matches the bracketed name exactly, so a bare name such as Code falls through to the
            // null at the end; each case fixes the literal's type and whether DBNull is allowed.
            switch (field)
            {
                case ID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case NAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                // BookNumber is escaped as a decimal rather than an integer, and GPRP below is
                // handled the same way.
                case BOOKNUMBER: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case TAPEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CHANELID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CONTRACTID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CONTRACTSECTIONID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                // JobCodeID and UserID are the only columns here passed DBNull.Able. VIEW reaches
                // them through LEFT JOINs, so a booking whose key finds no match still appears,
                // with NULL in JobCodeCode or UserCode.
                case JOBCODEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case USERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case REGISTERDATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case VALIDFROM: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case VALIDTODATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case NOTE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case SPOTCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case ADJUSTED: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
                case PRINTEDCNPS: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
                case CREATETIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case MODIFIEDTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case USERREGISTER: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case GPRP: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                // From here on the cases cover the view-only codes, which Search and SearchText
                // need because they filter on VIEW. All are strings except TapeDuration and
                // AdStyle, which VIEW takes from Tape.Duration and AdType.Style and which are
                // escaped as Int32.
                case TAPECODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CHANELCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CONTRACTCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CONTRACTSECTIONCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case JOBCODECODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case PRODUCTCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case USERCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CUSTOMERCODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case TAPEDURATION: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case ADSTYLE: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với BookSchedulerColumns.All.
        /// </summary>
        public static bool GetBookSchedulersByCol(BookSchedulerColumns col, String value, out String[][] table)
        {
            // Reads from VIEW rather than the table. VIEW ends with the alias v so it can stand
            // where a table name would go, and because it selects bs.* first, the base columns
            // lead each row and the ten codes from TapeCode to AdStyle follow.
            return TableDT.GetByCol(VIEW, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự COLUMNS.
        /// </summary>
        public static bool Insert(String[] data)
        {
            // Writes go to the plain table; the VIEW columns are not in COLUMNS and cannot be
            // inserted.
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
        /// Targets the base table, not VIEW; this class has no USED_BY list or IsUsed method.
        /// </summary>
        public static bool DeleteByID(String iD)
        {
            return TableDT.DeleteByID(TABLE_NAME, EscField, iD);
        }

        /// <summary>
        /// Runs on VIEW, so a filter may name a joined code such as [CustomerCode] as well as a
        /// base column, each typed by EscField.
        /// </summary>
        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return TableDT.Search(VIEW, EscField, filters, out table);
        }

        /// <summary>
        /// Các dòng có mã hoặc tên chứa text.
        /// </summary>
        public static bool SearchText(String text, out String[][] table)
        {
            // Also runs on VIEW. No ordering suffix is passed, unlike the channel and block group
            // searches, which append ORDER BY [Code].
            return TableDT.SearchText(VIEW, EscField, text, out table);
        }

        /// <summary>
        /// Đặt số spot của lịch book bookID bằng số spot hợp lệ (trạng thái 0, 1, 4) của nó.
        /// </summary>
        public static bool UpdateSpotCount(String bookID)
        {
            // The ID is escaped once as a Guid and reused both inside the subquery and in the
            // outer WHERE.
            String id = EscField(ID, bookID);
            // A single UPDATE with a correlated COUNT(*). For a booking whose spots have statuses
            // 0, 1, 2 and 4, SpotCount becomes 3; with no matching spots it becomes 0. If no
            // booking has this ID, no row changes. The result is the success flag from DAQuery.
            return _dBProvider.DAQuery(" UPDATE " + TABLE_NAME + " SET " + SPOTCOUNT + " = (SELECT COUNT(*) FROM [Spot] WHERE [BookScheudlerID] = "
                + id + " AND [Status] IN (0, 1, 4)) WHERE " + ID + " = " + id);
        }
        #endregion
    }
}
