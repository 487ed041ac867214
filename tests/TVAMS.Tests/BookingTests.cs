using System;
using TVAMS.BusinessServices.UCController;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// Booking spots through UCBookCtrl as the booking screen drives it, until a rule refuses one.
    /// </summary>
    [Collection("db")]
    public class BookingTests
    {
        [Fact]
        public void QuotaRefusesTheSpotThatTakesTheCustomerOverHisShareOfTheCut()
        {
            DateTime date = new DateTime(2031, 3, 12);
            BookingData data = TestData.Booking(date, 0, 50);
            int row;
            UCBookCtrl ctrl = TestData.OpenBooking(data, out row);
            Assert.Null(TestData.Book(ctrl, row, data, date));
            Assert.Null(TestData.Book(ctrl, row, data, date));
            Assert.Equal(string.Format("Vượt % thời lượng trong ngày của khách hàng {0} đối với CUT {1}  (75/50)", data.CustomerName, data.SubBlockName),
                TestData.Book(ctrl, row, data, date));
            Assert.Equal(2, ctrl.SpotsCount);
        }

        [Fact]
        public void SectionRefusesTheSpotOverItsMaxBookSpot()
        {
            DateTime date = new DateTime(2031, 4, 15);
            BookingData data = TestData.Booking(date, 1, 0);
            int row;
            UCBookCtrl ctrl = TestData.OpenBooking(data, out row);
            Assert.Null(TestData.Book(ctrl, row, data, date));
            Assert.Equal("Vượt số spot tối đa của điều khoản hợp đồng (2/1)", TestData.Book(ctrl, row, data, date));
            Assert.Equal(1, ctrl.SpotsCount);
        }
    }
}
