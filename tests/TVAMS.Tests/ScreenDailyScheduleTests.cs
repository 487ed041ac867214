/*
 * Covers the day's broadcast order screen and the daily schedule list. The first test books three
 * spots on one day, reorders them in DailySchedulerOrderFrm and saves. It then locks the day and
 * checks that the stored Ord values and the printed day schedule keep that order. The second test
 * takes a daily schedule through add, search, edit, the menu actions and delete.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.Forms.BookingFrms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.Reports;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The day's broadcast schedule (DailySchedulerOrderFrm) of spots booked through the booking grid.
    /// </summary>
    [Collection("db")]
    public class ScreenDailyScheduleTests
    {
        [Fact]
        public void DayListsTheSpotsAMoveAndASwapAreStoredAndALockedDayRefusesAChange()
        {
            DateTime date = new DateTime(2031, 7, 16);
            BookingData data = TestData.Booking(date, 0, 0);
            // Three spots are booked through the booking grid on the same date.
            ScreenBookingTests.BookThroughGrid(data, date, 3);
            // The spot IDs in Ord order are the order the day's grid is expected to list.
            Guid[] spots = Spot.GetSpotsOfBookSch(data.BookSchID).OrderBy(s => s.Ord).Select(s => s.ID).ToArray();
            DailySchedulerOrderFrm frm = new DailySchedulerOrderFrm();
            GridView grid = ScreenUtil.Get<GridView>(frm, "gridView1");
            ScreenUtil.Modal(() => frm.Display(date, "TVAMS", 0), f =>
            {
                Assert.Equal(spots, Enumerable.Range(0, grid.RowCount).Select(r => (Guid)grid.GetRowCellValue(r, "SpotID")));
                grid.FocusedRowHandle = 2;
                // OpenBooking on the focused row is expected to open a DetailBookingFrm.
                ScreenUtil.Modal(() => ScreenUtil.Call(frm, "OpenBooking"), b => Assert.IsType<DetailBookingFrm>(b));
                grid.FocusedRowHandle = 0;
                // With rows A, B, C (Ord 1, 2, 3), moving row 0 down gives B, A, C. The swap below
                // exchanges focused row 1 (A) with the selected row 2 (C), giving B, C, A. Saving
                // stores A=3, B=1, C=2.
                ScreenUtil.Call(frm, "Move", SpotDirection.Down);
                grid.FocusedRowHandle = 1;
                grid.SelectCell(new GridCell(2, grid.Columns[0]));
                ScreenUtil.Call(frm, "Swap");
                ScreenUtil.Call(frm, "Save");
            });
            Assert.Equal(new short[] { 3, 1, 2 }, spots.Select(id => Spot.GetSpot(id).Ord));

            ScreenUtil.Modal(() => frm.Display(date, "TVAMS", 0), f =>
            {
                // After the lock, Move and Save each raise a modal box, which is closed without
                // action.
                ScreenUtil.Call(frm, "Lock", true);
                grid.FocusedRowHandle = 0;
                ScreenUtil.Modal(() => ScreenUtil.Call(frm, "Move", SpotDirection.Down), m => { });
                ScreenUtil.Modal(() => ScreenUtil.Call(frm, "Save"), m => { });
            });
            Assert.True(new UCManageDailyScheduleCtrl().IsLockedDate("TVAMS", date));
            // The Ord values are unchanged from the first save.
            Assert.Equal(new short[] { 3, 1, 2 }, spots.Select(id => Spot.GetSpot(id).Ord));
            // The printed day schedule numbers this booking's sub-block rows 1, 2, 3 in STT.
            Assert.Equal(new[] { 1, 2, 3 }, PrintReports.GetLichphatngay2(date, -1, "TVAMS").Tables[0].Rows.Cast<DataRow>()
                .Where(r => (string)r["CUT"] == data.SubBlockName).Select(r => Convert.ToInt32(r["STT"])));
        }

        [Fact]
        public void DailyScheduleAddSearchEditPrintDelete()
        {
            // The note carries a new key and is used as the quick search text.
            string note = "Lịch " + TestData.NewKey();
            DailyScheduleListFrm list = new DailyScheduleListFrm();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Chanel").EditButtonText = "TVAMS";
                ScreenUtil.Get<DateEdit>(f, "dateEdit_Date").DateTime = new DateTime(2031, 8, 5);
                ScreenUtil.Get<MemoEdit>(f, "memoEdit_Description").Text = note;
                ScreenUtil.Call(f, "Save");
            });
            list.QuickSearch(note);
            GridView grid = ScreenUtil.Get<GridView>(list, "gridView1");
            Assert.Equal(1, grid.RowCount);
            // SelectedDate follows the row the search left in the list.
            Assert.Equal(new DateTime(2031, 8, 5), list.SelectedDate);
            ScreenUtil.Modal(list.Edit, f =>
            {
                ScreenUtil.Get<ComboBoxEdit>(f, "comboBoxEdit_Status").Text = "1-Đã chốt";
                ScreenUtil.Call(f, "Save");
            });
            Assert.Equal("1-Đã chốt", grid.GetRowCellValue(0, "Status"));
            // The "all" menu handler runs before the order screen is opened from the list menu.
            ScreenUtil.Call(list, "tấtCảToolStripMenuItem_Click", null, EventArgs.Empty);
            ScreenUtil.Modal(() => ScreenUtil.Call(list, "sắpLịchPhátSóngToolStripMenuItem_Click", null, EventArgs.Empty), f => Assert.IsType<DailySchedulerOrderFrm>(f));
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            list.Close();
        }
    }
}
