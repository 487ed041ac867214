using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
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
            Assert.Null(TestData.Book(book, row, data, date));
            Assert.Null(TestData.Book(book, row, data, date));
            IList<SpotDTO> spots = book.GetBookedSpotsInSlot(data.SubBlockName, date).OrderBy(s => s.Ord).ToList();
            Assert.Equal(new short[] { 1, 2 }, spots.Select(s => s.Ord));

            UCManageDailyScheduleCtrl daily = new UCManageDailyScheduleCtrl();
            Assert.True((bool)TestData.Call(daily, "SwapSpots", spots[0].ID, spots[1].ID));
            Assert.Equal(2, Spot.GetSpot(spots[0].ID).Ord);
            Assert.Equal(1, Spot.GetSpot(spots[1].ID).Ord);

            Assert.False(daily.IsLockedDate("TVAMS", date));
            TestData.Call(daily, "LockThisDate", "TVAMS", date);
            Assert.True(daily.IsLockedDate("TVAMS", date));
            decimal price = 100, priority = 0, final;
            Assert.False(book.BookASpot(data.SubBlockName, date, SpotPos.PosA, "", ref price, ref priority, out final, 0, DateTimeUtil.FixedDate, 0));
            Assert.False(book.DeleteSpot(data.SubBlockName, date, 0));
            Assert.Equal(2, book.SpotsCount);
        }
    }
}
