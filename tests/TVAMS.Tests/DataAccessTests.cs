/*
 * Tests the data layer directly. It covers a spot inserted and read back through SpotDT, false
 * results on failing statements, nested transactions, culture-independent literals from
 * DBVar.EscByVarType, reconnect and failover in DBAccess, and reading the encrypted config.xml.
 * Raw SQL is built by concatenating escaped literals. Private statics of DBAccess are reached
 * through reflection, and the failover test restores them in finally so later tests in the
 * collection still connect.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DT;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The program's own data access (DBAccess, DBVar, DBToVarConverter, SpotDT) against the SQL
    /// Server stand-in.
    /// </summary>
    [Collection("db")]
    public class DataAccessTests
    {
        /// <summary>
        /// xUnit makes a new class instance per test, so each test gets its own
        /// DBAccess.CreateInstance result.
        /// </summary>
        private readonly DBAccess _db = DBAccess.CreateInstance();

        /// <summary>
        /// Turns a Guid into a non-nullable SQL literal. Because this method is named Guid, the
        /// tests write System.Guid to reach the type's static members.
        /// </summary>
        private static string Guid(Guid id)
        {
            return DBVar.EscByVarType(id.ToString(), DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
        }

        [Fact]
        public void SpotInsertedThroughSpotDTIsReadBackIntact()
        {
            Guid bookID = System.Guid.NewGuid(), slotID = System.Guid.NewGuid(), spotID = System.Guid.NewGuid();
            // These rows carry the booking and slot IDs that the spot then refers to, so they are
            // inserted first.
            Assert.True(_db.DAQuery("INSERT INTO [BookScheduler] ([ID]) VALUES (" + Guid(bookID) + ")"));
            Assert.True(_db.DAQuery("INSERT INTO [Slot] ([ID]) VALUES (" + Guid(slotID) + ")"));
            DateTime bookDate = new DateTime(2026, 12, 24, 20, 15, 30);
            // The values are strings, formatted with the current culture, in the order
            // SpotDT.Insert takes them. The apostrophes in the note check quoting.
            string[] data = { spotID.ToString(), bookID.ToString(), slotID.ToString(), bookDate.ToString(), "B", "3",
                "Ghi chú 'đặc biệt'", 1234.5m.ToString(), 99.25m.ToString(), true.ToString(), "1", bookDate.ToString(),
                bookDate.AddMinutes(2).ToString(), "0", "1", false.ToString(), 0.75m.ToString() };
            Assert.True(SpotDT.Insert(data));

            string[][] table;
            // Reading by ID must give exactly one row, indexed by SpotColumns.
            Assert.True(SpotDT.GetSpotsByCol(SpotColumns.ID, spotID.ToString(), out table));
            Assert.Single(table);
            string[] row = table[0];
            Assert.Equal(spotID, DBToVarConverter.ToGuid(row[(int)SpotColumns.ID]));
            Assert.Equal(bookID, DBToVarConverter.ToGuid(row[(int)SpotColumns.BookScheudlerID]));
            Assert.Equal(bookDate, DBToVarConverter.ToDateTime(row[(int)SpotColumns.BookDate]));
            Assert.Equal("B", DBToVarConverter.ToString(row[(int)SpotColumns.Position]));
            Assert.Equal(3, DBToVarConverter.ToInt16(row[(int)SpotColumns.Ord]));
            Assert.Equal("Ghi chú 'đặc biệt'", DBToVarConverter.ToString(row[(int)SpotColumns.Note]));
            Assert.Equal(1234.5m, DBToVarConverter.ToDecimal(row[(int)SpotColumns.Amount]));
            Assert.True(DBToVarConverter.ToBoolean(row[(int)SpotColumns.IsBroadcast]));
            Assert.False(DBToVarConverter.ToBoolean(row[(int)SpotColumns.Pending]));
            Assert.Equal(0.75m, DBToVarConverter.ToDecimal(row[(int)SpotColumns.GPRP]));

            // The same spot must also be found by its slot and booking IDs.
            Assert.True(SpotDT.GetSpotBySlotAndBook(slotID.ToString(), bookID.ToString(), out table));
            Assert.Equal(spotID, DBToVarConverter.ToGuid(table[0][(int)SpotColumns.ID]));
        }

        [Fact]
        public void FailedStatementReturnsFalse()
        {
            string[][] table;
            // An unknown table makes both DAQuery and DARetrieve return false rather than throw,
            // and DARetrieve leaves table null.
            Assert.False(_db.DAQuery("INSERT INTO [NoSuchTable] ([ID]) VALUES (1)"));
            Assert.False(_db.DARetrieve("SELECT * FROM [NoSuchTable]", out table));
            Assert.Null(table);
        }

        [Fact]
        public void RolledBackTransactionLeavesNothingBehind()
        {
            Guid outer = System.Guid.NewGuid(), inner = System.Guid.NewGuid();
            // The inner transaction is nested in the outer one. The test expects the outer
            // rollback to undo both inserts, including the one the inner commit covered.
            DBAccess.BeginTrans();
            Assert.True(_db.DAQuery("INSERT INTO [Slot] ([ID]) VALUES (" + Guid(outer) + ")"));
            DBAccess.BeginTrans();
            Assert.True(_db.DAQuery("INSERT INTO [Slot] ([ID]) VALUES (" + Guid(inner) + ")"));
            DBAccess.CommitTrans();
            DBAccess.RollbackTrans();

            string[][] table;
            Assert.True(_db.DARetrieve("SELECT [ID] FROM [Slot] WHERE [ID] IN (" + Guid(outer) + ", " + Guid(inner) + ")", out table));
            // Either a null table or no rows counts as nothing found.
            Assert.True(table == null || table.Length == 0);
        }

        [Fact]
        public void LiteralsRoundTripThroughTheDatabase()
        {
            CultureInfo saved = CultureInfo.CurrentCulture;
            // vi-VN uses a comma as the decimal separator and puts the day first in dates, so
            // 1234567.89m.ToString() gives "1234567,89". The escaped literals must still
            // round-trip, and finally restores the culture for the other tests.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("vi-VN");
            try
            {
                Guid id = System.Guid.NewGuid();
                DateTime date = new DateTime(2026, 1, 31, 23, 59, 58);
                string query = "SELECT " + DBVar.EscByVarType(id.ToString(), DBVar.Type.DBGuid) + ", "
                    + DBVar.EscByVarType(date.ToString(), DBVar.Type.DBDateTime) + ", "
                    + DBVar.EscByVarType(1234567.89m.ToString(), DBVar.Type.DBDecimal) + ", "
                    + DBVar.EscByVarType(true.ToString(), DBVar.Type.DBBoolean) + ", "
                    + DBVar.EscByVarType("O'Neil – Truyền hình", DBVar.Type.DBString) + ", "
                    + DBVar.EscByVarType("", DBVar.Type.DBGuid, DBVar.DBNull.Able);
                string[][] table;
                Assert.True(_db.DARetrieve(query, out table));
                Assert.Equal(id, DBToVarConverter.ToGuid(table[0][0]));
                Assert.Equal(date, DBToVarConverter.ToDateTime(table[0][1]));
                Assert.Equal(1234567.89m, DBToVarConverter.ToDecimal(table[0][2]));
                Assert.True(DBToVarConverter.ToBoolean(table[0][3]));
                Assert.Equal("O'Neil – Truyền hình", DBToVarConverter.ToString(table[0][4]));
                Assert.Equal(System.Guid.Empty, DBToVarConverter.ToGuid(table[0][5]));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void ReconnectsThatSucceedLeaveTheRetriesAndFailoverSwapsServers()
        {
            // Eleven restarts in a row, followed by the private ReConnectToServer with a plain
            // exception, must complete without throwing.
            for (int i = 0; i < 11; i++)
                DBAccess.ReStartDB();
            typeof(DBAccess).GetMethod("ReConnectToServer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new Exception() });

            FieldInfo field = typeof(DBAccess).GetField("_connectionString", BindingFlags.NonPublic | BindingFlags.Static);
            DBProvider provider = (DBProvider)typeof(DBAccess).GetField("_dataProvider", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string real = (string)field.GetValue(null), down = "127.0.0.1,1", server = real.Split(';')[0].Substring("Data Source=".Length);
            string main = real.Replace(server, down) + ";Failover Partner=" + server;
            try
            {
                field.SetValue(null, main);
                provider.SetConnectionString(main);
                // With the down address as primary, a direct reopen throws.
                Assert.ThrowsAny<Exception>(() => provider.ReOpenConnection());
                DBAccess.ReStartDB(); // the main server is down: the mirror takes over
                // After the restart the two addresses have swapped: the real server is primary,
                // the down one is partner, and queries work again.
                Assert.Equal(real + ";Failover Partner=" + down, field.GetValue(null));
                string[][] table;
                Assert.True(_db.DARetrieve("SELECT COUNT(*) FROM [Chanel]", out table));
            }
            finally
            {
                // Restores the fixture's connection string and reopens the connection for the rest
                // of the collection.
                field.SetValue(null, real);
                provider.SetConnectionString(real);
                provider.ReOpenConnection();
            }
        }

        [Fact]
        public void EncryptedConfigFileIsReadByDBAccess()
        {
            string text = File.ReadAllText(Path.Combine(Application.StartupPath, "config.xml"));
            // WriteConfig encrypts the connection string, so the password constant must not appear
            // in the file text.
            Assert.DoesNotContain(DatabaseFixture.Password, text);
            DBAccess.LoadConfigInfoDB();
            // LoadConfigInfoDB reads the provider name from the database element that WriteConfig
            // wrote.
            Assert.Equal("ADOProvider", DBAccess.DataProviderName);
            string[][] table;
            Assert.True(_db.DARetrieve("SELECT COUNT(*) FROM [Chanel]", out table));
            Assert.Equal(1, DBToVarConverter.ToInt32(table[0][0]));
        }
    }
}
