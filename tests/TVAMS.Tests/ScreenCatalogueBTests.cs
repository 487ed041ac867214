/*
 * Drives the catalogue list screens for prices, priority policies, customers, product categories,
 * products and tapes through one shared round trip: add, quick search, edit and delete. Each test
 * first creates the records it needs through TestData.Add and a UCManage controller. It then
 * passes AddSearchEditDelete callbacks that fill extra fields of the add dialog, insert child rows
 * by raw SQL once the new row's ID is known, act inside the edit dialog, check the refreshed list
 * grid, and remove those child rows. The cleanup callback runs after the checks and before the
 * list's Delete.
 */
using System;
using System.Windows.Forms;
using DataAccessServices;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// xUnit does not run test classes that share this collection name in parallel with each other.
    /// </summary>
    [Collection("db")]
    public class ScreenCatalogueBTests
    {
        [Fact]
        public void PriceAddSearchEditDelete()
        {
            // The ad type is created first so that its ID can be linked in the seed SQL, and its
            // code and name can be compared with the price grid.
            AdTypeDTO adType = TestData.Add(new UCManageAdTypeCtrl(), new AdTypeDTO { Code = "HT" + TestData.NewKey(), Name = "Spot" });
            // Seed adds an AdType_Price link and one PriceDetail under it. The form callback runs
            // inside the edit dialog. The grid callback reopens the price in a PriceFrm by the
            // grid row's Code and expects the edited name.
            AddSearchEditDelete(new PriceListFrm(), null, id =>
            {
                // The ID is generated here so that the same value can tie the PriceDetail row to
                // its AdType_Price row.
                Guid adTypePrice = Guid.NewGuid();
                Sql("INSERT INTO [AdType_Price] ([ID], [AdTypeID], [PriceID]) VALUES ('" + adTypePrice + "', '" + adType.ID + "', '" + id + "')");
                // The Amount of 5000 is read back as 5000m from the prices grid in the edit
                // dialog.
                Sql("INSERT INTO [PriceDetail] ([ID], [Unit], [PriceType], [MinDur], [MaxDur], [Amount], [AdType_PriceID]) VALUES ('"
                    + Guid.NewGuid() + "', 1000, 0, 0, 30, 5000, '" + adTypePrice + "')");
            }, f =>
            {
                // This runs in the edit dialog, which opens after seeding, so the seeded price row
                // is expected to be there.
                GridView prices = ScreenUtil.Get<GridView>(f, "gridView_Prices");
                Assert.Equal(1, prices.RowCount);
                Assert.Equal(ObjectModel.ToCode(adType.Code, adType.Name), prices.GetRowCellValue(0, "AdTypeCode"));
                Assert.Equal(5000m, prices.GetRowCellValue(0, "Amount"));
            }, grid => ScreenUtil.Modal(() => new PriceFrm().Display((string)grid.GetRowCellValue(0, "Code")),
                f => Assert.Equal("Sửa", ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text)), id =>
            {
                // PriceDetail rows are found through a subquery on AdType_Price, so they have to
                // be deleted before the link rows; in the other order, the subquery would match
                // nothing.
                Sql("DELETE FROM [PriceDetail] WHERE [AdType_PriceID] IN (SELECT [ID] FROM [AdType_Price] WHERE [PriceID] = '" + id + "')");
                Sql("DELETE FROM [AdType_Price] WHERE [PriceID] = '" + id + "'");
            });
        }

        [Fact]
        public void PriorityPolicyAddSearchEditDelete()
        {
            // This inserts one detail with PolicyType 1 and AddedPercent stored as 0.15.
            AddSearchEditDelete(new PriorityPolicyListFrm(), null, id => Sql("INSERT INTO [PriorityPolicyDetail] ([ID], [PriorityPolicyID], [Name], [SpotPos], [Unit],"
                + " [PolicyType], [AddedPercent], [AddedValue], [Description]) VALUES ('" + Guid.NewGuid() + "', '" + id + "', N'B', 'B', 0, 1, 0.15, 0, N'')"), f =>
            {
                GridView details = ScreenUtil.Get<GridView>(f, "gridView_Details");
                Assert.Equal(1, details.RowCount);
                // The stored fraction appears as a percentage in the grid: 0.15 is shown as 15m.
                Assert.Equal(15m, details.GetRowCellValue(0, "AddedPercent"));
                // PolicyType 1 is shown as its text from the policy type dictionary, not as the
                // number.
                Assert.Equal(PriorityPolicyDetailModel.GetPolicyTypesDictionary()[1], details.GetRowCellValue(0, "PolicyType"));
            }, null, id => Sql("DELETE FROM [PriorityPolicyDetail] WHERE [PriorityPolicyID] = '" + id + "'"));
        }

        [Fact]
        public void CustomerAddSearchEditDelete()
        {
            // The group exists before the add so that its code can be typed into the group picker.
            CustomerGroupDTO group = TestData.Add(new UCManageCustomerGroupCtrl(), new CustomerGroupDTO { Code = "NK" + TestData.NewKey(), Name = "Nhóm" });
            AddSearchEditDelete(new CustomerListFrm(), f =>
            {
                // The fill callback sets the tax code and the group picker before the add dialog's
                // Save.
                ScreenUtil.Get<TextEdit>(f, "textEdit_TaxCode").Text = "0101";
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_CustomerGroup").EditButtonText = group.Code;
            }, null, null, grid =>
            {
                // The check reads row 0 of the list grid after the edit has been saved.
                Assert.Equal("0101", grid.GetRowCellValue(0, "TaxCode"));
                Assert.Equal(ObjectModel.ToCode(group.Code, group.Name), grid.GetRowCellValue(0, "CustomerGroupCode"));
            }, null);
        }

        [Fact]
        public void ProductCategoryAddSearchEditDelete()
        {
            // A product category only needs a description added to the shared code and name.
            AddSearchEditDelete(new ProductCategoryListFrm(), f => ScreenUtil.Get<MemoEdit>(f, "memoEdit_Description").Text = "Mô tả", null, null,
                grid => Assert.Equal("Mô tả", grid.GetRowCellValue(0, "Description")), null);
        }

        [Fact]
        public void ProductAddSearchEditDelete()
        {
            // The category is created up front so that the product's category picker can resolve
            // its code.
            ProductCategoryDTO category = TestData.Add(new UCManageProductCategoryCtrl(), new ProductCategoryDTO { Code = "NS" + TestData.NewKey(), Name = "Nhóm" });
            AddSearchEditDelete(new ProductListFrm(), f =>
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_ProductCategory").EditButtonText = category.Code, null, null,
                grid => Assert.Equal(ObjectModel.ToCode(category.Code, category.Name), grid.GetRowCellValue(0, "ProductCategoryCode")), null);
        }

        [Fact]
        public void TapeAddSearchEditDelete()
        {
            // The single key k is shared by the four prerequisite codes of this test.
            string k = TestData.NewKey();
            ProductCategoryDTO category = TestData.Add(new UCManageProductCategoryCtrl(), new ProductCategoryDTO { Code = "NS" + k, Name = "Nhóm" });
            // The product takes the category's ID, so the category has to be added before the
            // product.
            ProductDTO product = TestData.Add(new UCManageProductCtrl(), new ProductDTO { Code = "SP" + k, Name = "Sữa", ProductCategoryID = category.ID });
            AdTypeDTO adType = TestData.Add(new UCManageAdTypeCtrl(), new AdTypeDTO { Code = "HT" + k, Name = "Spot" });
            CustomerDTO customer = TestData.Add(new UCManageCustomerCtrl(), new CustomerDTO { Code = "KH" + k, Name = "Khách" });
            // The status text is taken from entry 2 of the tape status dictionary. The edit sets
            // it, and the check expects it back.
            string status = TapeModel.GetStatusDictionary()[2];
            AddSearchEditDelete(new TapeListFrm2(), f =>
            {
                // The fill callback sets a 30 duration and the product, ad type and customer
                // pickers by code.
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_Duration").Value = 30;
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Product").EditButtonText = product.Code;
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_AdType").EditButtonText = adType.Code;
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Customer").EditButtonText = customer.Code;
            }, id => Sql("INSERT INTO [Tape_Customer] ([ID], [TapeID], [CustomerID], [FromDate], [ToDate]) VALUES ('"
                + Guid.NewGuid() + "', '" + id + "', '" + customer.ID + "', '2030-01-01', '2030-12-31')"), f =>
            {
                // The edit dialog is expected to list the Tape_Customer row that was seeded under
                // the new tape's ID.
                GridView customers = ScreenUtil.Get<GridView>(f, "gridView_Customers");
                Assert.Equal(1, customers.RowCount);
                Assert.Equal(ObjectModel.ToCode(customer.Code, customer.Name), customers.GetRowCellValue(0, "CustomerCode"));
                // The status is changed in the same dialog, so it is saved together with the
                // shared name edit.
                ScreenUtil.Get<ComboBoxEdit>(f, "comboBoxEdit_Status").Text = status;
            }, grid =>
            {
                // The remaining asserts compare the list grid with the values from fill and edit:
                // 30 and the product code.
                Assert.Equal(status, grid.GetRowCellValue(0, "Status"));
                Assert.Equal(30, grid.GetRowCellValue(0, "Duration"));
                Assert.Equal(product.Code, grid.GetRowCellValue(0, "ProductCode"));
                // No valid-to date is entered anywhere, and the grid is expected to show
                // DateTimeUtil.MaxDate.
                Assert.Equal(DateTimeUtil.MaxDate, grid.GetRowCellValue(0, "ValidTo"));
                // The row's UserCode is expected to be the admin login of the DatabaseFixture.
                Assert.Equal(DatabaseFixture.AdminLogin, grid.GetRowCellValue(0, "UserCode"));
            }, id => Sql("DELETE FROM [Tape_Customer] WHERE [TapeID] = '" + id + "'"));
        }

        /// <summary>
        /// Adds a row through the list's detail form (code, name, fill), finds it by code, seeds data of
        /// its ID, edits it (edit, new name) and checks the row, then cleans up and deletes it.
        /// </summary>
        private static void AddSearchEditDelete(ListObjectsFrm list, Action<Form> fill, Action<Guid> seed, Action<Form> edit, Action<GridView> check, Action<Guid> cleanup)
        {
            // The new row's code is "T" plus a new key. The quick search by this code is asserted
            // to return exactly one row.
            string code = "T" + TestData.NewKey();
            list.Show();
            // Save is called by name on the add dialog and its bool result is asserted.
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = code;
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Thử";
                fill?.Invoke(f);
                Assert.True((bool)ScreenUtil.Call(f, "Save"));
            });
            // The quick search narrows the list grid to the row just added.
            list.QuickSearch(code);
            GridView grid = ScreenUtil.Get<GridView>(list, "gridView1");
            Assert.Equal(1, grid.RowCount);
            // The ID is read from the grid, so seed and cleanup work with the saved row's key.
            Guid id = (Guid)grid.GetRowCellValue(0, "ID");
            // Seeding comes after the add and before the edit, so the edit dialog loads the seeded
            // child rows.
            seed?.Invoke(id);
            // Row 0, the single search result, is focused before Edit.
            grid.FocusedRowHandle = 0;
            ScreenUtil.Modal(list.Edit, f =>
            {
                edit?.Invoke(f);
                // The name is set after the edit callback, so every test expects the same edited
                // name in the grid.
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Sửa";
                Assert.True((bool)ScreenUtil.Call(f, "Save"));
            });
            // The grid is read after the dialog closes, so this checks that the list reflects the
            // saved edit.
            Assert.Equal("Sửa", grid.GetRowCellValue(0, "Name"));
            check?.Invoke(grid);
            // Child rows seeded by the test are removed before the parent row is deleted.
            cleanup?.Invoke(id);
            // The delete confirmation is answered by setting its DialogResult to Yes.
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            list.Close();
        }

        /// <summary>
        /// Runs a raw SQL statement through DBAccess and asserts its bool result. The query text is
        /// the failure message.
        /// </summary>
        private static void Sql(string query)
        {
            Assert.True(DBAccess.CreateInstance().DAQuery(query), query);
        }
    }
}
