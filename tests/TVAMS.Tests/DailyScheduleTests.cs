/*
 * Exercises UCManageDailyScheduleCtrl on spots booked through the TestData helpers. It covers
 * swapping two spots' order, locking a date against booking changes, the automatic and gat sorts,
 * and comparing a planned day with an event log. Non-public methods are reached by name through
 * TestData.Call, and the resulting orders are read back with Spot.GetSpot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The daily schedule's swap of two spots and the lock of a date (UCManageDailyScheduleCtrl).
    /// </summary>
    [Collection("db")]
    public class DailyScheduleTests
    {
        [Fact]
        public void SwapExchangesTheOrdersAndALockedDateRefusesBookingChanges()
        {
            DateTime date = new DateTime(2031, 5, 20);
            BookingData data = TestData.Booking(date, 0, 0);
            int row;
            UCBookCtrl book = TestData.OpenBooking(data, out row);
            // TestData.Book returns null on success, and two bookings in the same slot get orders
            // 1 and 2.
            Assert.Null(TestData.Book(book, row, data, date));
            Assert.Null(TestData.Book(book, row, data, date));
            IList<SpotDTO> spots = book.GetBookedSpotsInSlot(data.SubBlockName, date).OrderBy(s => s.Ord).ToList();
            Assert.Equal(new short[] { 1, 2 }, spots.Select(s => s.Ord));

            UCManageDailyScheduleCtrl daily = new UCManageDailyScheduleCtrl();
            // SwapSpots returns true and exchanges the two Ord values, so order 1 becomes 2 and
            // order 2 becomes 1.
            Assert.True((bool)TestData.Call(daily, "SwapSpots", spots[0].ID, spots[1].ID));
            Assert.Equal(2, Spot.GetSpot(spots[0].ID).Ord);
            Assert.Equal(1, Spot.GetSpot(spots[1].ID).Ord);

            Assert.False(daily.IsLockedDate("TVAMS", date));
            // After LockThisDate, booking and deleting on that date both return false, and the two
            // spots stay.
            TestData.Call(daily, "LockThisDate", "TVAMS", date);
            Assert.True(daily.IsLockedDate("TVAMS", date));
            decimal price = 100, priority = 0, final;
            Assert.False(book.BookASpot(data.SubBlockName, date, SpotPos.PosA, "", ref price, ref priority, out final, 0, DateTimeUtil.FixedDate, 0));
            Assert.False(book.DeleteSpot(data.SubBlockName, date, 0));
            Assert.Equal(2, book.SpotsCount);
        }

        [Fact]
        public void PackingFollowsItsOwnSwapsAndEachCutPlacesItsFirstGatFirst()
        {
            DateTime date = new DateTime(2031, 5, 21);
            BookingData data = TestData.Booking(date, 0, 0);
            int row;
            UCBookCtrl book = TestData.OpenBooking(data, out row);
            decimal price = 100, priority = 0, final;
            for (int i = 0; i < 5; i++)
                Assert.True(book.BookASpot(data.SubBlockName, date, SpotPos.PosA, "", ref price, ref priority, out final, 0, DateTimeUtil.FixedDate, 0));
            // Spot IDs are sorted by Ord, so before any sort s[0] to s[4] hold orders 1 to 5.
            Guid[] s = book.GetBookedSpotsInSlot(data.SubBlockName, date).OrderBy(x => x.Ord).Select(x => x.ID).ToArray();
            Func<int, string, string, string, DailySchedulerOrderModel> r = (i, cut, category, style) =>
                new DailySchedulerOrderModel { SpotID = s[i], SubBlockCode = cut, ProductCategory = category, AdStyle = style };
            UCManageDailyScheduleCtrl daily = new UCManageDailyScheduleCtrl();
            // Categories P Q Q P P: the Q moved forward ends the pairs, so the P moved back would undo it.
            TestData.Call(daily, "SortAutomated", Enumerable.Range(0, 5).Select(i => r(i, "C", "PQQPP".Substring(i, 1), "")).ToList());
            // Only s[2] and s[3] trade places: the second Q takes order 4 and the P after it takes
            // order 3.
            Assert.Equal(new short[] { 1, 2, 4, 3, 5 }, s.Select(id => Spot.GetSpot(id).Ord));

            // Creates an ad type with Style 5 whose code is passed as AdStyle for one spot in each
            // CUT below.
            string gat = TestData.Add(new UCManageAdTypeCtrl(), new AdTypeDTO { Code = "GAT" + TestData.NewKey(), Name = "Gạt", Style = 5 }).Code;
            // The expected result puts each CUT's gat spot at the lowest order that CUT holds. In
            // C1, s[1] takes 1 from s[0]. In C2, s[2], left at 4 by the previous sort, takes 3 and
            // s[3] moves to 4, while s[4] keeps 5.
            TestData.Call(daily, "SortGat", new List<DailySchedulerOrderModel> { r(0, "C1", "", ""), r(1, "C1", "", gat), r(3, "C2", "", ""), r(2, "C2", "", gat), r(4, "C2", "", "") });
            Assert.Equal(new short[] { 2, 1, 3, 4, 5 }, s.Select(id => Spot.GetSpot(id).Ord));

            // These are single-point checks. CompareTime is false for these arguments, and
            // IsMatchCYRAVIK13AdCode is false for F1 but true for F11 with the same other
            // arguments.
            Assert.False(UCManageDailyScheduleCtrl.CompareTime(20, 0, 0, 20, 0, 40, 0));
            Assert.False((bool)TestData.Call(daily, "IsMatchCYRAVIK13AdCode", 5, "F1", "T"));
            Assert.True((bool)TestData.Call(daily, "IsMatchCYRAVIK13AdCode", 5, "F11", "T"));
        }

        [Fact]
        public void EventLogComparisonMarksTheBlocksOfEitherSide()
        {
            Func<string, string, string, DailySchedulerOrderModel> row = (block, time, cut) =>
                new DailySchedulerOrderModel { Block = block, Start_end_Time = time, SubBlockCode = cut, TapeCode = "T1" };
            // Each event is a 15-second entry for tape T1 at the given hour and minute.
            Func<int, int, EventlogModel> ev = (h, m) => new EventlogModel { HTime = h, MTime = m, TapeCode = "T1", Dur = "00:00:15:00" };
            UCManageDailyScheduleCtrl daily = new UCManageDailyScheduleCtrl();
            // Two planned blocks, one event, in the first: the second block did not air.
            IList<DailySchedulerOrderModel> day = new List<DailySchedulerOrderModel> { row("A", "20:00 - 20:30", "A1"), row("B", "21:00 - 21:30", "B1") };
            TestData.Call(daily, "CompareEventlog", day, new List<EventlogModel> { ev(20, 0) });
            // Block B, from 21:00 to 21:30, has no event inside its range, so its row is marked
            // OUT_BROADCAST.
            Assert.Equal(BROADCASTSTATUS.OUT_BROADCAST, day[1].BroadcastStatus);
            // A log out of time order gives two blocks for the one planned block of two CUTs.
            day = new List<DailySchedulerOrderModel> { row("A", "20:00 - 20:30", "A1"), row("A", "20:00 - 20:30", "A2") };
            TestData.Call(daily, "CompareEventlog", day, new List<EventlogModel> { ev(20, 0), ev(22, 0), ev(20, 10) });
            // Both rows of block A end OUT_BROADCAST, even though block A has events at 20:00 and
            // 20:10.
            Assert.Equal(new[] { BROADCASTSTATUS.OUT_BROADCAST, BROADCASTSTATUS.OUT_BROADCAST }, day.Select(x => x.BroadcastStatus));
        }
    }
}
