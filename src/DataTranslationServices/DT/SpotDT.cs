/*
 * Builds SQL text for the Spot table and runs it: lookups by slot, book, date range and sub-block
 * name, counts and sums per book, and inserts, updates and deletes by ID. Values for Spot columns
 * are escaped through EscField, which picks a DBVar type from the bracketed column name; values
 * for other tables go straight to DBVar.EscByVarType. Every method except GetData sends its text
 * to one shared static DBAccess instance and returns that call's success flag, with read results
 * coming back through a jagged string array. GetData instead builds a grouped report over booking
 * views and returns a DataSet. Most reads keep only spots whose Status is in 0–5 or in the
 * narrower set 0, 1, 4.
 */
using System;
using System.Linq;
using System.Data;

using DataAccessServices;
using DataTranslationServices;
using TVAMS.UTIL;

namespace TVAMS.DataTranslationServices.DT
{
    public class SpotDT
    {
        /// <summary>
        /// Created once when the class is first used and shared by all the static methods below
        /// except GetData, which creates its own instance.
        /// </summary>
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        /// <summary>
        /// The column constants keep their square brackets because EscField matches on these exact
        /// strings; adding a column means adding both a constant and a case there.
        /// </summary>
        private const String TABLE_NAME = "[Spot]";
        private const String ID = "[ID]";
        private const String BOOKSCHEUDLERID = "[BookScheudlerID]";
        private const String SLOTID = "[SlotID]";
        private const String BOOKDATE = "[BookDate]";
        private const String POSITION = "[Position]";
        private const String ORD = "[Ord]";
        private const String NOTE = "[Note]";
        private const String AMOUNT = "[Amount]";
        private const String PRIORITYAMOUNT = "[PriorityAmount]";
        private const String ISBROADCAST = "[IsBroadcast]";
        private const String STATUS = "[Status]";
        private const String SCHEDULETIME = "[ScheduleTime]";
        private const String BROADCASTTIME = "[BroadcastTime]";
        private const String POLICTY = "[Policty]";
        private const String PRIORITY = "[Priority]";
        private const String PENDING = "[Pending]";
        private const String GPRP = "[GPRP]";
        private const string ACTIVE_SPOTS = "[Status] IN (0, 1, 2, 3, 4, 5)";
        private const string VALID_SPOTS = "[Status] IN (0, 1, 4)";

