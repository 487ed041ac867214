/*
 * Books spots on the DetailBookingFrm grid by focusing cells and replaying the key handlers the
 * grid would run, then reads the saved spots back through the Spot and BookScheduler services.
 * BookThroughGrid is also used by the catalogue tests, which book on a block they built on
 * screens. The tests cover the schedule's date columns, the time and note saved on a spot, the
 * move to the next row, permission refusals, the spot audit and the barcode entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Configurations;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Launcher;
using TVAMS.PresentationServices.Forms.BookingFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The spot booking grid (DetailBookingFrm) driven through its own key handling.
    /// </summary>
    [Collection("db")]
    public class ScreenBookingTests
    {
        /// <summary>
        /// Key A (or another position's key) pressed on the cell of date in data's CUT row, as the grid's KeyDown and KeyUp handle it.
        /// </summary>
        internal static void BookThroughGrid(BookingData data, DateTime date, int spots, Keys key = Keys.A)
        {
            // The stored settings are loaded before the form is built, so the grid runs with the
            // saved values rather than what an earlier test left in memory.
            ConfigurationController.LoadConfigs();
            DetailBookingFrm frm = new DetailBookingFrm();
            ScreenUtil.Modal(() => frm.Display(data.BookSchID), f =>
            {
                GridView grid = frm.gridView_Spot;
                // The row is found by its SubBlockName; Single fails unless exactly one grid row
                // carries that name.
                int row = Enumerable.Range(0, grid.RowCount).Single(r => (string)grid.GetRowCellValue(r, "SubBlockName") == data.SubBlockName);
                grid.FocusedRowHandle = row;
                // Columns are captioned by day number. For 15 July on a schedule running from 25
                // June to 2 August, only the July column is captioned "15", so Single finds it.
                grid.FocusedColumn = grid.Columns.Single(c => c.Caption == date.Day.ToString());
                for (int i = 0; i < spots; i++)
                {
                    // Each pass reselects the cell, because the handlers can move the focus.
                    grid.SelectCell(new GridCell(row, grid.FocusedColumn));
                    ScreenUtil.Call(frm, "gridView_Spot_KeyDown", grid, new KeyEventArgs(key));
                    ScreenUtil.Call(frm, "gridView_Spot_KeyUp", grid, new KeyEventArgs(key));
                    // The date column is focused again so the next key press lands on the same
                    // day.
                    grid.FocusedColumn = grid.Columns.Single(c => c.Caption == date.Day.ToString());
                }
                // The label counts the spots of the focused cell; after 2 presses it reads the
                // prefix followed by 2.
                Assert.Equal("Số spot: " + spots, ScreenUtil.Get<Label>(frm, "labelControl_SpotsCount").Text);
            });
        }

        [Fact]
        public void KeyABooksASpotThatIsSavedAndCounted()
        {
            DateTime date = new DateTime(2031, 6, 11);
            BookingData data = TestData.Booking(date, 0, 0);
            BookThroughGrid(data, date, 1);
            // Exactly one spot was saved, on the booked date.
            Assert.Equal(new[] { date }, Spot.GetSpotsOfBookSch(data.BookSchID).Select(s => s.BookDate));
        }

        /// <summary>
        /// Focuses the cell of date in data's CUT row of the open grid, as a click does; the row handle is returned.
        /// </summary>
        private static int Focus(DetailBookingFrm frm, BookingData data, DateTime date)
        {
            GridView grid = frm.gridView_Spot;
            grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(r => (string)grid.GetRowCellValue(r, "SubBlockName") == data.SubBlockName);
            grid.FocusedColumn = grid.Columns.Single(c => c.Caption == date.Day.ToString());
            // FocusCell is run by name so the form loads the focused cell's details, as its own
            // click handling does.
            ScreenUtil.Call(frm, "FocusCell");
            return grid.FocusedRowHandle;
        }

        [Fact]
        public void EveningTimeIsSavedWithTheCutNameCellSelectedAndNoScheduleOpensNoGrid()
        {
            // Displaying an empty schedule ID throws InvalidOperationException, and no grid is
            // shown.
            Assert.Throws<InvalidOperationException>(() => ScreenUtil.Modal(() => new DetailBookingFrm().Display(Guid.Empty), f => { }));
            // A day of the second month, of a schedule that runs from June into August: key A books that date.
            DateTime date = new DateTime(2031, 7, 15);
            BookingData data = TestData.Booking(date, 0, 0);
            // The schedule is widened across three months before the grid is opened.
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            bs.ValidFrom = new DateTime(2031, 6, 25);
            bs.ValidToDate = new DateTime(2031, 8, 2);
            Assert.True(new UCManageBookSchedulerCtrl().Update(bs));
            BookThroughGrid(data, date, 1);
            DetailBookingFrm frm = new DetailBookingFrm();
            ScreenUtil.Modal(() => frm.Display(data.BookSchID), f =>
            {
                // The last date column's Tag holds the schedule's end date, 2 August.
                Assert.Equal(bs.ValidToDate, frm.gridView_Spot.Columns.Last().Tag);
                int row = Focus(frm, data, date);
                TextEdit time = ScreenUtil.Get<TextEdit>(frm, "textEdit_BroadcastTime");
                foreach (string text in new[] { "20:30:00", "00:65:00" })
                {
                    time.Text = text;
                    // Each text is validated as the editor does when it is left. The second value,
                    // whose minutes are 65, is not a time, so the first value stays.
                    ScreenUtil.Call(time, "OnValidating", new System.ComponentModel.CancelEventArgs());
                }
                Assert.Equal("20:30:00", time.Text);
                ScreenUtil.Get<TextEdit>(frm, "textEdit_Note").Text = "Tối";
                // The CUT name cell is selected along with the date cell, and the save still
                // applies to that date.
                frm.gridView_Spot.SelectCell(new GridCell(row, frm.gridView_Spot.Columns.Single(c => c.FieldName == "SubBlockName")));
                frm.gridView_Spot.SelectCell(new GridCell(row, frm.gridView_Spot.FocusedColumn));
                ScreenUtil.Call(frm, "button_SaveSpot_Click", null, EventArgs.Empty);
            });
            // Single requires that the save changed the booked spot rather than adding another
            // one.
            SpotDTO spot = Spot.GetSpotsOfBookSch(data.BookSchID).Single();
            Assert.Equal(date, spot.BookDate);
            Assert.Equal("Tối", spot.Note);
            // The hour read back comes from the validated 20:30:00.
            Assert.Equal(20, spot.ScheduleTime.Hour);
        }

        [Fact]
        public void KeySOnTheLastDayMovesToTheFirstDayOfTheNextBookableRow()
        {
            DateTime first = new DateTime(2034, 3, 1);
            // Two bookings start on the same day, so the grid of the first one also shows the
            // second one's row.
            BookingData a = TestData.Booking(first, 0, 0), b = TestData.Booking(first, 0, 0);
            DetailBookingFrm frm = new DetailBookingFrm();
            ScreenUtil.Modal(() => frm.Display(a.BookSchID), f =>
            {
                GridView grid = frm.gridView_Spot;
                // The rows are in ascending handle order, so rows[0] is the first of the two
                // bookings.
                int[] rows = Enumerable.Range(0, grid.RowCount).Where(r => (string)grid.GetRowCellValue(r, "SubBlockName") == a.SubBlockName
                    || (string)grid.GetRowCellValue(r, "SubBlockName") == b.SubBlockName).ToArray();
                grid.FocusedRowHandle = rows[0];
                // March has 31 days, so the column captioned "31" is the last day of that month.
                grid.FocusedColumn = grid.Columns.Single(c => c.Caption == "31");
                ScreenUtil.Call(frm, "gridView_Spot_KeyUp", grid, new KeyEventArgs(Keys.S));
                // Key S leaves the last day and lands on a later row, no further than the second
                // booking's row, at the column captioned "1".
                Assert.InRange(grid.FocusedRowHandle, rows[0] + 1, rows[1]);
                Assert.Equal("1", grid.FocusedColumn.Caption);
            });
        }

        [Fact]
        public void UserWithoutRightsNeitherOpensASpotNorDeletesOneFromTheSpotList()
        {
            DateTime date = new DateTime(2031, 7, 8);
            BookingData data = TestData.Booking(date, 0, 0);
            // Two spots are booked as administrator before the rights are taken away.
            BookThroughGrid(data, date, 2);
            string k = TestData.NewKey();
            AppUserDTO user = TestData.Add(new UCManageAppUserCtrl(), new AppUserDTO { UserName = "nv" + k, Password = "mk" + k, EmployeeID = TVAMSContext.User.EmployeeID });
            GroupDTO group = TestData.Add(new UCManageGroupCtrl(), new GroupDTO { Code = "NH" + k, Name = "Nhóm " + k });
            // The new user belongs only to a new group, which at first has no permissions.
            Assert.True(new UCManageGroupCtrl().SaveUsersOfGroup(group.ID, new List<Guid> { user.ID }));
            try
            {
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(user.UserName, "mk" + k)));
                // Opening a spot without rights shows a message box instead of the booking form.
                ScreenUtil.Modal(() => new DetailBookingFrm().DisplaySpot(Spot.GetSpotsOfBookSch(data.BookSchID)[0].ID, data.SubBlockName),
                    box => Assert.IsNotType<DetailBookingFrm>(box));
                // Read on BookScheduler, valid from yesterday to tomorrow, lets the grid open but
                // not delete.
                Assert.True(new BusinessServices.BusinessRuleServices.Permission(new PermissionDTO { PermissionType = (int)PermissionTypeEnum.Read, ResourceID = Resource.GetResourceByCode("BookScheduler").ID,
                    GroupID = group.ID, ValidFrom = DateTime.Today.AddDays(-1), ValidTo = DateTime.Today.AddDays(1) }).Save());
                DetailBookingFrm frm = new DetailBookingFrm();
                ScreenUtil.Modal(() => frm.Display(data.BookSchID), f =>
                {
                    Focus(frm, data, date);
                    ScreenUtil.Get<ListBox>(frm, "listBox_Spots").SelectedIndex = 0;
                    // The Delete key on the spot list is refused with a message box, which is
                    // dismissed; both spots remain.
                    ScreenUtil.Modal(() => ScreenUtil.Call(frm, "listBox_Spots_KeyUp", null, new KeyEventArgs(Keys.Delete)), box => { });
                });
                Assert.Equal(2, Spot.GetSpotsOfBookSch(data.BookSchID).Count);
            }
            finally
            {
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword)));
            }
        }

        [Fact]
        public void EditAndF8OpenTheSpotGridAndTheSpotsAudit()
        {
            DateTime date = new DateTime(2031, 6, 18);
            BookingData data = TestData.Booking(date, 0, 0);
            BookThroughGrid(data, date, 1);
            // The schedule's code lets QuickSearch bring it to the top of the list.
            string code = BookScheduler.GetBookSchByID(data.BookSchID).Code;
            BookSchedulerListFrm list = new BookSchedulerListFrm();
            list.Show();
            list.QuickSearch(code);
            ScreenUtil.Modal(list.Edit, f =>
            {
                // Edit from the schedule list opens the DetailBookingFrm for the focused schedule.
                GridView grid = ((DetailBookingFrm)f).gridView_Spot;
                grid.FocusedRowHandle = Enumerable.Range(0, grid.RowCount).Single(r => (string)grid.GetRowCellValue(r, "SubBlockName") == data.SubBlockName);
                grid.FocusedColumn = grid.Columns.Single(c => c.Caption == date.Day.ToString());
                ScreenUtil.Call(f, "FocusCell");
                // F8 on a cell holding a spot opens the audit form, whose grid must list at least
                // one row.
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "gridView_Spot_KeyUp", grid, new KeyEventArgs(Keys.F8)),
                    a => Assert.True(ScreenUtil.Get<GridView>(a, "gridView1").RowCount > 0));
            });
            list.Close();
        }

        [Fact]
        public void BarcodeBoxOpensTheScannedSchedulesSpotGrid()
        {
            BookingData data = TestData.Booking(new DateTime(2031, 6, 25), 0, 0);
            string code = BookScheduler.GetBookSchByID(data.BookSchID).Code;
            BookSchedulerListFrm list = new BookSchedulerListFrm();
            list.Show();
            // The list's barcode command opens a BarcodeFrm.
            ScreenUtil.Modal(list.ShowBarcodeFrm, f => Assert.IsType<BarcodeFrm>(f));
            BarcodeFrm barcode = new BarcodeFrm();
            ScreenUtil.Get<TextEdit>(barcode, "textEdit_Code").Text = code;
            // OpenBooking with the scanned code opens the booking form, whose link label starts
            // with that schedule code.
            ScreenUtil.Modal(() => ScreenUtil.Call(barcode, "OpenBooking"), b => Assert.StartsWith(code, ScreenUtil.Get<LinkLabel>(b, "linkLabel_BookSchedule").Text));
            list.Close();
        }
    }
}
