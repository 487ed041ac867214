/*
 * Drives UCBookCtrl as the booking screen does, through TestData.Booking, OpenBooking and Book,
 * where Book gives null for an accepted spot and the refusal text otherwise, and reads SpotsCount
 * to see how many spots were kept. Two tests end on the rule that refuses a spot: the customer's
 * share of a cut and a contract section's maximum spots. A third moves a schedule across a month
 * end and calls the private GetNextAvailableOrd by reflection; the last loads the presentation
 * models a booking rests on and edits them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// Booking spots through UCBookCtrl as the booking screen drives it, until a rule refuses one; the
    /// view models of the rows a booking rests on.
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
            // The 50 passed to TestData.Booking reappears as the limit in "(75/50)": two spots
            // pass and the third is refused. The text holds two spaces before the ratio, and the
            // assertion must keep them.
            Assert.Equal(string.Format("Vượt % thời lượng trong ngày của khách hàng {0} đối với CUT {1}  (75/50)", data.CustomerName, data.SubBlockName),
                TestData.Book(ctrl, row, data, date));
            // The refused spot is not kept; the count stays at the two accepted.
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
            // The 1 passed to TestData.Booking appears as the limit in "(2/1)", so the second spot
            // is the one refused.
            Assert.Equal("Vượt số spot tối đa của điều khoản hợp đồng (2/1)", TestData.Book(ctrl, row, data, date));
            Assert.Equal(1, ctrl.SpotsCount);
        }

        [Fact]
        public void ScheduleIntoTheNextMonthOpensAndASpotTakesTheOrdAfterTheLast()
        {
            DateTime date = new DateTime(2031, 1, 29);
            BookingData data = TestData.Booking(date, 0, 0);
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            // The schedule now runs from 28 January to 3 February 2031 and so crosses into
            // February; the update must succeed before the booking opens.
            bs.ValidFrom = date.AddDays(-1);
            bs.ValidToDate = date.AddDays(5);
            Assert.True(new UCManageBookSchedulerCtrl().Update(bs));
            int row;
            UCBookCtrl ctrl = TestData.OpenBooking(data, out row);
            Assert.Null(TestData.Book(ctrl, row, data, date));
            Assert.Equal(1, ctrl.SpotsCount);

            MethodInfo next = typeof(UCBookCtrl).GetMethod("GetNextAvailableOrd", BindingFlags.NonPublic | BindingFlags.Static);
            // GetNextAvailableOrd is private and static, hence reflection with a null target; for
            // Ords 1, 2, 2 it gives 3, one past the largest, and the repeated 2 changes nothing.
            Assert.Equal(3, next.Invoke(null, new object[] { new short[] { 1, 2, 2 }.Select(o => new SpotDTO { Ord = o }).ToList() }));
        }

        [Fact]
        public void ModelsOfTheBookedRowsLoadThemOnceAndSaveWhatIsEdited()
        {
            DateTime date = new DateTime(2031, 8, 6);
            BookingData data = TestData.Booking(date, 0, 0);
            SubBlockDTO cut = SubBlock.GetSubBlockByName(data.SubBlockName);
            // Gives the cut's block one name valid on the booking date, so GetBlockNames below
            // finds exactly one row.
            Assert.True(new BlockNames(new BlockNamesDTO { ID = Guid.NewGuid(), Name = "Tên " + cut.Name, Description = "", BlockID = cut.BlockID, StartDate = date, EndDate = date }).Save());
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            ContractDTO con = Contract.GetContractByID(bs.ContractID);
            BlockModel block = new BlockModel { ID = cut.BlockID };
            ContractModel contract = ContractModel.FromDTO(con);
            // Each getter is called twice; Single on the second pass shows that a repeated call
            // does not add the rows again.
            for (int i = 0; i < 2; i++)
            {
                Assert.Single(block.GetSubBlocks());
                Assert.Single((IList<BlockNamesModel>)TestData.Call(block, "GetBlockNames"));
                Assert.Single(contract.GetContractSections());
            }
            Assert.Equal(con.Name, contract.Name);
            contract.Name = "Tên mới";
            Assert.Equal("Tên mới", ContractModel.ToDTO(contract).Name);
            TapeDTO tape = Tape.GetTapeByID(bs.TapeID);
            // ToDTO finds the tape from its code alone and gives the ID of the booked tape.
            Assert.Equal(tape.ID, Tape_CustomerModel.ToDTO(new Tape_CustomerModel { TapeCode = tape.Code }).TapeID);
            PriorityPolicyDetailModel detail = PriorityPolicyDetailModel.FromDTO(new PriorityPolicyDetailDTO { Name = "1 - Đầu block", SpotPos = '1' });
            detail.SpotPos = '2';
            Assert.Equal('2', PriorityPolicyDetailModel.ToDTO(detail).SpotPos);
            // UIBookingCtrl is reached by its name through reflection and a fresh instance; its
            // Booking list must include a row of the booked cut.
            Type ui = typeof(BlockModel).Assembly.GetType("TVAMS.PresentationServices.UIController.UIBookingCtrl");
            Assert.Contains(((IList<BookingModel>)ui.GetProperty("Booking").GetValue(Activator.CreateInstance(ui))), r => r.SubBlockName == cut.Name);
        }
    }
}
