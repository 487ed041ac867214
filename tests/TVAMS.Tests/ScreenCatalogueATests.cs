/*
 * Creates, finds, edits and deletes catalogue rows through each list form's detail dialog, and
 * checks the loaded fields with callbacks passed to Crud. Dependent rows that a form only displays
 * are added through the controllers between the creation and the edit, and removed again before
 * the delete. One test builds a price list, a priority policy and a block with a sub-block and
 * slots entirely on screens. It then books a spot through ScreenBookingTests.BookThroughGrid and
 * checks the amounts priced from them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The detail forms of day sessions, block groups, blocks, programmes, ad types, contract types,
    /// job codes and employees, each through its list form.
    /// </summary>
    [Collection("db")]
    public class ScreenCatalogueATests
    {
        /// <summary>
        /// Shorthand for ScreenUtil.Get, which reads a form's control by field name.
        /// </summary>
        private static T Get<T>(Form f, string field)
        {
            return ScreenUtil.Get<T>(f, field);
        }

        /// <summary>
        /// Adds a row with code through list's detail form (fill sets the other fields), finds it by
        /// QuickSearch, opens it (check looks at the loaded fields), renames it and deletes it; added
        /// gets the new row's ID, removing runs before the delete.
        /// </summary>
        private static void Crud(ListObjectsFrm list, string code, Action<Form> fill, Action<Form> check, Action<Guid> added = null, Action removing = null)
        {
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                Get<TextEdit>(f, "textEdit_Code").Text = code;
                Get<TextEdit>(f, "textEdit_Name").Text = "Thử " + code;
                fill(f);
                // Save is run by name; its bool result must be true, or the row was not stored.
                Assert.True((bool)ScreenUtil.Call(f, "Save"));
            });
            list.QuickSearch(code);
            GridView grid = ScreenUtil.Get<GridView>(list, "gridView1");
            // The code is unique to the test, so the search must return exactly one row.
            Assert.Equal(1, grid.RowCount);
            if (added != null)
                added((Guid)grid.GetRowCellValue(0, "ID"));
            grid.FocusedRowHandle = 0;
            ScreenUtil.Modal(list.Edit, f =>
            {
                check(f);
                Get<TextEdit>(f, "textEdit_Name").Text = "Sửa " + code;
                Assert.True((bool)ScreenUtil.Call(f, "Save"));
            });
            // The list's grid shows the new name, so the edit reached the list.
            Assert.Equal("Sửa " + code, grid.GetRowCellValue(0, "Name"));
            // Dependent rows are removed before the delete, or the delete would meet rows still
            // referring to it.
            if (removing != null)
                removing();
            // The confirmation dialog is answered Yes by setting its DialogResult.
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            list.Close();
        }

        private static DaySessionDTO DaySession(string k)
        {
            return TestData.Add(new UCManageDaySessionCtrl(), new DaySessionDTO { Code = "BU" + k, Name = "Buổi " + k });
        }

        private static BlockGroupDTO BlockGroup(string k)
        {
            return TestData.Add(new UCManageBlockGroupCtrl(), new BlockGroupDTO { Code = "NB" + k, Name = "Nhóm " + k, Status = 1 });
        }

        [Fact]
        public void DaySessionAddSearchEditDelete()
        {
            // The whole DateTime, date part included, must come back unchanged.
            DateTime start = new DateTime(1900, 1, 1, 19, 30, 0);
            Crud(new DaySessionListFrm(), "BU" + TestData.NewKey(), f =>
            {
                Get<DateEdit>(f, "dateEdit_StartTime").DateTime = start;
                Get<SpinEdit>(f, "spinEdit_Discount").Value = 5;
            }, f =>
            {
                Assert.Equal(start, Get<DateEdit>(f, "dateEdit_StartTime").DateTime);
                Assert.Equal(5, Get<SpinEdit>(f, "spinEdit_Discount").Value);
            });
        }

        [Fact]
        public void BlockGroupAddSearchEditDelete()
        {
            // Status index 0 must reload as the text of entry 0 in the model's status dictionary.
            Crud(new BlockGroupListFrm(), "NB" + TestData.NewKey(), f => Get<ComboBoxEdit>(f, "comboBoxEdit_Status").SelectedIndex = 0,
                f => Assert.Equal(BlockGroupModel.GetStatusDictionary()[0], Get<ComboBoxEdit>(f, "comboBoxEdit_Status").Text));
        }

        [Fact]
        public void BlockAddSearchEditDeleteShowsSubBlocks()
        {
            string k = TestData.NewKey();
            DaySessionDTO ds = DaySession(k);
            BlockGroupDTO bg = BlockGroup(k);
            SubBlockDTO sub = null;
            SlotDTO slot = null;
            BlockNamesDTO names = null;
            Crud(new BlockListFrm(), "BL" + k, f =>
            {
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_DaySession").EditButtonText = ds.Code;
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_BlockGroup").EditButtonText = bg.Code;
                Get<SpinEdit>(f, "spinEdit_MaxBookDuration").Value = 600;
                Get<ComboBoxEdit>(f, "comboBoxEdit_Status").SelectedIndex = 1;
            }, f =>
            {
                // The picker shows the day session as the code and name combined by
                // ObjectModel.ToCode.
                Assert.Equal(ObjectModel.ToCode(ds.Code, ds.Name), Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_DaySession").EditButtonText);
                Assert.Equal(BlockModel.GetStatusDictionary()[1], Get<ComboBoxEdit>(f, "comboBoxEdit_Status").Text);
                Assert.Equal(1, Get<GridView>(f, "gridView_SubBlocks").RowCount);
                Assert.Equal(sub.Name, Get<GridView>(f, "gridView_SubBlocks").GetRowCellValue(0, "Name"));
                Assert.Equal(1, Get<GridView>(f, "gridView_Slots").RowCount);
                Assert.Equal(names.Name, Get<GridView>(f, "gridView_Names").GetRowCellValue(0, "Name"));
            }, id =>
            {
                // The sub-block, price, slot and names are created with the block's ID, so the
                // detail form must show one row in each grid.
                sub = new SubBlockDTO { Name = "CUT" + k, PrintedName = "CUT " + k, BlockID = id, MaxDuration = 60, StartDate = DateTime.Today, EndDate = DateTime.Today };
                Assert.True(new SubBlock(sub).Save());
                PriceDTO price = TestData.Add(new UCManagePriceCtrl(), new PriceDTO { Code = "BG" + k, Name = "Bảng giá " + k });
                slot = TestData.Add(new UCManageSlotCtrl(), new SlotDTO { SubBlockID = sub.ID, PriceID = price.ID, StartDate = DateTime.Today, EndDate = DateTime.Today, IssueDate = DateTime.Today });
                names = TestData.Add(new UCManageBlockNamesCtrl(), new BlockNamesDTO { Name = "Tên " + k, Description = "", BlockID = id, StartDate = DateTime.Today, EndDate = DateTime.Today });
            }, () =>
            {
                string errs = "";
                // The && chain stops at the first failed delete, which fails the assertion.
                Assert.True(new UCManageSlotCtrl().Delete(slot.ID) && SubBlock.DeleteByID(sub.ID, ref errs) && new UCManageBlockNamesCtrl().Delete(names.ID));
            });
        }

        private static void Click(Form f, string button)
        {
            // The button is found by its text in panel1; Single fails unless exactly one matches.
            Get<Panel>(f, "panel1").Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        [Fact]
        public void BlockCutSlotsPriceAndPolicyEnteredOnTheScreensPriceABookedSpot()
        {
            string k = TestData.NewKey();
            DateTime first = new DateTime(2033, 5, 1), date = new DateTime(2033, 5, 11);
            // The schedule that the spot is booked on, starting on 1 May.
            BookSchedulerDTO bs = TestData.Schedule(k, first, 0);
            Screen(new PriceListFrm(), f =>
            {
                Get<TextEdit>(f, "textEdit_Code").Text = "BG" + k;
                Click(f, "Thêm dòng");
                GridView prices = Get<GridView>(f, "gridView_Prices");
                // One price row: ad type HT plus the key, up to 30 seconds, at 5000.
                prices.SetRowCellValue(0, "AdTypeCode", "HT" + k);
                prices.SetRowCellValue(0, "MaxDur", 30);
                prices.SetRowCellValue(0, "Amount", 5000m);
            }).Close();
            Screen(new PriorityPolicyListFrm(), f =>
            {
                Get<TextEdit>(f, "textEdit_Code").Text = "UT" + k;
                Click(f, "Thêm dòng");
                GridView details = Get<GridView>(f, "gridView_Details");
                details.SetRowCellValue(0, "Name", "1 - Đầu block");
                // One policy row of the third policy type in the dictionary, adding 20 percent.
                details.SetRowCellValue(0, "PolicyType", PriorityPolicyDetailModel.GetPolicyTypesDictionary()[2]);
                details.SetRowCellValue(0, "AddedPercent", 20m);
            }).Close();
            BlockListFrm blocks = Screen(new BlockListFrm(), f =>
            {
                Get<TextEdit>(f, "textEdit_Code").Text = "BL" + k;
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_DaySession").EditButtonText = DaySession(k).Code;
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_BlockGroup").EditButtonText = BlockGroup(k).Code;
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Price").EditButtonText = "BG" + k;
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_PriorityPolicy").EditButtonText = "UT" + k;
                Get<SpinEdit>(f, "spinEdit_MaxBookDuration").Value = 600;
                Get<DateEdit>(f, "dateEdit_ValidFrom").DateTime = first;
                // The block is valid for the whole of May, from the 1st to the 31st.
                Get<DateEdit>(f, "dateEdit_ValidTo").DateTime = first.AddMonths(1).AddDays(-1);
                Get<DateEdit>(f, "dateEdit_StartTime").DateTime = DateTimeUtil.FixedDate.AddHours(20);
                Get<DateEdit>(f, "dateEdit_EndTime").DateTime = DateTimeUtil.FixedDate.AddHours(21);
                Click(f, "Thêm dòng");
                // The sub-block's name is the CUT name that BookThroughGrid looks for.
                Get<GridView>(f, "gridView_SubBlocks").SetRowCellValue(0, "Name", "CUT" + k);
                Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
                Click(f, "Thêm dòng");
                Click(f, "Thêm dòng");
                GridView slots = Get<GridView>(f, "gridView_Slots");
                // One slot for the booked date's weekday and one for the next day.
                slots.SetRowCellValue(0, "DayInWeek", (short)date.DayOfWeek);
                slots.SetRowCellValue(1, "DayInWeek", (short)date.AddDays(1).DayOfWeek);
            });
            BlockDTO block = Block.GetBlockByCode("BL" + k);
            Assert.Equal(new[] { 20, 21 }, new[] { block.StartTime.Hour, block.EndTime.Hour });
            // Key D1 books on the sub-block built above.
            ScreenBookingTests.BookThroughGrid(new BookingData { BookSchID = bs.ID, SubBlockName = "CUT" + k }, date, 1, Keys.D1);
            SpotDTO spot = Spot.GetSpotsOfBookSch(bs.ID).Single();
            // The spot is priced at 5000 from the price row, and its priority amount is 20 percent
            // of it: 5000 × 0.20 = 1000.
            Assert.Equal(new[] { 5000m, 1000m }, new[] { spot.Amount, spot.PriorityAmount });

            blocks.QuickSearch("BL" + k);
            ScreenUtil.Modal(blocks.Edit, f =>
            {
                Get<TabControl>(f, "tabControl1").SelectedIndex = 1;
                GridView slots = Get<GridView>(f, "gridView_Slots");
                // The slot of the booked weekday is focused; the other row is for the next day.
                slots.FocusedRowHandle = Enumerable.Range(0, 2).Single(r => (short)slots.GetRowCellValue(r, "DayInWeek") == (short)date.DayOfWeek);
                // Deleting a slot in use is refused with a message box, whose text is read from
                // msgbox_text; both rows remain.
                ScreenUtil.Modal(() => Click(f, "Xóa dòng"), m => Assert.Equal("Không thể xóa slot vì đang được sử dụng", ScreenUtil.Get<string>(m, "msgbox_text")));
                Assert.Equal(2, slots.RowCount);
            });
            blocks.Close();
        }

        /// <summary>
        /// Adds a row named "Thử" through list's detail form (fill sets the rest) and saves it; the list is left open.
        /// </summary>
        private static T Screen<T>(T list, Action<Form> fill) where T : ListObjectsFrm
        {
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                // The caller supplies the code, so only the name is fixed here.
                Get<TextEdit>(f, "textEdit_Name").Text = "Thử";
                fill(f);
                Assert.True((bool)ScreenUtil.Call(f, "Save"));
            });
            return list;
        }

        [Fact]
        public void ProgramAddSearchEditDelete()
        {
            string k = TestData.NewKey();
            // The block is added directly through its controller, with a new day session and block
            // group, for the programme to point at.
            BlockDTO block = TestData.Add(new UCManageBlockCtrl(), new BlockDTO { Code = "BL" + k, Name = "Block " + k, DaySessionID = DaySession(k).ID,
                BlockGroupID = BlockGroup(k).ID, MaxBookDuration = 600, ValidFrom = DateTime.Today, ValidTo = DateTime.Today });
            DateTime start = DateTime.Today.AddHours(19), end = start.AddMinutes(45);
            Crud(new ProgramListFrm(), "CT" + k, f =>
            {
                Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Block").EditButtonText = block.Code;
                Get<DateEdit>(f, "dateEdit_StartTime").DateTime = start;
                Get<DateEdit>(f, "dateEdit_EndTime").DateTime = end;
                // Only the day at index 6 is ticked; the check also confirms that index 0 stays
                // clear.
                Get<CheckEdit[]>(f, "checkEdit_Days")[6].Checked = true;
            }, f =>
            {
                Assert.Equal(new[] { start, end }, new[] { Get<DateEdit>(f, "dateEdit_StartTime").DateTime, Get<DateEdit>(f, "dateEdit_EndTime").DateTime });
                // The end time, 19:00 plus 45 minutes, shows as "19:45".
                Assert.Equal("19:45", Get<DateEdit>(f, "dateEdit_EndTime").Text);
                Assert.Equal(ObjectModel.ToCode(block.Code, block.Name), Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Block").EditButtonText);
                Assert.True(Get<CheckEdit[]>(f, "checkEdit_Days")[6].Checked);
                Assert.False(Get<CheckEdit[]>(f, "checkEdit_Days")[0].Checked);
            });
        }

        [Fact]
        public void AdTypeAddSearchEditDelete()
        {
            Crud(new AdTypeListFrm(), "HT" + TestData.NewKey(), f => Get<SpinEdit>(f, "spinEdit_Style").Value = 3,
                f => Assert.Equal(3, Get<SpinEdit>(f, "spinEdit_Style").Value));
        }

        [Fact]
        public void ContractTypeAddSearchEditDelete()
        {
            // The contract section the new type points at, shown back through its code and name.
            ContractSectionDTO cs = TestData.Section("DK" + TestData.NewKey(), 0);
            Crud(new ContractTypeListFrm(), "LH" + TestData.NewKey(), f => Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_ContractSection").EditButtonText = cs.Code,
                f => Assert.Equal(ObjectModel.ToCode(cs.Code, cs.Name), Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_ContractSection").EditButtonText));
        }

        [Fact]
        public void JobCodeAddSearchEditDelete()
        {
            Crud(new JobCodeListFrm(), "JC" + TestData.NewKey(), f => Get<MemoEdit>(f, "memoEdit_Description").Text = "Mô tả",
                f => Assert.Equal("Mô tả", Get<MemoEdit>(f, "memoEdit_Description").Text));
        }

        [Fact]
        public void EmployeeAddSearchEditDelete()
        {
            Crud(new EmployeeListFrm(), "NV" + TestData.NewKey(), f => Get<TextEdit>(f, "textEdit_Phone").Text = "0901234567",
                f => Assert.Equal("0901234567", Get<TextEdit>(f, "textEdit_Phone").Text));
        }
    }
}