        /// <summary>
        /// Turns a raw string into an SQL literal using the type registered for the given column.
        /// Every Spot column is escaped as not nullable. The three IDs are GUIDs, the three dates
        /// are datetimes, Position is a fixed-length ANSI string, the amounts and GPRP are
        /// decimals, and Ord, Status, Policty and Priority are 16-bit integers.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case BOOKSCHEUDLERID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case SLOTID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case BOOKDATE: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case POSITION: return DBVar.EscByVarType(value, DBVar.Type.DBAnsiStringFixedLength, DBVar.DBNull.NotAble);
                case ORD: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble); ;
                case NOTE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case AMOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case PRIORITYAMOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case ISBROADCAST: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
                case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case SCHEDULETIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case BROADCASTTIME: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case POLICTY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case PRIORITY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case PENDING: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
                case GPRP: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
            }
            // Matching is exact and includes the brackets, so a name such as "ID" without
            // brackets, or any non-Spot column, falls through to null.
            return null;
        }
        /// <summary>
        /// With SpotColumns.All the column and value are ignored and every spot with Status 0–5 is
        /// returned; otherwise only rows whose chosen column equals the escaped value are returned.
        /// </summary>
        public static bool GetSpotsByCol(SpotColumns col, String value, out String[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME;
            if (col != SpotColumns.All)
            {
                // This relies on the SpotColumns names resolving to the same bracketed names that
                // EscField switches on. Otherwise the WHERE value comes out empty.
                String column = DTUtil.GetEnumName(typeof(SpotColumns), col);
                // The value is escaped with the rule of the resolved column. For example, a
                // BookDate column gets a datetime literal and an ID column gets a GUID literal.
                query += " WHERE " + column + " = " + EscField(column, value);
                query += " AND [Status] IN (0, 1, 2, 3, 4, 5)";
            }
            else
                query += " WHERE [Status] IN (0, 1, 2, 3, 4, 5)";
            return _dBProvider.DARetrieve(query, out table);
        }
        /// <summary>
        /// data is positional, with indexes 0 to 16 following the column order in the INSERT list:
        /// ID, BookScheudlerID, SlotID, BookDate, Position, Ord, Note, Amount, PriorityAmount,
        /// IsBroadcast, Status, ScheduleTime, BroadcastTime, Policty, Priority, Pending, GPRP. The
        /// array must hold at least 17 items, or the indexing throws before any SQL runs.
        /// </summary>
        public static bool Insert(string[] data)
        {
            String query =
                " INSERT " + " INTO " + TABLE_NAME + "(" +
                    String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}",
                        ID, BOOKSCHEUDLERID, SLOTID, BOOKDATE, POSITION, ORD, NOTE, AMOUNT, PRIORITYAMOUNT, ISBROADCAST, STATUS, SCHEDULETIME, BROADCASTTIME, POLICTY, PRIORITY, PENDING, GPRP) +
                ") VALUES (" +
                    String.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}", EscField(ID, data[0]), EscField(BOOKSCHEUDLERID, data[1]), EscField(SLOTID, data[2]), EscField(BOOKDATE, data[3]), EscField(POSITION, data[4]), EscField(ORD, data[5]), EscField(NOTE, data[6]), EscField(AMOUNT, data[7]), EscField(PRIORITYAMOUNT, data[8]), EscField(ISBROADCAST, data[9]), EscField(STATUS, data[10]), EscField(SCHEDULETIME, data[11]), EscField(BROADCASTTIME, data[12]), EscField(POLICTY, data[13]), EscField(PRIORITY, data[14]), EscField(PENDING, data[15]), EscField(GPRP, data[16])) +
                ")";
            return _dBProvider.DAQuery(query);
        }
        /// <summary>
        /// Uses the same 17-slot layout as Insert, but data[0] is never read. The row is picked by
        /// the iD argument, and the 16 columns from BookScheudlerID to GPRP are all overwritten.
        /// The 32 placeholders form 16 column = value pairs.
        /// </summary>
        public static bool UpdateByID(String iD, string[] data)
        {
            String query = " UPDATE " + TABLE_NAME + " SET " +
                            String.Format("{0} = {1} , {2} = {3} , {4} = {5} , {6} = {7} , {8} = {9} , {10} = {11} , {12} = {13} , {14} = {15} , {16} = {17} , {18} = {19} , {20} = {21} , {22} = {23} , {24} = {25} , {26} = {27} , {28} = {29} , {30} = {31}",
                                        BOOKSCHEUDLERID, EscField(BOOKSCHEUDLERID, data[1]), SLOTID, EscField(SLOTID, data[2]), BOOKDATE, EscField(BOOKDATE, data[3]), POSITION, EscField(POSITION, data[4]), ORD, EscField(ORD, data[5]), NOTE, EscField(NOTE, data[6]), AMOUNT, EscField(AMOUNT, data[7]),
                                        PRIORITYAMOUNT, EscField(PRIORITYAMOUNT, data[8]), ISBROADCAST, EscField(ISBROADCAST, data[9]), STATUS, EscField(STATUS, data[10]), SCHEDULETIME, EscField(SCHEDULETIME, data[11]), BROADCASTTIME, EscField(BROADCASTTIME, data[12]), POLICTY, EscField(POLICTY, data[13])
                                        , PRIORITY, EscField(PRIORITY, data[14]), PENDING, EscField(PENDING, data[15]), GPRP, EscField(GPRP, data[16])) + " WHERE " + ID + " = " + EscField(ID, iD);

            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// Same as UpdateByID except that data[0] and data[5] are skipped, so Ord keeps its stored
        /// value. The 30 placeholders form the 15 remaining column = value pairs.
        /// </summary>
        public static bool UpdateSpotInfo(String iD, String[] data)
        {
            String query = " UPDATE " + TABLE_NAME + " SET " +
                            String.Format("{0} = {1} , {2} = {3} , {4} = {5} , {6} = {7} , {8} = {9} , {10} = {11} , {12} = {13} , {14} = {15} , {16} = {17} , {18} = {19} , {20} = {21} , {22} = {23} , {24} = {25} , {26} = {27} , {28} = {29}",
                                        BOOKSCHEUDLERID, EscField(BOOKSCHEUDLERID, data[1]), SLOTID, EscField(SLOTID, data[2]), BOOKDATE, EscField(BOOKDATE, data[3]), POSITION, EscField(POSITION, data[4]),
                                        NOTE, EscField(NOTE, data[6]), AMOUNT, EscField(AMOUNT, data[7]),
                                        PRIORITYAMOUNT, EscField(PRIORITYAMOUNT, data[8]), ISBROADCAST, EscField(ISBROADCAST, data[9]), STATUS, EscField(STATUS, data[10]), SCHEDULETIME, EscField(SCHEDULETIME, data[11]), BROADCASTTIME, EscField(BROADCASTTIME, data[12]), POLICTY, EscField(POLICTY, data[13])
                                        , PRIORITY, EscField(PRIORITY, data[14]), PENDING, EscField(PENDING, data[15]), GPRP, EscField(GPRP, data[16])) + " WHERE " + ID + " = " + EscField(ID, iD);

            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// Deletes the row whatever its Status, unlike the reads, which filter by status.
        /// </summary>
        public static bool DeleteByID(String iD)
        {
            String query = " DELETE " + " FROM " + TABLE_NAME +
                              " WHERE " + ID + " = " + EscField(ID, iD);
            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// DATEDIFF in days equal to zero matches any time on the same calendar day as bookDate.
        /// For example, a stored 08:30 and a passed midnight of that date both give 0. Only
        /// statuses 0, 1 and 4 count here.
        /// </summary>
        public static bool GetSpotBySlotIDAndDate(String slotID, String bookDate, out String[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME
                + " WHERE " + SLOTID + " = " + EscField(SLOTID, slotID) + " AND"
                + " DATEDIFF(d, " + BOOKDATE + ", " + EscField(BOOKDATE, bookDate) + " ) " + " = 0" +
                " AND [Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }
        /// <summary>
        /// Uses the same slot, day and status filter as GetSpotBySlotIDAndDate but returns a
        /// one-row, one-column COUNT(*) instead of the rows.
        /// </summary>
        public static bool GetBookedSpotsNumInSlotByDate(String slotID, String bookDate, out String[][] table)
        {
            String query = " SELECT " + " COUNT(*) " + " FROM " + TABLE_NAME
                + " WHERE " + SLOTID + " = " + EscField(SLOTID, slotID) + " AND"
                + " DATEDIFF(d, " + BOOKDATE + ", " + EscField(BOOKDATE, bookDate) + " ) " + " = 0" +
                " AND [Status] IN (0, 1, 4)"; ;
            return _dBProvider.DARetrieve(query, out table);
        }
        /// <summary>
        /// This overload also narrows by booking schedule and widens the status filter to 0–5, so
        /// it can return spots that the three-argument overload leaves out.
        /// </summary>
        public static bool GetSpotBySlotIDAndDate(String slotID, String bookDate, String bookID, out String[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME
                + " WHERE " + SLOTID + " = " + EscField(SLOTID, slotID)
                + " AND " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID) + " AND"
                + " DATEDIFF(d, " + BOOKDATE + ", " + EscField(BOOKDATE, bookDate) + " ) " + " = 0" +
                " AND [Status] IN (0, 1, 2, 3, 4, 5)";
            return _dBProvider.DARetrieve(query, out table);
        }
        /// <summary>
        /// Returns every spot of one booking schedule in one slot, across all dates, for statuses
        /// 0–5.
        /// </summary>
        public static bool GetSpotBySlotAndBook(String slotID, String bookID, out String[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME
                + " WHERE " + SLOTID + " = " + EscField(SLOTID, slotID)
                + " AND " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID) +
                " AND [Status] IN (0, 1, 2, 3, 4, 5)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Joins Spot, Slot and SubBlock with comma joins and WHERE conditions, and matches the
        /// sub-block by its Name. Because the query selects *, each row carries the columns of all
        /// three tables, not only the Spot columns. subCode is escaped as a string with
        /// EscByVarType's default null handling, not through EscField.
        /// </summary>
        public static bool GetSpotBySubOfBook(String subCode, String bookID, out String[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME + " , Slot , SubBlock"
                + " WHERE " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID) +
                                " AND [Spot].[Status] IN (0, 1, 2, 3, 4, 5) " +
                " AND [SlotID] = Slot.ID AND Slot.SubBlockID = SubBlock.ID AND SubBlock.Name = " + DBVar.EscByVarType(subCode, DBVar.Type.DBString) +
                " ORDER " + " BY [Ord]";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Uses the same slot and same-day filter as above with statuses 0–5, and sorts the rows by
        /// Ord so that callers get them in position order.
        /// </summary>
        public static bool GetBookedSpotsInSlotByDateOrder(String slotID, String bookDate, out String[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME
                + " WHERE " + SLOTID + " = " + EscField(SLOTID, slotID) + " AND"
                + " DATEDIFF(d, " + BOOKDATE + ", " + EscField(BOOKDATE, bookDate) + " ) " + " = 0" +
                " AND [Status] IN (0, 1, 2, 3, 4, 5) ORDER " + " BY [Ord]";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Counts a schedule's spots in statuses 0, 1 and 4; the result is a single COUNT(*) cell.
        /// </summary>
        internal static bool GetSpotNumberOfBookSch(string bookID, out string[][] table)
        {
            String query = " SELECT " + " COUNT(*) " + " FROM " + TABLE_NAME
                + " WHERE " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID) +
                " AND [Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Both bounds are inclusive and compared as full datetimes. A toDate at midnight therefore
        /// leaves out spots later that same day, unlike the DATEDIFF day matching used elsewhere.
        /// </summary>
        internal static bool GetSpotFromDateToDateOfBook(string bookID, string fromDate, string toDate, out string[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME
                + " WHERE " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID)
                + " AND " + BOOKDATE + " >= " + EscField(BOOKDATE, fromDate)
                + " AND " + BOOKDATE + " <= " + EscField(BOOKDATE, toDate) +
                " AND [Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Counts spots whose Position is anything other than "A", escaped as a fixed-length
        /// string, among statuses 0, 1 and 4 of the schedule.
        /// </summary>
        internal static bool GetPrioritySpotNumber(string bookID, out string[][] table)
        {
            String query = " SELECT " + " COUNT(*) " + " FROM " + TABLE_NAME
                + " WHERE " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID)
                + " AND " + POSITION + " != " + EscField(POSITION, "A") +
                " AND [Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// In SQL, SUM over no matching rows yields NULL rather than 0, so a schedule with no
        /// counted spots returns an empty or null cell.
        /// </summary>
        internal static bool GetValueOfBook(string bookID, out string[][] table)
        {
            String query = " SELECT " + String.Format("SUM({0})", AMOUNT) + " FROM " + TABLE_NAME
                + " WHERE " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID) +
                " AND [Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Sums PriorityAmount over the same rows that GetPrioritySpotNumber counts, where Position
        /// is not "A" and Status is 0, 1 or 4.
        /// </summary>
        internal static bool GetPriorityValueOfBook(string bookID, out string[][] table)
        {
            String query = " SELECT " + String.Format("SUM({0})", PRIORITYAMOUNT) + " FROM " + TABLE_NAME
                + " WHERE " + BOOKSCHEUDLERID + " = " + EscField(BOOKSCHEUDLERID, bookID)
                 + " AND " + POSITION + " != " + EscField(POSITION, "A") +
                 " AND [Status] IN (0, 1, 4)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Removes every spot of the schedule with no status filter. The value is escaped with ID's
        /// rule, which is the same not-nullable GUID rule that BookScheudlerID uses, so the literal
        /// produced is identical.
        /// </summary>
        internal static bool DeleteByBookID(string bookID)
        {
            String query = " DELETE " + " FROM " + TABLE_NAME +
                              " WHERE " + BOOKSCHEUDLERID + " = " + EscField(ID, bookID);
            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// Uses the same inclusive datetime range as GetSpotFromDateToDateOfBook, but is keyed by
        /// slot instead of booking schedule, with statuses 0–5.
        /// </summary>
        internal static bool GetSpotBySlotIDFromDateToDate(string slotID, string startDate, string endDate, out string[][] table)
        {
            String query = " SELECT " + " * " + " FROM " + TABLE_NAME
                + " WHERE " + SLOTID + " = " + EscField(SLOTID, slotID)
                + " AND " + BOOKDATE + " >= " + EscField(BOOKDATE, startDate)
                + " AND " + BOOKDATE + " <= " + EscField(BOOKDATE, endDate) +
                " AND [Status] IN (0, 1, 2, 3, 4, 5)";
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Lists the 17 Spot columns explicitly so that rows keep the Spot layout despite the
        /// joins. The WHERE on sp.BookScheudlerID drops the null-spot rows that the left join would
        /// add, so only slots holding this schedule's spots appear. No status filter is applied.
        /// The rows are sorted by sub-block start date, order and name, then slot weekday, book
        /// date and Ord.
        /// </summary>
        internal static bool GetSpotsOfBookSch(string bookID, out string[][] table)
        {
            String query = String.Format(@"select sp.ID 
                  ,sp.[BookScheudlerID]
                  ,sp.[SlotID]
                  ,sp.[BookDate]
                  ,sp.[Position]
                  ,sp.[Ord]
                  ,sp.[Note]
                  ,sp.[Amount]
                  ,sp.[PriorityAmount]
                  ,sp.[IsBroadcast]
                  ,sp.[Status]
                  ,sp.[ScheduleTime]
                  ,sp.[BroadcastTime]
                  ,sp.[Policty]
                  ,sp.[Priority]
                  ,sp.[Pending]
                  ,sp.[GPRP]
            from SubBlock sb inner join Slot sl on sl.SubBlockID = sb.ID
            left join Spot sp on sl.ID = sp.SlotID
            where sp.BookScheudlerID = {0}
            order by sb.StartDate, sb.[Order], sb.Name, sl.WeekDay, sp.BookDate, sp.Ord", EscField(BOOKSCHEUDLERID, bookID));
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Finds spots on one exact BookDate, so the time part must match too, in the sub-block
        /// named cut. The contract must have CType 1, and the tape must match tapeCode by either
        /// Code or Campaign; placeholder {2} is used twice for this. Only statuses 0, 1 and 4 are
        /// returned.
        /// </summary>
        internal static bool FindSpotBookGRPInCUT(string date, string cut, string tapeCode, out string[][] table)
        {
            String query = String.Format(@"select sp.ID 
                  ,sp.[BookScheudlerID]
                  ,sp.[SlotID]
                  ,sp.[BookDate]
                  ,sp.[Position]
                  ,sp.[Ord]
                  ,sp.[Note]
                  ,sp.[Amount]
                  ,sp.[PriorityAmount]
                  ,sp.[IsBroadcast]
                  ,sp.[Status]
                  ,sp.[ScheduleTime]
                  ,sp.[BroadcastTime]
                  ,sp.[Policty]
                  ,sp.[Priority]
                  ,sp.[Pending]
                  ,sp.[GPRP]
            from SubBlock sb inner join Slot sl on sl.SubBlockID = sb.ID
            inner join Spot sp on sl.ID = sp.SlotID
            inner join BookScheduler bs on sp.BookScheudlerID = bs.ID
            inner join Contract ct on bs.ContractID = ct.ID and ct.CType = 1
            inner join Tape t on bs.TapeID = t.ID
            where sp.Status in (0, 1, 4) and sp.BookDate = {0} and sb.Name = {1} and (t.Code = {2} or t.Campaign = {2})",
                DBVar.EscByVarType(date, DBVar.Type.DBDateTime),
                DBVar.EscByVarType(cut, DBVar.Type.DBString),
                DBVar.EscByVarType(tapeCode, DBVar.Type.DBString));
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Uses the same joins and CType 1 contract filter as FindSpotBookGRPInCUT, across an
        /// inclusive BookDate range and with no cut or tape filter.
        /// </summary>
        internal static bool GetGRPSpotsOfMonth(string fromDate, string toDate, out string[][] table)
        {
            String query = String.Format(@"select sp.ID 
                  ,sp.[BookScheudlerID]
                  ,sp.[SlotID]
                  ,sp.[BookDate]
                  ,sp.[Position]
                  ,sp.[Ord]
                  ,sp.[Note]
                  ,sp.[Amount]
                  ,sp.[PriorityAmount]
                  ,sp.[IsBroadcast]
                  ,sp.[Status]
                  ,sp.[ScheduleTime]
                  ,sp.[BroadcastTime]
                  ,sp.[Policty]
                  ,sp.[Priority]
                  ,sp.[Pending]
                  ,sp.[GPRP]
            from SubBlock sb inner join Slot sl on sl.SubBlockID = sb.ID
            inner join Spot sp on sl.ID = sp.SlotID
            inner join BookScheduler bs on sp.BookScheudlerID = bs.ID
            inner join Contract ct on bs.ContractID = ct.ID and ct.CType = 1
            inner join Tape t on bs.TapeID = t.ID
            where sp.Status in (0, 1, 4) and sp.BookDate >= {0} and sp.BookDate <= {1}",
                DBVar.EscByVarType(fromDate, DBVar.Type.DBDateTime),
                                DBVar.EscByVarType(toDate, DBVar.Type.DBDateTime));
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Writes GPRP and Amount together in one statement. The gross argument goes into Amount.
        /// </summary>
        internal static bool UpdateGPRP(String spotID, String gprp, String gross)
        {
            String query = " UPDATE " + TABLE_NAME + " SET " +
                String.Format("{0} = {1} , {2} = {3}", GPRP, EscField(GPRP, gprp), AMOUNT, EscField(AMOUNT, gross)) +
                                 " WHERE " + ID + " = " + EscField(ID, spotID);
            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// status is escaped as a boolean for IsBroadcast, not as the Status column.
        /// </summary>
        internal static bool UpdateBroadcastStatus(String spotID, String status)
        {
            String query = " UPDATE " + TABLE_NAME + " SET " +
                String.Format("{0} = {1}", ISBROADCAST, EscField(ISBROADCAST, status)) +
                                 " WHERE " + ID + " = " + EscField(ID, spotID);
            return _dBProvider.DAQuery(query);
        }

        internal static bool UpdateOrd(String spotID, String ord)
        {
            String query = " UPDATE " + TABLE_NAME + " SET " +
                String.Format("{0} = {1}", ORD, EscField(ORD, ord)) +
                                 " WHERE " + ID + " = " + EscField(ID, spotID);
            return _dBProvider.DAQuery(query);
        }

        /// <summary>
        /// Builds a per-spot report from vwBooking joined to contract, tape, block, product
        /// category and program. Money columns pass through dbo.ToMoney with the user ID and
        /// contract ID, and spot amounts are multiplied by 1000 before conversion. The program join
        /// matches S_WeekDay 0–6 against the Su–Sa flags and the book date within the program's
        /// time span. Because b.SP_ID is in the GROUP BY, each output row gathers the joined rows
        /// of one spot.
        /// </summary>
        internal static DataSet GetData(DateTime from, DateTime to, Guid bookID, Guid userID)
        {
            string query = @"select c.C_Code as [Hợp đồng], bl.BN_BroadcastTime as [Giờ phát sóng], [dbo].[ToMoney]({3}, c.C_ID, b.SP_Amount*1000.0, 1) as [Đơn giá], bl.BN_Name as [Chương trình],
                            t.T_Name as [Tên băng], [dbo].[ToMoney]({3}, c.C_ID, b.SP_PriorityAmount*1000.0, 1) as [Giá ưu tiên], [dbo].[ToMoney]({3}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount)*1000.0, 1) as [Giá gross], 
                            [dbo].[ToMoney]({3}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount - (1.0*CS_Discount*b.SP_GrossAmount)/100)*1000, 0) as [Giá NET], [dbo].[ToMoney]({3}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) as [Discount]
                            , [dbo].[ToMoney]({3}, c.C_ID, c.CS_BonusDiscount, 0) as [Discount thưởng], SUM(b.SpotFree) as [Spot free],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as [Spot ưu tiên], 
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end)*[dbo].[ToMoney]({3}, c.C_ID, b.SP_GrossPriorityAmount*1000*(100-dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100*(100 - c.CS_BonusDiscount)/100, 1) as [Thành tiền ưu tiên],
                            COUNT(b.SP_ID) as [Số spot], 
                            [dbo].[ToMoney]({3}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount)*1000.0, 1)*COUNT(b.SP_ID) as [Tổng cộng Gross],
                            [dbo].[ToMoney]({3}, c.C_ID, (b.SP_GrossAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100)*1000*(100 - c.CS_BonusDiscount)/100, 1)*COUNT(b.SP_ID) as [Thành tiền],
                            [dbo].[ToMoney]({3}, c.C_ID, (b.SP_GrossAmount + b.SP_GrossPriorityAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100 - b.SP_GrossPriorityAmount*(dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100)*1000, 0)*COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100 as [Tổng cộng],
--((b.SP_GrossAmount + b.SP_GrossPriorityAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100 - b.SP_GrossPriorityAmount*(dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100)*1000)*COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100 as [Tổng cộng],
                            year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            pc.Name as [Nhóm sản phẩm],
                            bl.SB_Name as [CUT], b.SP_Note as [Ghi chú], b.BS_Code as [Lịch book], t.T_Code [Mã băng],
                            t.T_Duration as [Thời lượng], t.P_Name as [Tên sản phẩm], c.Cus_PrintedName as [Khách hàng], c.Cus_Name as [Tên khách hàng], c.Cus_Code as [Mã khách hàng],
                            c.CG_Code as [Khách hàng cha], c.CS_Code as [Điều khoản],
                            pg.Name as [Chương trình],
                            t.AT_Name as [Hình thức quảng cáo], b.SP_ID, b.SP_Status as [Trạng thái]
                        from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID
                            left join Program pg on pg.BlockID = bl.B_ID and 
								((b.S_WeekDay = 1 and pg.Mo = 1) or 
								(b.S_WeekDay = 2 and pg.Tu = 1) or 
								(b.S_WeekDay = 3 and pg.We = 1) or 
								(b.S_WeekDay = 4 and pg.Th = 1) or 
								(b.S_WeekDay = 5 and pg.Fr = 1) or 
								(b.S_WeekDay = 6 and pg.Sa = 1) or 
								(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime
                        where {0} AND {1} AND {2} AND {4}
                        group by c.CG_Code, c.C_Code, c.CS_Code, bl.BN_BroadcastTime, bl.SB_Name, bl.BN_Name, pg.Name, c.Cus_PrintedName, c.Cus_Code, c.Cus_Name, c.C_ID,
                            c.CS_Discount, c.CS_BonusDiscount, c.CS_PriorityDiscount, b.P_Discount, b.P_PriorityDiscount, pc.Name, t.T_Name, t.T_Duration, t.P_Name, t.T_Code,
                            t.P_ProductCategoryID, b.BS_Code, b.SP_BookDate, b.SP_Position, b.SP_Amount, b.SP_PriorityAmount, b.SP_GrossPriorityAmount,
                            b.SP_GrossAmount, b.SP_Note, t.AT_Name, b.SP_ID, b.SP_Status
                        ";
            // Placeholders map as follows: {0} and {1} bound the book date, {2} keeps only rows
            // with SP_Policty 0, {3} is the escaped user GUID passed into every ToMoney call, and
            // {4} filters by schedule. Any filter whose argument is empty becomes (1 = 1) and so
            // has no effect.
            query = string.Format(query, Paramenterized("b.SP_BookDate", ">=", from),
                Paramenterized("b.SP_BookDate", "<=", to),
                "b.[SP_Policty] = 0",//Bo spot policy
                DBVar.EscByVarType(userID.ToString(), DBVar.Type.DBGuid),
                Paramenterized("b.BS_ID", "=", bookID));
            // Uses a fresh DBAccess instance here instead of the shared _dBProvider.
            DBAccess dba = DBAccess.CreateInstance();
            DataSet ds = new DataSet();
            // The DataSet created above is replaced by the out argument. ExecuteQuery returns
            // nothing; a failing query throws out to the caller.
            dba.ExecuteQuery(query, out ds);
            return ds;
        }

        /// <summary>
        /// Returns the always-true condition (1 = 1) for dates before 1 January 1900, so passing
        /// DateTime.MinValue or default(DateTime) drops that bound. For example, from =
        /// DateTime.MinValue with to = a real date gives an open-ended start. Other dates are
        /// formatted by StandardizeDateTime and wrapped in single quotes.
        /// </summary>
        private static string Paramenterized(string field, string op, DateTime value)
        {
            if (value < new DateTime(1900, 1, 1))
                return "(1 = 1)";
            return string.Format("{0} {1} '{2}'", field, op, DateTimeUtil.StandardizeDateTime(value));
        }
        /// <summary>
        /// Guid.Empty turns the filter off in the same way as an early date. Any other GUID is
        /// compared using the operator given, escaped as a GUID literal.
        /// </summary>
        private static String Paramenterized(String field, String op, Guid value)
        {
            if (Guid.Empty == value) return "(1 = 1)";
            return string.Format("{0} {1} {2}", field, op, DBVar.EscByVarType(value.ToString(), DBVar.Type.DBGuid));
        }

        /// <summary>
        /// Runs UpdateByID first and stops with false if it fails. The second UPDATE then replaces
        /// the Amount and PriorityAmount just written from data[7] and data[8] with the results of
        /// dbo.calPriceSpot and dbo.calPriorityPriceSpot for this spot.
        /// </summary>
        public static bool UpdateSpotInfoAndPriceByID(String spotID, string[] data)
        {
            bool ok = false;

            ok = UpdateByID(spotID, data);

            if (!ok) return ok;

            // Both functions receive the spot's escaped ID through the shared placeholder {2}.
            // They run after the first update, so they see the new slot, date and position values.
            String query = " UPDATE " + TABLE_NAME + " SET " +
                            String.Format("{0} = dbo.calPriceSpot({2}) , {1} = dbo.calPriorityPriceSpot({2})", AMOUNT, PRIORITYAMOUNT, EscField(ID, spotID))
                                   + " WHERE " + ID + " = " + EscField(ID, spotID);

            // The two statements run as separate calls. If this one fails, the method returns
            // false, but the field changes from UpdateByID are already stored.
            ok = _dBProvider.DAQuery(query);

            return ok;
        }
    }
}
