/*
 * Exercises the contract, contract section, booking schedule and GRP list screens against the
 * database. Find quick-searches a list and focuses row 0 so that Edit and Delete act on it. Set
 * types text into a picker field, and MessageOf reads a message box's text. Most tests create
 * records through TestData and UCManage controllers, drive the forms through ScreenUtil, then
 * check the grid or read the data back through business-service lookups. One test signs in as a
 * restricted user and signs back in as the admin in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Launcher;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The contract and booking schedule screens, and once each: a required field, a refused delete, a
    /// picker, a user without Update, and sections with payment terms saved with their contract.
    /// </summary>
    [Collection("db")]
    public class ScreenContractTests
    {
        /// <summary>
        /// Row 0 is focused even when the search finds nothing, so callers assert RowCount
        /// themselves.
        /// </summary>
        private static GridView Find(ListObjectsFrm list, string text)
        {
            list.QuickSearch(text);
            GridView grid = ScreenUtil.Get<GridView>(list, "gridView1");
            grid.FocusedRowHandle = 0;
            return grid;
        }

        private static void Set(Form form, string field, string text)
        {
            ScreenUtil.Get<ButtonEditUserCtrl>(form, field).EditButtonText = text;
        }

        /// <summary>
        /// Reads the message text held in the box's msgbox_text member.
        /// </summary>
        private static string MessageOf(Form box)
        {
            return ScreenUtil.Get<string>(box, "msgbox_text");
        }

        /// <summary>
        /// The customer's code and name both carry the key k.
        /// </summary>
        private static CustomerDTO NewCustomer(string k)
        {
            return TestData.Add(new UCManageCustomerCtrl(), new CustomerDTO { Code = "KH" + k, Name = "Khách hàng " + k });
        }

        [Fact]
        public void ContractAddSearchEditDelete()
        {
            string k = TestData.NewKey();
            CustomerDTO cus = NewCustomer(k);
            ContractListFrm list = new ContractListFrm();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = "HD" + k;
                // The picker is given the code and name joined by " - ", the same text the grid's
                // CustomerCode column is expected to show.
                Set(f, "buttonEditUserCtrl_Customer", cus.Code + " - " + cus.Name);
                ScreenUtil.Call(f, "Save");
            });
            GridView grid = Find(list, "HD" + k);
            Assert.Equal(1, grid.RowCount);
            Assert.Equal(cus.Code + " - " + cus.Name, grid.GetRowCellValue(0, "CustomerCode"));
            ScreenUtil.Modal(list.Edit, f =>
            {
                // The content edit is checked in the list grid once the dialog has closed.
                ScreenUtil.Get<MemoEdit>(f, "memoEdit_Content").Text = "Nội dung sửa";
                ScreenUtil.Call(f, "Save");
            });
            Assert.Equal("Nội dung sửa", grid.GetRowCellValue(0, "Content"));
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            list.Close();
        }

        [Fact]
        public void BookSchedulerAddSearchEditDeleteAndOnlyPromotionOnesInQuangBa()
        {
            string k = TestData.NewKey();
            // The contract of a new section supplies the customer and code used by the tapes and
            // schedules below.
            ContractSectionDTO cs = TestData.Section("DK" + k, 0);
            ContractDTO con = Contract.GetContractByID(cs.ContractID);
            // The two ad types differ by Style, 7 and 0. Only the schedule whose tape uses the
            // Style 7 type is expected in BookSchedulerQuangBaListFrm.
            AdTypeDTO trailer = TestData.Add(new UCManageAdTypeCtrl(), new AdTypeDTO { Code = "TR" + k, Name = "Trailer " + k, Style = 7 });
            AdTypeDTO tvc = TestData.Add(new UCManageAdTypeCtrl(), new AdTypeDTO { Code = "QC" + k, Name = "TVC " + k, Style = 0 });
            // The trailer tape is valid over the section's dates and belongs to the contract's
            // customer, so the form can book it under that section.
            TapeDTO tape = TestData.Add(new UCManageTapeCtrl(), new TapeDTO { Code = "BH" + k, Name = "Băng " + k, Duration = 15,
                ValidFrom = cs.ValidFrom, ValidTo = cs.ValidTo, AddTypeID = trailer.ID, CustomerID = con.CustomerID });
            TapeDTO ad = TestData.Add(new UCManageTapeCtrl(), new TapeDTO { Code = "BQ" + k, Name = "Băng QC " + k, Duration = 15,
                ValidFrom = cs.ValidFrom, ValidTo = cs.ValidTo, AddTypeID = tvc.ID, CustomerID = con.CustomerID });
            // A second schedule for the Style 0 tape is saved directly. Both schedule codes carry
            // k, so a search on k finds both.
            TestData.Add(new UCManageBookSchedulerCtrl(), new BookSchedulerDTO { Code = "LQ" + k, Name = "LQ" + k, TapeID = ad.ID,
                ChanelID = Chanel.GetChanelByCode("TVAMS").ID, ContractID = con.ID, ContractSectionID = cs.ID, RegisterDate = cs.ValidFrom, ValidFrom = cs.ValidFrom, ValidToDate = cs.ValidFrom });
            JobCodeDTO job = TestData.Add(new UCManageJobCodeCtrl(), new JobCodeDTO { Code = "JC" + k, Name = "Việc " + k });
            BookSchedulerListFrm list = new BookSchedulerListFrm();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = "LB" + k;
                Set(f, "buttonEditUserCtrl_Tape", tape.Code);
                // The channel picker gets the same "TVAMS" code that Chanel.GetChanelByCode
                // resolved for the direct save.
                Set(f, "buttonEditUserCtrl_Chanel", "TVAMS");
                Set(f, "buttonEditUserCtrl_Contract", con.Code);
                Set(f, "buttonEditUserCtrl_Section", cs.Code);
                Set(f, "buttonEditUserCtrl_JobCode", job.Code + " - " + job.Name);
                ScreenUtil.Call(f, "Save");
            });
            // The full booking list is expected to find both schedules whose codes contain k.
            Assert.Equal(2, Find(list, k).RowCount);
            BookSchedulerQuangBaListFrm promo = new BookSchedulerQuangBaListFrm();
            promo.Show();
            // The second list is expected to find only the schedule added through the form.
            GridView grid = Find(promo, k);
            Assert.Equal(1, grid.RowCount);
            Assert.Equal("LB" + k, grid.GetRowCellValue(0, "Code"));
            Assert.Equal(job.Code + " - " + job.Name, grid.GetRowCellValue(0, "JobCodeCode"));
            // LoadDetailFrm comes before DetailFrm is used. QuickSearch follows Display in the
            // same action to query the list again, so the grid shows the edited note.
            promo.LoadDetailFrm();
            ScreenUtil.Modal(() => { promo.DetailFrm.Display((Guid)grid.GetRowCellValue(0, "ID")); promo.QuickSearch(k); }, f =>
            {
                ScreenUtil.Get<MemoEdit>(f, "memoEdit_Note").Text = "Ghi chú sửa";
                ScreenUtil.Call(f, "Save");
            });
            Assert.Equal("Ghi chú sửa", grid.GetRowCellValue(0, "Note"));
            // Deleting from the second list removes the form-added schedule, and the full list
            // still finds the directly saved one.
            ScreenUtil.Modal(promo.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            Assert.Equal(1, Find(list, k).RowCount);
            promo.Close();
            list.Close();
        }

        [Fact]
        public void RequiredFieldLeftEmptyKeepsTheDialogOpen()
        {
            ContractSectionDTO cs = TestData.Section("DK" + TestData.NewKey(), 0);
            // Setting ParentID to the section's contract limits the list to that contract's
            // sections. Only one section exists, so one row is expected.
            ContractSectionListFrm list = new ContractSectionListFrm { ParentID = cs.ContractID };
            list.Show();
            Assert.Equal(1, ScreenUtil.Get<GridView>(list, "gridView1").RowCount);
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Không mã";
                // The message box raised by Save is itself modal, so Save is called through a
                // nested Modal that checks the empty-code message.
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "Save"), box => Assert.Equal("Mã không được để trống", MessageOf(box)));
                // The dialog is expected to stay visible after the refused save.
                Assert.True(f.Visible);
            });
            list.Close();
        }

        [Fact]
        public void DeleteOfAContractInUseIsRefused()
        {
            // The contract has a section, which is why its delete is expected to be refused.
            ContractDTO con = Contract.GetContractByID(TestData.Section("DK" + TestData.NewKey(), 0).ContractID);
            ContractListFrm list = new ContractListFrm();
            list.Show();
            GridView grid = Find(list, con.Code);
            // The first callback answers the confirmation Yes, and the second checks the refusal
            // message.
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes,
                box => Assert.Equal("Không thể xóa hợp đồng vì đang được sử dụng", MessageOf(box)));
            // The row is expected to stay in the grid.
            Assert.Equal(1, grid.RowCount);
            list.Close();
        }

        [Fact]
        public void PickerReturnsTheChosenSectionAsCodeAndName()
        {
            ContractSectionDTO cs = TestData.Section("DK" + TestData.NewKey(), 0);
            // The picker's ParentID scopes its section list to the contract that owns the new
            // section.
            ButtonEditUserCtrl picker = new ButtonEditUserCtrl { ListFrm = new ContractSectionListFrm(), ParentID = cs.ContractID };
            ScreenUtil.Modal(picker.Browse, f =>
            {
                ScreenUtil.Get<GridView>(f, "gridView1").FocusedRowHandle = 0;
                // Enter sent to the grid's KeyDown handler picks the focused row.
                ScreenUtil.Call(f, "gridView1_KeyDown", null, new KeyEventArgs(Keys.Enter));
            });
            // The picked section is expected back as its code and name joined by " - ".
            Assert.Equal(cs.Code + " - " + cs.Name, picker.EditButtonText);
        }

        [Fact]
        public void UserWhoseGroupLacksUpdateCannotEdit()
        {
            string k = TestData.NewKey();
            ContractDTO con = Contract.GetContractByID(TestData.Section("DK" + k, 0).ContractID);
            // The new user gets the current user's EmployeeID.
            AppUserDTO user = TestData.Add(new UCManageAppUserCtrl(), new AppUserDTO { UserName = "nv" + k, Password = "mk" + k, EmployeeID = TVAMSContext.User.EmployeeID });
            GroupDTO group = TestData.Add(new UCManageGroupCtrl(), new GroupDTO { Code = "NH" + k, Name = "Nhóm " + k });
            // The group holds the new user and is granted only Read on the Contract resource, from
            // yesterday to tomorrow, so today falls in the valid range.
            Assert.True(new UCManageGroupCtrl().SaveUsersOfGroup(group.ID, new List<Guid> { user.ID }));
            Assert.True(new BusinessServices.BusinessRuleServices.Permission(new PermissionDTO { PermissionType = (int)PermissionTypeEnum.Read,
                ResourceID = Resource.GetResourceByCode("Contract").ID, GroupID = group.ID, ValidFrom = DateTime.Today.AddDays(-1), ValidTo = DateTime.Today.AddDays(1) }).Save());
            // The finally block signs the admin back in even when an assert inside fails.
            try
            {
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(user.UserName, "mk" + k)));
                ContractListFrm list = new ContractListFrm();
                list.Show();
                Find(list, con.Code);
                // The edit dialog still opens, but its Save button is expected to be disabled.
                ScreenUtil.Modal(list.Edit, f => Assert.False(ScreenUtil.Get<Button>(f, "button_Save").Enabled));
                list.Close();
            }
            finally
            {
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword)));
            }
        }

        [Fact]
        public void SectionsAndPaymentTermsSavedWithTheContractAreReadBack()
        {
            string k = TestData.NewKey();
            CustomerDTO cus = NewCustomer(k);
            ContractListFrm list = new ContractListFrm();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = "HD" + k;
                // Only the customer code is given here, not code and name.
                Set(f, "buttonEditUserCtrl_Customer", cus.Code);
                // The add-section handler creates row 0 in the sections grid, which is filled in
                // directly.
                ScreenUtil.Call(f, "button_AddSection_Click", null, EventArgs.Empty);
                GridView sections = ScreenUtil.Get<GridView>(f, "gridView_Sections");
                sections.SetRowCellValue(0, "Code", "DK" + k);
                sections.SetRowCellValue(0, "Name", "Điều khoản " + k);
                ScreenUtil.Call(f, "button_AddTerm_Click", null, EventArgs.Empty);
                // The term's amount, 1500, is set on row 0 of the terms grid.
                ScreenUtil.Get<GridView>(f, "gridView_Terms").SetRowCellValue(0, "Amount", 1500m);
                ScreenUtil.Call(f, "Save");
            });
            Find(list, "HD" + k);
            ScreenUtil.Modal(list.Edit, f =>
            {
                GridView sections = ScreenUtil.Get<GridView>(f, "gridView_Sections");
                GridView terms = ScreenUtil.Get<GridView>(f, "gridView_Terms");
                // When the contract is reopened, one section and one term are expected, read back
                // from the database.
                Assert.Equal(1, sections.RowCount);
                Assert.Equal("Điều khoản " + k, sections.GetRowCellValue(0, "Name"));
                Assert.Equal(1, terms.RowCount);
                Assert.Equal(1500m, terms.GetRowCellValue(0, "Amount"));
            });
            list.Close();
        }

        [Fact]
        public void GrpAddedThroughTheListIsSavedWithTheSectionChosenInThePicker()
        {
            // The booking fixture supplies a schedule whose section and tape the GRP is tied to.
            BookingData data = TestData.Booking(new DateTime(2032, 5, 6), 0, 0);
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            GRPListFrm list = new GRPListFrm();
            list.Show();
            // Add opens a section picker first, then the GRP dialog, so there are two callbacks in
            // order.
            ScreenUtil.Modal(list.Add, picker =>
            {
                // The picker is cast to ListObjectsFrm so Find can search it by the schedule's
                // section code.
                Find((ListObjectsFrm)picker, ContractSection.GetContractSectionByID(bs.ContractSectionID).Code);
                ScreenUtil.Call(picker, "gridView1_KeyDown", null, new KeyEventArgs(Keys.Enter));
            }, f =>
            {
                Set(f, "buttonEditUserCtrl_Tape", Tape.GetTapeByID(bs.TapeID).Code);
                // The three GRP figures are all set to 2 before the asserted Save.
                foreach (string field in new[] { "spinEdit_RequestGRP", "spinEdit_CPRP", "spinEdit_PurchaseGRP" })
                    ScreenUtil.Get<SpinEdit>(f, field).Value = 2;
                Assert.True((bool)ScreenUtil.Call(f, "Save"));
            });
            list.Close();
            // Exactly one GRP row is expected for the chosen section.
            Assert.Single(GRP.Search(new List<SearchFilter> { new SearchFilter { FieldName = "[ContractSectionID]", Operator = "=", Value = bs.ContractSectionID.ToString() } }));
        }
    }
}
