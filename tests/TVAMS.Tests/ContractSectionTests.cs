/*
 * Checks the contract section's Save rules in two cases. The first breaks every rule at once. The
 * second uses the edge values and then reuses a code. Both run against the shared "db" collection
 * database.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The contract section's rules: required fields, discount ranges, dates, unique code.
    /// </summary>
    [Collection("db")]
    public class ContractSectionTests
    {
        [Fact]
        public void RulesRefuseMissingFieldsDiscountsOutOfRangeAndReversedDates()
        {
            // A blank-space code and an empty contract ID both count as missing. ValidFrom is one
            // day after ValidTo, and the three discounts 100.5, -1 and 101 each fall outside 0 to
            // 100.
            ContractSection section = new ContractSection(new ContractSectionDTO { Code = " ", ContractID = Guid.Empty,
                ValidFrom = new DateTime(2031, 2, 1), ValidTo = new DateTime(2031, 1, 31), Discount = 100.5, PriorityDiscount = -1, BonusDiscount = 101 });
            Assert.False(section.Save());
            // Save returns false and ValidationErrors holds one message per broken rule, in this
            // order.
            Assert.Equal(new[] { "Mã không được để trống", "Hợp đồng không được để trống",
                "Ngày hiệu lực từ phải nhỏ hơn hoặc bằng ngày hiệu lực đến",
                "Chiết khấu (%) phải nằm trong khoảng 0 - 100",
                "Chiết khấu ưu tiên (%) phải nằm trong khoảng 0 - 100", "Chiết khấu thưởng (%) phải nằm trong khoảng 0 - 100" }, section.ValidationErrors);
        }

        [Fact]
        public void SectionAtTheEdgesIsSavedButItsCodeCannotBeTakenAgain()
        {
            ContractSectionDTO first = TestData.Section("DK" + TestData.NewKey(), 0);
            // Equal dates and discounts of exactly 0 and 100 pass, so the date and range checks
            // include their ends.
            ContractSection edge = new ContractSection(new ContractSectionDTO { Code = "DK" + TestData.NewKey(), ContractID = first.ContractID,
                ValidFrom = new DateTime(2031, 1, 31), ValidTo = new DateTime(2031, 1, 31), Discount = 100, PriorityDiscount = 0, BonusDiscount = 100 });
            Assert.True(edge.Save(), string.Join("; ", edge.ValidationErrors));
            // This section reuses the first section's code, so only the uniqueness message is
            // expected.
            ContractSection copy = new ContractSection(new ContractSectionDTO { Code = first.Code, ContractID = first.ContractID,
                ValidFrom = first.ValidFrom, ValidTo = first.ValidTo });
            Assert.False(copy.Save());
            Assert.Equal(new[] { "Mã điều khoản hợp đồng đã tồn tại" }, copy.ValidationErrors);
        }
    }
}
