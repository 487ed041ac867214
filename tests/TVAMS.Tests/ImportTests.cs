using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// GRP import from Data/grp.xlsx: months across row 3 from L3 (Jan, then Feb), from row 6 blocks of
    /// 3 rows: GRPIMP-CS / GRPIMP-T1 / CPRP 250000 with daily GRP 1.5 + 2 + 0.5 and GPRP 1 + 0.25 in
    /// January (9 and 7 on 1 Feb, GRP 3 on 29 Feb), then GRPIMP-CS / GRPIMP-T9 (no such tape), then TOTAL.
    /// Data/book.xlsx: January 2031 on TVAMS for section DKIMPBOOK, tape BHIMPBOOK: CUTIMPBOOK "AA" on Wed 15, "A" on Thu 16.
    /// Data/infosys.xlsx: 12 Feb 2031, CUTIMPGPRP / BHIMPGPRP GRP 2.5, then CUTNONE (no such CUT).
    /// Data/tns.xlsx: VTV3 rows T1 (12:00, 30s, C1, "1/3"), S2 (18:00, 15s, C2, "3/3"), G3 (21:00, 20s, C3, "2/2").
    /// </summary>
    [Collection("db")]
    public class ImportTests
    {
        private static string DataFile(string name)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
            Assert.True(File.Exists(file)); // a file that cannot be opened shows a message box
            return file;
        }

        /// <summary>What the last Import returned.</summary>
        private static bool _done;

        /// <summary>
        /// Import(file, ref msg) of an internal import controller; returns the message.
        /// </summary>
        private static string Import(string ctrl, string file)
        {
            object[] args = { file, "" };
            _done = (bool)TestData.Call(Activator.CreateInstance(typeof(UCBookCtrl).Assembly.GetType("TVAMS.BusinessServices.UCController." + ctrl), true), "Import", args);
            return (string)args[1];
        }

        [Fact]
        public void GrpImportUpdatesTheMonthsRowFromThatMonthsColumnsOnly()
        {
            string file = DataFile("grp.xlsx");
            DateTime month = new DateTime(2031, 1, 1);
            ContractSectionDTO section = TestData.Section("GRPIMP-CS", 0);
            TapeDTO tape = TestData.Add(new UCManageTapeCtrl(), new TapeDTO { Code = "GRPIMP-T1", Name = "Băng GRP", Duration = 30,
                ValidFrom = month, ValidTo = month.AddYears(1) });
            GRPDTO grp = TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = tape.ID, ContractSectionID = section.ID, RequestGRP = 1, CPRP = 1,
                PurchaseGRP = 5, Note = "", BookMonth = month });

            GRP import = new GRP();
            string msg = "";
            Assert.True(import.ImportFromExcel(file, month, ref msg));
            GRPDTO after = GRP.GetGRPByID(grp.ID);
            Assert.Equal(4m, after.RequestGRP);
            Assert.Equal(1.25m, after.GPRP);
            Assert.Equal(250000m, after.CPRP);
            Assert.Equal(4.4m, after.MaxGRP);
            Assert.Equal(5m, after.PurchaseGRP);
            Assert.Equal(1, import.UpdatedGRP);
            Assert.Equal(0, import.NewGRP);
            Assert.Contains("Không tìm thấy băng hình: GRPIMP-T9", msg);

            // February of a leap year spans 29 day columns.
            GRPDTO leap = TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = tape.ID, ContractSectionID = section.ID, RequestGRP = 1, CPRP = 1,
                PurchaseGRP = 5, Note = "", BookMonth = new DateTime(2028, 2, 1) });
            Assert.True(import.ImportFromExcel(file, leap.BookMonth, ref msg));
            Assert.Equal(12m, GRP.GetGRPByID(leap.ID).RequestGRP);
        }

        [Fact]
        public void BookImportMakesTheScheduleAndBooksEachCharacterOnDaysWithASlot()
        {
            DateTime date = new DateTime(2031, 1, 15);
            BookingData data = TestData.Booking(date, 0, 0, "IMPBOOK");
            BookSchedulerDTO own = BookScheduler.GetBookSchByID(data.BookSchID);
            string code = BookScheduler.GetCode(Customer.GetCustomerByID(Contract.GetContractByID(own.ContractID).CustomerID).Code, "12");
            // A month held as a date stops the import at its message; a cell that is no month reports the error.
            ScreenUtil.Modal(() => Import("UCImportBookCtrl", ScreenToolTests.Workbook("T2", new DateTime(2031, 1, 1), "Z4", "DKIMPBOOK", "L5", "12", "AF5", "TVAMS",
                "X7", "BHIMPBOOK", "D12", "CUTIMPBOOK", "V12", "A")), m => { });
            Assert.Null(BookScheduler.GetBookSchedulerByCode(code));
            Assert.StartsWith("Lỗi: ", Import("UCImportBookCtrl", ScreenToolTests.Workbook("T2", "x")));

            string msg = Import("UCImportBookCtrl", DataFile("book.xlsx"));
            BookSchedulerDTO book = BookScheduler.GetBookSchedulerByCode(code);
            Assert.True(book != null, msg);
            Assert.Equal(new object[] { own.TapeID, own.ContractSectionID, new DateTime(2031, 1, 1), new DateTime(2031, 1, 31) },
                new object[] { book.TapeID, book.ContractSectionID, book.ValidFrom, book.ValidToDate });
            Assert.Equal(new[] { date, date }, Spot.GetSpotsOfBookSch(book.ID).Select(s => s.BookDate));
            Assert.Equal(new[] { "A", "A" }, Spot.GetSpotsOfBookSch(book.ID).Select(s => s.Note));
            Assert.Contains("CUT: CUTIMPBOOK không cho phép book vào ngày 16/01/2031", msg);
            Assert.Contains("nhập được 2 thành công, bị lỗi 1", msg);

            Assert.Equal("Lịch book [" + code + "] đã tồn tại trong hệ thống, để book lại bạn vui lòng xóa lịch đang có hiện tại trong hệ thống ra",
                Import("UCImportBookCtrl", DataFile("book.xlsx")));
            Assert.Equal(2, Spot.GetSpotsOfBookSch(book.ID).Count);
        }

        [Fact]
        public void SpotGprpImportUpdatesTheBookedSpotOfAGrpContract()
        {
            DateTime date = new DateTime(2031, 2, 12);
            BookingData data = TestData.Booking(date, 0, 0, "IMPGPRP");
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            ContractDTO con = Contract.GetContractByID(bs.ContractID);
            con.CType = true; // only spots of GRP contracts take ratings
            Assert.True(new UCManageContractCtrl().Update(con));
            TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = bs.TapeID, ContractSectionID = bs.ContractSectionID, RequestGRP = 1, CPRP = 400000,
                PurchaseGRP = 5, Note = "", BookMonth = new DateTime(2031, 2, 1) });
            int row;
            Assert.Null(TestData.Book(TestData.OpenBooking(data, out row), row, data, date));

            string msg = Import("UCImportSpotGPRPCtrl", DataFile("infosys.xlsx"));
            SpotDTO spot = Spot.GetSpotsOfBookSch(data.BookSchID).Single();
            Assert.Equal(2.5m, spot.GPRP);
            Assert.Equal(1000000m, spot.Amount);
            Assert.Contains("Ngày 12/02/2031, cut CUTNONE, tape BHIMPGPRP: Không tìm thấy spot trong lịch book: Error", msg);
            Assert.Contains("Tổng kết: nhập được 1 spot, không tìm thấy 1 spot, không thể cập nhật 0 spot", msg);
            Assert.False(_done);

            // With a spot booked on CUTNONE too, every row updates and the import succeeds.
            SubBlockDTO cut = SubBlock.GetSubBlockByName(data.SubBlockName);
            SubBlockDTO none = new SubBlockDTO { Name = "CUTNONE", PrintedName = "", BlockID = cut.BlockID, MaxDuration = 60, StartDate = cut.StartDate,
                EndDate = cut.EndDate, StartTime = cut.StartTime, EndTime = cut.EndTime, PriceID = cut.PriceID };
            Assert.True(new SubBlock(none).Save());
            TestData.Add(new UCManageSlotCtrl(), new SlotDTO { SubBlockID = none.ID, PriceID = cut.PriceID, WeekDay = (short)date.DayOfWeek,
                StartDate = cut.StartDate, EndDate = cut.EndDate, IssueDate = cut.StartDate });
            BookingData other = new BookingData { BookSchID = data.BookSchID, SubBlockName = none.Name };
            Assert.Null(TestData.Book(TestData.OpenBooking(other, out row), row, other, date));
            Assert.Contains("nhập được 2 spot, không tìm thấy 0 spot", Import("UCImportSpotGPRPCtrl", DataFile("infosys.xlsx")));
            Assert.True(_done);
        }

        [Fact]
        public void TnsReportIsReadAndComparedWithTheDaysSchedule()
        {
            IList<TNSReportModel> report = new UCEventLogCtrl().GetReport("TVAMS", DataFile("tns.xlsx"));
            Assert.Equal(new[] { "T1", "S2", "G3" }, report.Select(r => r.AdCode));
            Assert.Equal(new[] { "12:00:00", "18:00:00", "21:00:00" }, report.Select(r => r.StartTime));
            Assert.Equal(new[] { 30, 15, 20 }, report.Select(r => r.Dur));
            Assert.Equal(new[] { "VTV3", "C1", "Brand A", "1/3" }, new[] { report[0].TV, report[0].Campaign, report[0].BrandName, report[0].PIB });

            Func<string, string, int, char, DailySchedulerOrderModel> spot = (cut, campaign, dur, pos) =>
                new DailySchedulerOrderModel { SubBlockCode = cut, Campaign = campaign, Duration = dur, Pos = pos };
            // First of its CUT in position 1; a second T1 finds no report row left; S2 is last as 'F' says but 30s, not 15s.
            IList<DailySchedulerOrderModel> schedule = new List<DailySchedulerOrderModel> { spot("T1", "c1", 30, '1'), spot("T1", "C1", 30, 'A'), spot("S2", "C2", 30, 'F') };
            TestData.Call(new UCManageDailyScheduleCtrl(), "Compare", schedule, report);
            Assert.Equal(new[] { BROADCASTSTATUS.OK, BROADCASTSTATUS.NOTBROADCAST, BROADCASTSTATUS.WRONG_POSITION }, schedule.Select(s => s.BroadcastStatus));
            Assert.Equal(new[] { BROADCASTSTATUS.OK, BROADCASTSTATUS.WRONG_POSITION, BROADCASTSTATUS.ADDED }, report.Select(r => r.BroadcastStatus));
            Assert.Equal("12:00:00", schedule[0].BroadcastTime);

            // A file that cannot be read gives no rows, not those of the previous read.
            ScreenUtil.Modal(() => report = new UCEventLogCtrl().GetReport("TVAMS", DataFile("tns.xlsx") + ".none"), box => { });
            Assert.Empty(report);
        }
    }
}
