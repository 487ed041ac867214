/*
 * Drives the promotion, quota and GRP list screens end to end against the shared database. Each
 * test makes its prerequisite rows with a fresh key from TestData, opens the list form, fills the
 * Add dialog's controls by name and saves it, then reads the stored record back through the
 * business services. EditAndDelete then finds that same record by the key through QuickSearch,
 * renames it through Edit, deletes it and closes the list, so each record a test adds is also
 * removed. The "db" collection keeps these tests from running in parallel with the other tests in
 * that xUnit collection, since they share one database.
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
using Xunit;

namespace TVAMS.Tests
{
    [Collection("db")]
    public class ScreenPromotionTests
    {
        /// <summary>
        /// Builds the chain a block needs, a day session and a block group, then the block itself,
        /// all coded with k. The session and the block span one hour from 2030-01-01, and the block
        /// stays valid for one year, until 2031-01-01.
        /// </summary>
        private static BlockDTO NewBlock(string k)
        {
            DateTime from = new DateTime(2030, 1, 1);
            DaySessionDTO ds = TestData.Add(new UCManageDaySessionCtrl(), new DaySessionDTO { Code = "BU" + k, Name = "Buổi " + k, StartTime = from, EndTime = from.AddHours(1) });
            BlockGroupDTO bg = TestData.Add(new UCManageBlockGroupCtrl(), new BlockGroupDTO { Code = "NB" + k, Name = "Nhóm block " + k });
            return TestData.Add(new UCManageBlockCtrl(), new BlockDTO { Code = "BL" + k, Name = "Block " + k, DaySessionID = ds.ID, BlockGroupID = bg.ID,
                MaxBookDuration = 600, ValidFrom = from, ValidTo = from.AddYears(1), StartTime = from, EndTime = from.AddHours(1) });
        }

        /// <summary>
        /// Finds the one row holding key through the list's QuickSearch, renames it through edit, then deletes it.
        /// </summary>
        private static void EditAndDelete(ListObjectsFrm list, string key, string nameField, Action<Form> rename, string renamed)
        {
            // The search by key must leave exactly one row; a second match fails the count check
            // and would make row 0 ambiguous for Edit and Delete.
            list.QuickSearch(key);
            GridView grid = ScreenUtil.Get<GridView>(list, "gridView1");
            Assert.Equal(1, grid.RowCount);
            // Edit and Delete act on the focused row, so row 0 is focused first.
            grid.FocusedRowHandle = 0;
            // rename fills the edit dialog before Save; the grid is then expected to show the new
            // value in the nameField column of row 0.
            ScreenUtil.Modal(list.Edit, f => { rename(f); ScreenUtil.Call(f, "Save"); });
            Assert.Equal(renamed, grid.GetRowCellValue(0, nameField));
            // Answering Yes to the confirmation lets the delete go through; afterwards the
            // filtered grid must be empty.
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            list.Close();
        }

        [Fact]
        public void PromotionAddSearchEditDelete()
        {
            string k = TestData.NewKey();
            // Section makes a contract section coded DK+k; its contract's customer is the one
            // picked in the dialog below.
            ContractSectionDTO cs = TestData.Section("DK" + k, 0);
            ContractDTO con = Contract.GetContractByID(cs.ContractID);
            BlockDTO block = NewBlock(k);
            // The program covers the block's whole validity, 2030-01-01 to 2031-01-01, and is
            // linked to the block so it can be added to the promotion.
            ProgramDTO program = TestData.Add(new UCManageProgramCtrl(), new ProgramDTO { Code = "CT" + k, Name = "Chương trình " + k, BlockID = block.ID,
                StartTime = block.ValidFrom, EndTime = block.ValidTo, Description = "" });
            PromotionListFrm list = new PromotionListFrm();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = "KM" + k;
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Khuyến mãi thử";
                ScreenUtil.Get<DateEdit>(f, "dateEdit_ValidFrom").EditValue = new DateTime(2030, 1, 1);
                ScreenUtil.Get<DateEdit>(f, "dateEdit_ValidTo").EditValue = new DateTime(2030, 12, 31);
                // The block and program pickers take the bare code here (BL+k, CT+k), while the
                // quota and GRP tests give ObjectModel.ToCode of code and name.
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Block").EditButtonText = "BL" + k;
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_Discount").Value = 12.5m;
                ComboBoxEdit customer = ScreenUtil.Get<ComboBoxEdit>(f, "comboBoxEdit_Customer");
                // Single fails unless the customer list holds exactly one entry with the
                // contract's customer ID.
                customer.SelectedItem = customer.Items.Cast<CustomerDTO>().Single(c => c.ID == con.CustomerID);
                ComboBoxEdit contract = ScreenUtil.Get<ComboBoxEdit>(f, "comboBoxEdit_Contract");
                // Index 0 of the contract list and item 0 of the section list are taken as the
                // test's own contract and section; the asserts after Save check that they were.
                contract.SelectedIndex = 0;
                ScreenUtil.Get<CheckedListBox>(f, "checkedListBox_Section").SetItemChecked(0, true);
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Program").EditButtonText = "CT" + k;
                // The program is added through its button handler before Save, which is what lets
                // GetPrograms return it.
                ScreenUtil.Call(f, "button_AddProgram_Click", null, EventArgs.Empty);
                ScreenUtil.Call(f, "Save");
            });
            PromotionDTO saved = Promotion.GetPromotionByCode("KM" + k);
            Assert.Equal(block.ID, saved.BlockID);
            Assert.Equal(12.5m, saved.Discount);
            // Each link must hold exactly one row: the section, the customer and the program
            // chosen above.
            Assert.Equal(cs.ID, Promotion.GetSections(saved.ID).Single().ID);
            Assert.Equal(con.CustomerID, Promotion.GetCustomers(saved.ID, false).Single().ID);
            Assert.Equal(program.ID, Promotion.GetPrograms(saved.ID).Single().ID);
            EditAndDelete(list, k, "Name", f =>
            {
                // Reopening the promotion for edit must show the saved section still checked.
                Assert.True(ScreenUtil.Get<CheckedListBox>(f, "checkedListBox_Section").GetItemChecked(0));
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Khuyến mãi sửa";
            }, "Khuyến mãi sửa");
        }

        [Fact]
        public void QuotaAddSearchEditDelete()
        {
            string k = TestData.NewKey();
            CustomerDTO cus = TestData.Add(new UCManageCustomerCtrl(), new CustomerDTO { Code = "KH" + k, Name = "Khách hàng " + k });
            BlockDTO block = NewBlock(k);
            QuotaListFrm list = new QuotaListFrm();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = "HN" + k;
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Hạn ngạch thử";
                // The pickers receive the text ObjectModel.ToCode builds from code and name, and
                // Save resolves them to the customer and block IDs asserted below.
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Customer").EditButtonText = ObjectModel.ToCode(cus.Code, cus.Name);
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Block").EditButtonText = ObjectModel.ToCode(block.Code, block.Name);
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_GoldenPercentBL").Value = 30;
                // Checking Status is what Quota.IsActive must then report as active.
                ScreenUtil.Get<CheckEdit>(f, "checkEdit_Status").Checked = true;
                ScreenUtil.Call(f, "Save");
            });
            QuotaDTO saved = Quota.GetQuotaByCode("HN" + k);
            Assert.Equal(cus.ID, saved.CustomerID);
            Assert.Equal(block.ID, saved.BlockID);
            Assert.Equal(30, saved.GoldenPercentBL);
            Assert.True(Quota.IsActive(saved));
            EditAndDelete(list, k, "Name", f => ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Hạn ngạch sửa", "Hạn ngạch sửa");
        }

        [Fact]
        public void GRPAddSearchEditDelete()
        {
            string k = TestData.NewKey();
            ContractSectionDTO cs = TestData.Section("DK" + k, 0);
            TapeDTO tape = TestData.Add(new UCManageTapeCtrl(), new TapeDTO { Code = "BH" + k, Name = "Băng " + k, Duration = 15,
                ValidFrom = new DateTime(2030, 1, 1), ValidTo = new DateTime(2030, 12, 31) });
            // ParentID ties the list, and each GRP row added through it, to the contract section;
            // the saved row's ContractSectionID is checked against it.
            GRPListFrm list = new GRPListFrm { ParentID = cs.ID };
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Tape").EditButtonText = ObjectModel.ToCode(tape.Code, tape.Name);
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_RequestGRP").Value = 40;
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_PurchaseGRP").Value = 35;
                // 1500 entered here comes back as 1,500,000 in CPRP, a factor of 1000 between the
                // dialog and the stored value.
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_CPRP").Value = 1500;
                // Any day of the month is accepted: 17 March 2030 is stored as 1 March 2030.
                ScreenUtil.Get<DateEdit>(f, "dateEdit_BookMonth").EditValue = new DateTime(2030, 3, 17);
                ScreenUtil.Get<MemoEdit>(f, "memoEdit_Note").Text = "GRP " + k;
                ScreenUtil.Call(f, "Save");
            });
            // GRP rows have no code, so the saved one is found by its note, which holds the key.
            GRPDTO saved = GRP.GetGRPList().Cast<GRPDTO>().Single(g => g.Note == "GRP " + k);
            Assert.Equal(cs.ID, saved.ContractSectionID);
            Assert.Equal(tape.ID, saved.TapeID);
            Assert.Equal(1500000m, saved.CPRP);
            Assert.Equal(new DateTime(2030, 3, 1), saved.BookMonth);
            EditAndDelete(list, k, "Note", f => ScreenUtil.Get<MemoEdit>(f, "memoEdit_Note").Text = "GRP sửa " + k, "GRP sửa " + k);
        }
    }
}
