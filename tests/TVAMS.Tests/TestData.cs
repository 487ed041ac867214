using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Configurations;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// What a booking test needs from the rows TestData.Booking made.
    /// </summary>
    internal class BookingData
    {
        public Guid BookSchID;
        public string SubBlockName;
        public string CustomerName;
    }

    /// <summary>
    /// Builds test rows through the program's own controllers and business objects, with fresh codes.
    /// </summary>
    internal static class TestData
    {
        public static string NewKey()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
        }

        public static T Add<T>(UCManageInfoCtrl ctrl, T dto) where T : ObjectDTO
        {
            Assert.True(ctrl.Add(dto), string.Join("; ", ctrl.ValidationErrors));
            return dto;
        }

        public static ContractSectionDTO Section(string code, int maxBookSpot)
        {
            string k = NewKey();
            DateTime from = new DateTime(2030, 1, 1), to = new DateTime(2032, 12, 31);
            CustomerDTO cus = Add(new UCManageCustomerCtrl(), new CustomerDTO { Code = "KH" + k, Name = "Khách hàng " + k });
            ContractDTO con = Add(new UCManageContractCtrl(), new ContractDTO { Code = "HD" + k, Name = "Hợp đồng " + k, CustomerID = cus.ID,
                SignDate = from, ValidFrom = from, ValidTo = to });
            ContractSectionDTO cs = new ContractSectionDTO { Code = code, Name = "Điều khoản " + k, ContractID = con.ID,
                ValidFrom = from, ValidTo = to, MaxBookSpot = maxBookSpot, MaxPercent = 10 };
            ContractSection section = new ContractSection(cs);
            Assert.True(section.Save(), string.Join("; ", section.ValidationErrors));
            return cs;
        }

        /// <summary>
        /// A CUT of 60s with one slot on date's weekday in date's month, a 15s tape of a customer, its
        /// contract section (maxBookSpot, 0 = no limit), a booking schedule on the seeded channel for the
        /// month, and when quotaPercent &gt; 0 a quota of the customer on the block (% of the CUT a day).
        /// A fixed key (upper case) names them as a workbook does: CUT+key, BH+key (tape), DK+key (section).
        /// </summary>
        public static BookingData Booking(DateTime date, int maxBookSpot, int quotaPercent, string key = null)
        {
            string k = key ?? NewKey();
            DateTime first = new DateTime(date.Year, date.Month, 1), last = first.AddMonths(1).AddDays(-1);
            DaySessionDTO ds = Add(new UCManageDaySessionCtrl(), new DaySessionDTO { Code = "BU" + k, Name = "Buổi " + k,
                StartTime = first.AddHours(19), EndTime = first.AddHours(22) });
            BlockGroupDTO bg = Add(new UCManageBlockGroupCtrl(), new BlockGroupDTO { Code = "NB" + k, Name = "Nhóm block " + k });
            PriceDTO price = Add(new UCManagePriceCtrl(), new PriceDTO { Code = "BG" + k, Name = "Bảng giá " + k });
            BlockDTO block = Add(new UCManageBlockCtrl(), new BlockDTO { Code = "BL" + k, Name = "Block " + k, PrintedName = "B" + k,
                DaySessionID = ds.ID, BlockGroupID = bg.ID, PriceID = price.ID, MaxBookDuration = 600, ValidFrom = first, ValidTo = last,
                StartTime = first.AddHours(20), EndTime = first.AddHours(21) });
            SubBlockDTO sub = new SubBlockDTO { Name = "CUT" + k, PrintedName = "CUT " + k, BlockID = block.ID, MaxDuration = 60, StartDate = first, EndDate = last,
                StartTime = block.StartTime, EndTime = block.EndTime, PriceID = price.ID };
            Assert.True(new SubBlock(sub).Save());
            Add(new UCManageSlotCtrl(), new SlotDTO { SubBlockID = sub.ID, PriceID = price.ID, WeekDay = (short)date.DayOfWeek,
                StartDate = first, EndDate = last, IssueDate = first });
            BookSchedulerDTO bs = Schedule(k, first, maxBookSpot);
            ContractDTO con = Contract.GetContractByID(bs.ContractID);
            if (quotaPercent > 0)
                Add(new UCManageQuotaCtrl(), new QuotaDTO { Code = "HN" + k, Name = "Hạn ngạch " + k,
                    CustomerID = con.CustomerID, BlockID = block.ID, StartTime = first, EndTime = last, Status = 1, GoldenPercentBL = quotaPercent });
            return new BookingData { BookSchID = bs.ID, SubBlockName = sub.Name, CustomerName = Customer.GetCustomerByID(con.CustomerID).Name };
        }

        /// <summary>
        /// An ad type HT+k, a 15s tape BH+k of it, a contract section DK+k (maxBookSpot, 0 = no limit) and a booking
        /// schedule LB+k of the tape on the seeded channel for the month of first.
        /// </summary>
        public static BookSchedulerDTO Schedule(string k, DateTime first, int maxBookSpot)
        {
            DateTime last = first.AddMonths(1).AddDays(-1);
            AdTypeDTO ad = Add(new UCManageAdTypeCtrl(), new AdTypeDTO { Code = "HT" + k, Name = "Hình thức " + k, Style = 1 });
            ContractSectionDTO cs = Section("DK" + k, maxBookSpot);
            ContractDTO con = Contract.GetContractByID(cs.ContractID);
            TapeDTO tape = Add(new UCManageTapeCtrl(), new TapeDTO { Code = "BH" + k, Name = "Băng " + k, Duration = 15,
                ValidFrom = first, ValidTo = last, AddTypeID = ad.ID, CustomerID = con.CustomerID });
            return Add(new UCManageBookSchedulerCtrl(), new BookSchedulerDTO { Code = "LB" + k, Name = "Lịch book " + k, TapeID = tape.ID,
                ChanelID = Chanel.GetChanelByCode("TVAMS").ID, ContractID = con.ID, ContractSectionID = cs.ID,
                RegisterDate = first, ValidFrom = first, ValidToDate = last });
        }

        /// <summary>
        /// Opens the booking of data as the booking screen does (UIBookingCtrl: the rules are loaded at the
        /// login, then UCBookCtrl over the schedule and its grid of every CUT); row is data's CUT row.
        /// </summary>
        public static UCBookCtrl OpenBooking(BookingData data, out int row)
        {
            ConfigurationController.LoadConfigs();
            UCBookCtrl ctrl = new UCBookCtrl(data.BookSchID);
            IList<BookingModel> rows = BookingCUT.GetList();
            Call(ctrl, "ConstructSlot", rows);
            row = rows.IndexOf(rows.Single(r => r.SubBlockName == data.SubBlockName));
            ctrl.RowHandle = row;
            return ctrl;
        }

        /// <summary>
        /// Key A on the cell of date, as DetailBookingFrm.BookASpot does: the cell must be bookable, then
        /// IsOverBookTime; its message is returned (the screen asks and the user says no), else the spot is
        /// booked and null returned.
        /// </summary>
        public static string Book(UCBookCtrl ctrl, int row, BookingData data, DateTime date)
        {
            Assert.True((bool)Call(ctrl, "CanThisBeBooked", row, 4 + (date - ctrl.StartDate).Days));
            object[] args = { data.SubBlockName, date, 100m, 0m, "" };
            if ((bool)Call(ctrl, "IsOverBookTime", args))
                return (string)args[4];
            decimal price = 100, priority = 0, final;
            Assert.True(ctrl.BookASpot(data.SubBlockName, date, SpotPos.PosA, "", ref price, ref priority, out final, 0, DateTimeUtil.FixedDate, 0));
            return null;
        }

        /// <summary>
        /// Calls an internal member of the program (the screens that call them are not built yet),
        /// choosing the overload by the arguments; ref arguments come back in args.
        /// </summary>
        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length && m.GetParameters().Select((p, i) =>
                    (p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).IsInstanceOfType(args[i])).All(ok => ok));
            return method.Invoke(target, args);
        }
    }
}
