/*
 * Exercises the tool and import dialogs: event-log comparison, campaign mapping, spot price
 * update, contract conversion, ERP export, the consecutive-day check and the book and GRP imports
 * from Excel. Each test builds its data through TestData booking helpers or direct SQL and writes
 * any input workbook into the temp folder with Workbook through ClosedXML. It then drives the
 * dialog through ScreenUtil, setting controls by name and calling its handlers, and checks the
 * database or the exported workbook. Names from the booking helper share the key after a
 * three-character prefix, so SubBlockName.Substring(3) recovers it for tape and schedule codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DataAccessServices;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Configurations;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.NewStyle;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The tools and imports, each through its own dialog, on data of the booking helpers and workbooks
    /// written here.
    /// </summary>
    [Collection("db")]
    public class ScreenToolTests
    {
        /// <summary>
        /// A workbook whose first sheet holds the cells (A1 reference, value).
        /// </summary>
        internal static string Workbook(params object[] cells)
        {
            // The GUID in the file name keeps the workbooks of different tests apart; the file
            // stays in the temp folder after the call.
            string file = Path.Combine(Path.GetTempPath(), "tvams-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                // cells alternates an A1 reference, which must be a string, with its value, so an
                // even length is needed; an odd one runs past the end at cells[i + 1].
                for (int i = 0; i < cells.Length; i += 2)
                    sheet.Cell((string)cells[i]).Value = XLCellValue.FromObject(cells[i + 1]);
                book.SaveAs(file);
            }
            return file;
        }

        private static void Period(object frm, DateTime from, DateTime to)
        {
            ScreenUtil.Get<DateEdit>(frm, "dateEdit_From").DateTime = from;
            ScreenUtil.Get<DateEdit>(frm, "dateEdit_To").DateTime = to;
        }

        [Fact]
        public void MappedCampaignAndTnsReportMarkTheSpotBroadcast()
        {
            DateTime date = new DateTime(2031, 10, 8);
            BookingData data = TestData.Booking(date, 0, 0);
            // The spot is booked through the booking grid before the mapping, so the log has a
            // spot to mark.
            ScreenBookingTests.BookThroughGrid(data, date, 1);
            // Row 2 of the log carries the campaign CAMP+key and the CUT name; below, that
            // campaign is mapped to tape BH+key.
            string key = data.SubBlockName.Substring(3), file = Workbook("B2", "1", "C2", "VTV", "D2", 0.5, "E2", 15, "F2", "CAMP" + key,
                "H2", "Brand", "I2", data.SubBlockName, "J2", "1/1");
            ScreenUtil.Modal(() => new MappingFrm().ShowDialog(), f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Campaign").Text = "CAMP" + key;
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Tape").EditButtonText = "BH" + key;
                // Map must leave exactly one mapping row for the campaign and tape.
                ScreenUtil.Call(f, "Map");
                Assert.Equal(1, ScreenUtil.Get<GridView>(f, "gridView1").RowCount);
            });
            ScreenUtil.Modal(() => new EventLogFrm().ShowDialog(), f =>
            {
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Chanel").EditButtonText = "TVAMS";
                ScreenUtil.Get<DateEdit>(f, "dateEdit_Date").DateTime = date;
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "Compare"), day =>
                {
                    ScreenUtil.Get<TextEdit>(day, "textEdit_File").Text = file;
                    ScreenUtil.Call(day, "Compare");
                    GridView grid = ScreenUtil.Get<GridView>(day, "gridView1");
                    // Row 0 must come out broadcast at 12:00:00; Save then stores it, so the spot
                    // reads IsBroadcast afterwards, and its message is closed unread.
                    Assert.Equal(new object[] { true, "12:00:00" }, new[] { grid.GetRowCellValue(0, "IsBroadcasted"), grid.GetRowCellValue(0, "BroadcastTime") });
                    ScreenUtil.Modal(() => ScreenUtil.Call(day, "Save"), m => { });
                });
            });
            Assert.True(Spot.GetSpotsOfBookSch(data.BookSchID).Single().IsBroadcast);
        }

        [Fact]
        public void EventlogComparisonMarksSpotsAiredInSwappedOrderAndTakesAOneLineLog()
        {
            DateTime date = new DateTime(2033, 4, 13);
            string k = TestData.NewKey();
            BookingData data = TestData.Booking(date, 0, 0, k);
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            TapeDTO tape = Tape.GetTapeByID(bs.TapeID);
            // A second 15-second tape with the same ad type and customer gets its own schedule on
            // the same contract section, so two tapes air in one CUT.
            TapeDTO tape2 = TestData.Add(new UCManageTapeCtrl(), new TapeDTO { Code = "BH2" + k, Name = "Băng 2 " + k, Duration = 15,
                ValidFrom = tape.ValidFrom, ValidTo = tape.ValidTo, AddTypeID = tape.AddTypeID, CustomerID = tape.CustomerID });
            BookSchedulerDTO bs2 = TestData.Add(new UCManageBookSchedulerCtrl(), new BookSchedulerDTO { Code = "LB2" + k, Name = "Lịch book 2 " + k,
                TapeID = tape2.ID, ChanelID = bs.ChanelID, ContractID = bs.ContractID, ContractSectionID = bs.ContractSectionID,
                RegisterDate = bs.RegisterDate, ValidFrom = bs.ValidFrom, ValidToDate = bs.ValidToDate });
            SubBlockDTO cut = SubBlock.GetSubBlockByName(data.SubBlockName);
            // A second CUT with the same block, dates and times gets a slot for the test date's
            // weekday, so the first schedule can also book there.
            SubBlockDTO cut2 = new SubBlockDTO { Name = cut.Name + "B", PrintedName = "", BlockID = cut.BlockID, MaxDuration = 60, StartDate = cut.StartDate,
                EndDate = cut.EndDate, StartTime = cut.StartTime, EndTime = cut.EndTime, PriceID = cut.PriceID };
            Assert.True(new SubBlock(cut2).Save());
            TestData.Add(new UCManageSlotCtrl(), new SlotDTO { SubBlockID = cut2.ID, PriceID = cut.PriceID, WeekDay = (short)date.DayOfWeek,
                StartDate = cut.StartDate, EndDate = cut.EndDate, IssueDate = cut.StartDate });
            // The bookings in order: schedule 1 in the first CUT, schedule 2 in it, schedule 1
            // again in it, then schedule 1 in the second CUT.
            foreach (BookingData booking in new[] { data, new BookingData { BookSchID = bs2.ID, SubBlockName = cut.Name }, data,
                new BookingData { BookSchID = bs.ID, SubBlockName = cut2.Name } })
            {
                int row;
                Assert.Null(TestData.Book(TestData.OpenBooking(booking, out row), row, booking, date));
            }
            // The latest by Ord of schedule 1's spots outside the second CUT, its second spot in
            // the first CUT, is set to Status 2. That leaves the three rows the day grid must
            // show.
            SpotDTO cancelled = Spot.GetSpotsOfBookSch(bs.ID).OrderBy(s => s.Ord).Last(s => s.SlotID != Slot.GetSlotsBySubBlockID(cut2.ID).Single().ID);
            cancelled.Status = 2;
            Assert.True(Spot.UpdateInfo(cancelled.ID, cancelled));
            // The log airs tape 2 first and then tape 1 twice, the reverse of the booked order in
            // the first CUT; line holds only the tape 2 event.
            string log = Workbook("B2", "20:00:00:00", "C2", tape2.Code, "F2", "00:00:15:00", "B3", "20:00:15:00", "C3", tape.Code, "F3", "00:00:15:00",
                "B4", "20:10:00:00", "C4", tape.Code, "F4", "00:00:15:00"), line = Workbook("B2", "20:00:00:00", "C2", tape2.Code, "F2", "00:00:15:00");
            ScreenUtil.Modal(() => new CompareEventlogFrm().ShowDialog(), f =>
            {
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Chanel").EditButtonText = "TVAMS";
                ScreenUtil.Get<DateEdit>(f, "dateEdit_Date").DateTime = date;
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "Compare"), day =>
                {
                    GridView grid = ScreenUtil.Get<GridView>(day, "gridView1");
                    Assert.Equal(3, grid.RowCount);
                    // Until a log has been compared, panel1 must not offer a Lưu button.
                    Assert.DoesNotContain("Lưu", ScreenUtil.Get<Control>(day, "panel1").Controls.Cast<Control>().Select(c => c.Text));
                    ScreenUtil.Get<TextEdit>(day, "textEdit_File").Text = log;
                    ScreenUtil.Call(day, "Compare");
                    // The first two spots, aired in swapped order, are both marked
                    // NOT_IN_POSITION.
                    Assert.Equal(new object[] { BROADCASTSTATUS.NOT_IN_POSITION, BROADCASTSTATUS.NOT_IN_POSITION },
                        new[] { 0, 1 }.Select(r => grid.GetRowCellValue(r, "BroadcastStatus")));
                    ScreenUtil.Get<TextEdit>(day, "textEdit_File").Text = line;
                    ScreenUtil.Call(day, "Compare");
                    // One event against three spots of two CUTs: the day is still compared, its block has more than the log's.
                    Assert.Equal(BROADCASTSTATUS.MISSING_BROADCAST, ScreenUtil.Get<GridView>(day, "gridView2").GetRowCellValue(0, "BroadcastStatus"));
                    // With the one-line log, row 2 of gridView1 must be OUT_BROADCAST.
                    Assert.Equal(BROADCASTSTATUS.OUT_BROADCAST, grid.GetRowCellValue(2, "BroadcastStatus"));
                });
            });
        }

        [Fact]
        public void SpotPricesAreRecalculatedAfterAPriceChange()
        {
            DateTime date = new DateTime(2031, 11, 12);
            BookingData data = TestData.Booking(date, 0, 0);
            int row;
            Assert.Null(TestData.Book(TestData.OpenBooking(data, out row), row, data, date));
            SpotDTO spot = Spot.GetSpotsOfBookSch(data.BookSchID).Single();
            Guid adTypePrice = Guid.NewGuid();
            DBAccess db = DBAccess.CreateInstance();
            // These rows price the slot's price for the tape's ad type at 500 for durations 0 to
            // 30, and UpdatePrices must then write that 500 to the spot's Amount.
            Assert.True(db.DAQuery(string.Format("INSERT INTO [AdType_Price] ([ID], [AdTypeID], [PriceID]) VALUES ('{0}', '{1}', '{2}')", adTypePrice,
                Tape.GetTapeByID(BookScheduler.GetBookSchByID(data.BookSchID).TapeID).AddTypeID, Slot.GetSlotByID(spot.SlotID).PriceID)));
            Assert.True(db.DAQuery(string.Format("INSERT INTO [PriceDetail] ([ID], [Unit], [PriceType], [MinDur], [MaxDur], [Amount], [AdType_PriceID])"
                + " VALUES ('{0}', 1, 0, 0, 30, 500, '{1}')", Guid.NewGuid(), adTypePrice)));
            ScreenUtil.Modal(() => new UpdateSpotsPriceFrm2().ShowDialog(), f =>
            {
                Period(f, date, date);
                // The message the update ends with is closed unread.
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "UpdatePrices"), m => { });
            });
            Assert.Equal(500m, Spot.GetSpot(spot.ID).Amount);
        }

        [Fact]
        public void ContractIsConvertedWithItsSections()
        {
            ContractSectionDTO section = TestData.Section("DK" + TestData.NewKey(), 0);
            ScreenUtil.Modal(() => new ContractConvertFrm().ShowDialog(), f =>
            {
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Contract").EditButtonText = Contract.GetContractByID(section.ContractID).Code;
                // CType index 1 must set CType true on both the contract and its section.
                ScreenUtil.Get<ComboBoxEdit>(f, "comboBoxEdit_CType").SelectedIndex = 1;
                ScreenUtil.Call(f, "Convert");
            });
            Assert.True(Contract.GetContractByID(section.ContractID).CType);
            Assert.True(ContractSection.GetContractSectionByID(section.ID).CType);
        }

        [Fact]
        public void ErpExportWritesEachCustomersBookedValue()
        {
            DateTime date = new DateTime(2031, 12, 10);
            BookingData data = TestData.Booking(date, 0, 0);
            int row;
            UCBookCtrl book = TestData.OpenBooking(data, out row);
            Assert.Null(TestData.Book(book, row, data, date));
            Assert.Null(TestData.Book(book, row, data, date));
            // The customer gets ERPCode ERP+code, which is how its export row is found below.
            CustomerDTO customer = Customer.GetCustomerByID(Contract.GetContractByID(BookScheduler.GetBookSchByID(data.BookSchID).ContractID).CustomerID);
            customer.ERPCode = "ERP" + customer.Code;
            Assert.True(new UCManageCustomerCtrl().Update(customer));
            string file = Path.Combine(Path.GetTempPath(), "tvams-erp-" + Guid.NewGuid().ToString("N") + ".xlsx");
            ScreenUtil.Modal(() => new ExportToERPFrm().ShowDialog(), f =>
            {
                // The range runs from 10 − 9 = 1 to 10 + 21 = 31 December 2031, the whole month of
                // the two spots.
                Period(f, date.AddDays(-9), date.AddDays(21));
                ScreenUtil.Call(f, "Query");
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "Export", file), m => { });
            });
            using (XLWorkbook workbook = new XLWorkbook(file))
            {
                IXLWorksheet sheet = workbook.Worksheet(1);
                // Columns are located by their header texts in row 1, so their order in the export
                // does not matter.
                Dictionary<string, int> columns = sheet.Row(1).CellsUsed().ToDictionary(c => c.GetString(), c => c.Address.ColumnNumber);
                IXLRow line = sheet.RowsUsed().Single(r => r.Cell(columns["Mã ERP"]).GetString() == customer.ERPCode);
                Assert.Equal(2, line.Cell(columns["Số spot"]).GetValue<int>());
                // The value must equal the sum of Amount and PriorityAmount over the schedule's
                // two spots.
                Assert.Equal(Spot.GetSpotsOfBookSch(data.BookSchID).Sum(s => s.Amount + s.PriorityAmount), line.Cell(columns["Giá trị"]).GetValue<decimal>());
            }
        }

        [Fact]
        public void ConsecutiveDaysCheckListsTheBookingOfEightDaysInARow()
        {
            DateTime first = new DateTime(2031, 9, 1);
            BookingData data = TestData.Booking(first, 0, 0);
            SubBlockDTO sub = SubBlock.GetSubBlockByName(data.SubBlockName);
            // d runs 1 to 6, adding slots for the six weekdays after first's over September 2031,
            // so each of the eight days from first to first + 7 can be booked.
            for (int d = 1; d < 7; d++)
                TestData.Add(new UCManageSlotCtrl(), new SlotDTO { SubBlockID = sub.ID, PriceID = sub.PriceID, WeekDay = (short)first.AddDays(d).DayOfWeek,
                    StartDate = first, EndDate = first.AddMonths(1).AddDays(-1), IssueDate = first });
            int row;
            UCBookCtrl book = TestData.OpenBooking(data, out row);
            decimal price = 100, priority = 0, final;
            // Each call books position A at price 100 and must return true.
            for (int d = 0; d < 8; d++)
                Assert.True(book.BookASpot(data.SubBlockName, first.AddDays(d), SpotPos.PosA, "", ref price, ref priority, out final, 0, DateTimeUtil.FixedDate, 0));
            CheckPLQCFrm frm = new CheckPLQCFrm();
            frm.Show();
            Period(frm, first, first.AddDays(29));
            ScreenUtil.Call(frm, "Check");
            GridView grid = ScreenUtil.Get<GridView>(frm, "gridView1");
            // The check over 1 to 30 September must list the schedule, coded LB+key.
            Assert.Contains("LB" + data.SubBlockName.Substring(3), Enumerable.Range(0, grid.RowCount).Select(r => grid.GetRowCellValue(r, "Lịch book")));
            frm.Close();
        }

        [Fact]
        public void BookImportThroughItsDialogBooksTheWorkbooksSpots()
        {
            DateTime date = new DateTime(2032, 3, 10);
            BookingData data = TestData.Booking(date, 0, 0);
            ConfigurationController.LoadConfigs();
            BookSchedulerDTO own = BookScheduler.GetBookSchByID(data.BookSchID);
            string customer = Customer.GetCustomerByID(Contract.GetContractByID(own.ContractID).CustomerID).Code;
            // The workbook gives the month, customer, section, the number 7, channel, tape, CUT
            // and AA on the CUT's row. The imported schedule is found by the code GetCode builds
            // from customer and 7, and must hold two spots on 10 March 2032.
            string file = Workbook("T2", "03/2032", "M4", customer, "Z4", ContractSection.GetContractSectionByID(own.ContractSectionID).Code, "L5", "7",
                "AF5", "TVAMS", "X7", Tape.GetTapeByID(own.TapeID).Code, "D12", data.SubBlockName, "Q12", "AA");
            ScreenUtil.Modal(() => new ImportBookFromExcelFrm().ImportFromExcel(), f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_File").Text = file;
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "Run"), m => { });
            });
            BookSchedulerDTO imported = BookScheduler.GetBookSchedulerByCode(BookScheduler.GetCode(customer, "7"));
            Assert.Equal(new[] { date, date }, Spot.GetSpotsOfBookSch(imported.ID).Select(s => s.BookDate));
        }

        [Fact]
        public void GrpImportThroughItsDialogUpdatesTheChosenMonthsGrp()
        {
            DateTime month = new DateTime(2032, 3, 1);
            BookingData data = TestData.Booking(month, 0, 0);
            BookSchedulerDTO own = BookScheduler.GetBookSchByID(data.BookSchID);
            GRPDTO grp = TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = own.TapeID, ContractSectionID = own.ContractSectionID, RequestGRP = 1,
                CPRP = 1, PurchaseGRP = 5, Note = "", BookMonth = month });
            // The expected RequestGRP 3.5 equals L7's 1.5 plus M7's 2, GPRP 1 matches L8 and CPRP
            // 250000 matches J6; before the import the row held RequestGRP 1 and CPRP 1.
            string file = Workbook("L3", "Mar", "E6", ContractSection.GetContractSectionByID(own.ContractSectionID).Code, "G6", Tape.GetTapeByID(own.TapeID).Code,
                "J6", 250000, "L7", 1.5, "M7", 2, "L8", 1, "G9", "TOTAL");
            ScreenUtil.Modal(() => new ImportGRPFromExcelFrm().ImportGRP(), f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_File").Text = file;
                // The 10th is given as the month, so the March row must be found from a day inside
                // March.
                ScreenUtil.Get<DateEdit>(f, "dateEdit_Month").DateTime = month.AddDays(9);
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "Run"), m => { });
            });
            grp = GRP.GetGRPByID(grp.ID);
            Assert.Equal(new[] { 3.5m, 1m, 250000m }, new[] { grp.RequestGRP, grp.GPRP, grp.CPRP });
        }
    }
}
