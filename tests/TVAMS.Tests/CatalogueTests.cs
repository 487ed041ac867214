/*
 * Exercises the catalogue controllers as the screens do: a customer is added, read, searched,
 * updated and deleted, and bad input, a duplicate code, reversed or overlapping block-name periods
 * and the delete of a group in use are refused. A refusal is checked as a false return plus the
 * exact ValidationErrors, then by reading back that nothing was stored or removed. Codes come from
 * NewCode, which draws on a new Guid each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// Catalogues (business layer I) through the screens' controllers: a customer round trip, the
    /// rules that refuse bad input, a refused delete and the channel lookup.
    /// </summary>
    [Collection("db")]
    public class CatalogueTests
    {
        private static string NewCode()
        {
            // Ten hex digits of a new Guid, since "N" leaves out the dashes.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static IList<SearchFilter> Filter(string field, string op, string value)
        {
            // Search takes a list of filters; each test here compares one field with one value.
            return new List<SearchFilter> { new SearchFilter { FieldName = field, Operator = op, Value = value } };
        }

        [Fact]
        public void CustomerRoundTripThroughController()
        {
            UCManageCustomerCtrl ctrl = new UCManageCustomerCtrl();
            // The apostrophe in the name checks that a quote survives the add, the read and both
            // search operators.
            string code = NewCode(), name = "O'Brien " + code;
            Assert.True(ctrl.Add(new CustomerDTO { Code = code, Name = name, Address = "12 Lê Lợi, Huế", Kind = 2, Phone = "0901" }));

            CustomerDTO read = (CustomerDTO)ctrl.GetByCode(code);
            Assert.Equal(name, read.Name);
            Assert.Equal("12 Lê Lợi, Huế", read.Address);
            Assert.Equal(2, read.Kind);
            // A CustomerGroupID left unset reads back as Guid.Empty.
            Assert.Equal(Guid.Empty, read.CustomerGroupID);

            // A value holding a quote is found both by "=" and by LIKE.
            Assert.Equal(read.ID, ((CustomerDTO)ctrl.Search(Filter("[Name]", "=", name)).Single()).ID);
            // The pattern lacks the leading O and begins with the quote, so the row is found only
            // if like matches a part of the name.
            Assert.Equal(read.ID, ((CustomerDTO)ctrl.Search(Filter("[Name]", "like", "'Brien " + code)).Single()).ID);

            read.Name = "Công ty " + code;
            read.Phone = "0902";
            Assert.True(ctrl.Update(read));
            CustomerDTO updated = (CustomerDTO)ctrl.GetByID(read.ID);
            Assert.Equal("Công ty " + code, updated.Name);
            Assert.Equal("0902", updated.Phone);

            Assert.True(ctrl.Delete(read.ID));
            // After Delete, GetByCode gives null.
            Assert.Null(ctrl.GetByCode(code));
        }

        [Fact]
        public void SearchRefusesUnknownFieldAndOperator()
        {
            UCManageCustomerCtrl ctrl = new UCManageCustomerCtrl();
            // Both the field name and the operator carry extra SQL; Search must throw
            // ArgumentException instead of running either.
            Assert.Throws<ArgumentException>(() => ctrl.Search(Filter("[Name] = '' OR [Code]", "=", "x")));
            Assert.Throws<ArgumentException>(() => ctrl.Search(Filter("[Name]", "= '' OR 1 =", "x")));
        }

        [Fact]
        public void RulesRefuseBadInputWithTheirMessages()
        {
            // Required text and a Guid.Empty reference.
            UCManageProductCtrl products = new UCManageProductCtrl();
            string code = NewCode();
            // A name of one space counts as empty, and the unset category ID gives the second
            // message; Assert.Equal also fixes their order.
            Assert.False(products.Add(new ProductDTO { Code = code, Name = " " }));
            Assert.Equal(new[] { "Tên không được để trống", "Ngành hàng không được để trống" }, products.ValidationErrors);
            // The refused product must not have been stored.
            Assert.Null(products.GetByCode(code));

            // Out of range: above the maximum, and not above the minimum.
            UCManageBlockCtrl blocks = new UCManageBlockCtrl();
            // 86401 is one above the top of 1 - 86400; Contains is used because the other unset
            // fields of this BlockDTO may add messages too.
            Assert.False(blocks.Add(new BlockDTO { MaxBookDuration = 86401 }));
            Assert.Contains("Thời lượng tối đa phải nằm trong khoảng 1 - 86400", blocks.ValidationErrors);
            UCManageTapeCtrl tapes = new UCManageTapeCtrl();
            Assert.False(tapes.Add(new TapeDTO { Code = code, Name = "Băng " + code, Duration = 0 }));
            Assert.Equal(new[] { "Thời lượng phải nằm trong khoảng 0 - " + int.MaxValue }, tapes.ValidationErrors);

            // Duplicate code.
            UCManageCustomerCtrl customers = new UCManageCustomerCtrl();
            Assert.True(customers.Add(new CustomerDTO { Code = code, Name = "A" }));
            Assert.False(customers.Add(new CustomerDTO { Code = code, Name = "B" }));
            Assert.Equal(new[] { "Mã khách hàng đã tồn tại" }, customers.ValidationErrors);
            // The refused second add leaves the first row as it was.
            Assert.Equal("A", ((CustomerDTO)customers.GetByCode(code)).Name);
        }

        [Fact]
        public void BlockNamesRefuseReversedDatesAndOverlappingPeriods()
        {
            Guid blockID = Guid.NewGuid();
            // The parent block is written with plain SQL, giving only ID, Code and Name.
            Assert.True(DBAccess.CreateInstance().DAQuery("INSERT INTO [Block] ([ID], [Code], [Name]) VALUES ('" + blockID + "', N'" + NewCode() + "', N'Thời sự')"));
            UCManageBlockNamesCtrl ctrl = new UCManageBlockNamesCtrl();
            // Builds a name for days from and to of January 2026, always 19:00 to 19:30, so only
            // the days differ between cases.
            Func<int, int, BlockNamesDTO> name = (from, to) => new BlockNamesDTO
            {
                ID = Guid.NewGuid(), Name = "Tên", Description = "", BlockID = blockID,
                StartDate = new DateTime(2026, 1, from), EndDate = new DateTime(2026, 1, to),
                StartTime = new DateTime(2000, 1, 1, 19, 0, 0), EndTime = new DateTime(2000, 1, 1, 19, 30, 0)
            };

            // 10 to 1 January puts the start after the end.
            Assert.False(ctrl.Add(name(10, 1)));
            Assert.Equal(new[] { "Thời gian hiệu lực phải nhỏ hơn hoặc bằng thời gian kết thúc" }, ctrl.ValidationErrors);

            Assert.True(ctrl.Add(name(5, 10)));
            // 11 to 20 begins the day after 5 to 10 ends, so periods that only follow each other
            // are accepted.
            Assert.True(ctrl.Add(name(11, 20)));
            // Starts inside an existing period; contains the start of an existing period.
            foreach (BlockNamesDTO clash in new[] { name(10, 25), name(1, 5) })
            {
                // 10 to 25 starts on 10 January, the last day of 5 to 10, and 1 to 5 ends on 5
                // January, its first day, so the end days of a period count as inside it.
                Assert.False(ctrl.Add(clash));
                Assert.Equal(new[] { "Thời gian hiệu lực của tên không được trùng với tên khác" }, ctrl.ValidationErrors);
            }
            // Only the two accepted names are stored for the block.
            Assert.Equal(2, ctrl.Search(Filter("[BlockID]", "=", blockID.ToString())).Count);
        }

        [Fact]
        public void DeleteOfCustomerGroupInUseIsRefused()
        {
            UCManageCustomerGroupCtrl groups = new UCManageCustomerGroupCtrl();
            CustomerGroupDTO group = new CustomerGroupDTO { Code = NewCode(), Name = "Nhóm" };
            Assert.True(groups.Add(group));
            // The customer points at the new group, which puts the group in use.
            Assert.True(new UCManageCustomerCtrl().Add(new CustomerDTO { Code = NewCode(), Name = "KH", CustomerGroupID = group.ID }));

            Assert.False(groups.Delete(group.ID));
            Assert.Equal(new[] { "Không thể xóa nhóm khách hàng vì đang được sử dụng" }, groups.ValidationErrors);
            // The refused delete leaves the group readable.
            Assert.NotNull(groups.GetByID(group.ID));
        }

        [Fact]
        public void ChanelFullCodeOfTypedCode()
        {
            UCManageChanelCtrl ctrl = new UCManageChanelCtrl();
            string code = NewCode();
            Assert.True(ctrl.Add(new ChanelDTO { Code = code, Name = "Kênh " + code }));
            // GetFullCode joins code and name with " - "; an unknown code gives an empty string.
            Assert.Equal(code + " - Kênh " + code, ctrl.GetFullCode(code));
            Assert.Equal("", ctrl.GetFullCode("không-có-" + code));
        }
    }
}
