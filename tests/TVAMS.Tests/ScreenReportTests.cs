/*
 * Checks the finance, advertising, sign-up and admin reports against spots booked through
 * UCBookCtrl. Book creates a fresh booking with its product, employee, CUT name and GRP row and
 * books three spots. SetFilter narrows a filter form to that month and section. Run opens a report
 * from code while a timer fills and accepts the modal filter dialog it raises, closes later modal
 * forms and returns the preview windows left open. Preview and the tests then read titles, row
 * counts and cells from those previews' DataGridView. Some tests change rows directly with SQL
 * through DBAccess to set prices, block status or a second year.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataAccessServices;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.Forms.Reports;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.ReportController.BusinessObjectReports;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The reports on spots booked through UCBookCtrl: two spots on the 1st and one on the 8th of a month,
    /// a 15s tape of a product, its CUT named for the month (BlockNames), its GRP row and an employee on the contract.
    /// </summary>
    [Collection("db")]
    public class ScreenReportTests
    {
        /// <summary>
        /// The nine untitled columns are read by position: the contract code from the second, the
        /// value 1000 from the fifth as a double, the discount 10 from the seventh as an int and
        /// the content from the ninth.
        /// </summary>
        [Fact]
        public void ContractListingRowsAreReadFromTheDataSet()
        {
            DataSet ds = new DataSet();
            DataTable table = ds.Tables.Add();
            for (int i = 0; i < 9; i++)
                table.Columns.Add();
            table.Rows.Add("Khách hàng", "HD1", new DateTime(2032, 8, 1).ToString(), "Tiền Book", "1000", "0", "10", "Đang Thực Hiện", "Nội dung");
            BangKeHopDong row = new BangKeHopDong().Fill(ds).Single();
            Assert.Equal(new object[] { "HD1", 1000d, 10, "Nội dung" }, new object[] { row.ContractCode, row.ContractSectionValue, row.ContractSectionDiscount, row.ContractContent });
        }

        [Fact]
        public void EveryReportRunsOnTheBookedMonth()
        {
            DateTime first = new DateTime(2032, 8, 1);
            string section = Book(first);
            // Each display mode shows its own set of report radio buttons. Every visible one is
            // run in turn with the same month and section filter and its previews closed, so any
            // report that throws fails the test.
            foreach (Action<ReportFilterFrm> display in new Action<ReportFilterFrm>[] { f => f.DisplayFinaceReports(), f => f.DisplayAdvertisingReports() })
            {
                ReportFilterFrm frm = new ReportFilterFrm();
                display(frm);
                SetFilter(frm, first, section);
                foreach (RadioButton report in ScreenUtil.Get<GroupBox>(frm, "groupBox5").Controls.OfType<RadioButton>().Where(r => r.Visible))
                {
                    report.Checked = true;
                    // With a null filter, any modal form the view opens is closed rather than
                    // filled.
                    CloseAll(Run(() => ScreenUtil.Call(frm, "simpleButton_View_Click", frm, EventArgs.Empty), null));
                }
                frm.Close();
            }

            CNPSFiltersFrm data = new CNPSFiltersFrm();
            data.Show();
            SetFilter(data, first, section);
            // Each getter is called straight on the shown filter form, after SetFilter, without
            // any dialog.
            DataSet[] sets = { data.GetCNPS(), data.GetPhieuDKQC(), data.GetCheckPhieuDKQC(rptPhieuDangKyQuangCao.ShowStyle.Tape),
                data.GetCheckPhieuDKQC(rptPhieuDangKyQuangCao.ShowStyle.Product), data.GetBangThongKeLichXoa(), data.GetLichPhatSongThang(-1),
                data.GetLichPhatSongThang(1), data.GetPhieuHuyLichPhat(), data.GetPhieuBoSung(), data.GetBangKeGRP(), data.GetTongHopDoanhThuGRP(),
                data.GetDoiChieuThoiLuong(), data.GetPlan(), data.GetLichQuangBa(1, first) };
            data.Close();
            // Every data set must hold exactly one table.
            Assert.All(sets, set => Assert.Single(set.Tables));
            // sets[0], sets[5] and sets[13] are GetCNPS, GetLichPhatSongThang(-1) and
            // GetLichQuangBa(1, first), expected to hold 3, 1 and 2 rows.
            Assert.Equal(new object[] { 3, 1, 2 }, new[] { sets[0], sets[5], sets[13] }.Select(set => (object)set.Tables[0].Rows.Count));

            List<string> titles = new List<string>();
            foreach (Action<CNPSFiltersFrm> display in new Action<CNPSFiltersFrm>[] { f => f.DisplayCNPS(), f => f.DisplayPhieuDKQC(),
                f => f.CheckPhieuDKQC(rptPhieuDangKyQuangCao.ShowStyle.Tape), f => f.TongKetQuangCao(), f => f.DisplayThongTinHopDong(), f => f.DisplayBangKeChiTiet(),
                f => f.DisplayBangThongKeLichXoa(), f => f.DisplayLichPhatSongThang(-1), f => f.DisplayPhieuHuyLichPhat(), f => f.DisplayPhieuBoSung(),
                f => f.DisplayBangKeGRP(), f => f.DisplayTongHopDoanhThu(), f => f.DisplayDoiChieuThoiLuong(), f => f.DisplayPlan(), f => f.DisplayPopup(),
                f => f.DisplayKeyLogo(), f => f.DisplayWordPanel(), f => f.DisplayTrailer() })
            {
                // Each display gets a fresh form. Run sets its filter dialog to the booked month
                // and section, and every preview it leaves open adds its title.
                CNPSFiltersFrm frm = new CNPSFiltersFrm();
                List<Form> previews = Run(() => display(frm), f => SetFilter(f, first, section));
                titles.AddRange(previews.Select(p => p.Text));
                CloseAll(previews);
            }
            // The eighteen displays together must leave exactly these eleven titles, in this
            // order; the key-logo title ends with first as dd/MM/yyyy, 01/08/2032 here.
            Assert.Equal(new[] { "Chứng nhận phát sóng", "Phiếu đăng ký quảng cáo", "Kiểm tra spot 1 ngày 1 băng", "Bảng tổng kết quảng cáo",
                "Bảng kê chi tiết quảng cáo truyền hình", "Lịch phát sóng tháng", "Bảng kê bán GRP", "Tổng hợp doanh thu quảng cáo GRP",
                "Bảng tổng hợp đối chiếu thời lượng", "Plan quảng cáo", "Lịch quảng bá key logo " + first.ToString("dd/MM/yyyy") }, titles);
        }

        [Fact]
        public void ReportsGiveTheFiguresOfTheBookedSpots()
        {
            DateTime first = new DateTime(2032, 9, 1);
            string section = Book(first);
            // On the sign-up sheet the 1st and the 8th show A, the 2nd is blank and SpotNum reads
            // 2 for this booking.
            Preview(f => f.DisplayPhieuDKQC(), first, section, "Phiếu đăng ký quảng cáo",
                row => Assert.Equal(new object[] { "A", "A", "", "2" }, new[] { "date1", "date8", "date2", "SpotNum" }.Select(c => row.Cells[c].FormattedValue)));
            // CNPS writes one letter per spot: the two spots of the 1st give AA and the one of the
            // 8th gives A, under the section's own code.
            Preview(f => f.DisplayCNPS(), first, section, "Chứng nhận phát sóng",
                row => Assert.Equal(new object[] { section, "AA", "A" }, new[] { "SectionCode", "date1", "date8" }.Select(c => row.Cells[c].Value)));
            Preview(f => f.DisplayBangKeGRP(), first, section, "Bảng kê bán GRP", row => Assert.Equal(3, Convert.ToInt32(row.Cells["Spots"].Value)));
            // Three 15-second spots: Spot15 counts 3, Duration sums 3 × 15 = 45 and Spot30 stays
            // 0.
            Preview(f => f.DisplayDoiChieuThoiLuong(), first, section, "Bảng tổng hợp đối chiếu thời lượng",
                row => Assert.Equal(new[] { 3, 45, 0 }, new[] { "Spot15", "Duration", "Spot30" }.Select(c => Convert.ToInt32(row.Cells[c].Value))));
            // A second booking on 31 December checks that the last day of a 31-day month gets its
            // own column, date31, holding AA for its two spots.
            DateTime last = new DateTime(2032, 12, 31);
            string key = TestData.NewKey();
            BookingData data = TestData.Booking(last, 0, 0, key);
            int cut;
            UCBookCtrl ctrl = TestData.OpenBooking(data, out cut);
            Assert.Null(TestData.Book(ctrl, cut, data, last));
            Assert.Null(TestData.Book(ctrl, cut, data, last));
            Preview(f => f.DisplayCNPS(), last, "DK" + key, "Chứng nhận phát sóng", row => Assert.Equal("AA", row.Cells["date31"].Value));

            AdminReportFrm admin = new AdminReportFrm();
            admin.Show();
            // The range from the 1st to the 8th takes in all three spots; the customer's row must
            // show 1 book schedule and 3 spots.
            ScreenUtil.Get<DateEdit>(admin, "dateEdit_From").DateTime = first;
            ScreenUtil.Get<DateEdit>(admin, "dateEdit_To").DateTime = first.AddDays(7);
            ScreenUtil.Call(admin, "simpleButton_View_Click", admin, EventArgs.Empty);
            GridView rows = ScreenUtil.Get<GridView>(admin, "gridView1");
            // The admin grid lists every customer in the database, so the test's row is found by
            // its customer code, and Single requires that code to appear once.
            int mine = Enumerable.Range(0, rows.RowCount).Single(r => rows.GetRowCellValue(r, "Mã khách hàng").ToString() == CustomerCode(section));
            Assert.Equal(new[] { 1, 3 }, new[] { "Số lịch book", "Số spot" }.Select(c => Convert.ToInt32(rows.GetRowCellValue(mine, c))));
            // Printing must leave exactly one preview, titled as asserted next.
            List<Form> print = Run(() => ScreenUtil.Call(admin, "simpleButton_Print_Click", admin, EventArgs.Empty), null);
            Assert.Equal("Báo cáo thống kê", print.Single().Text);
            CloseAll(print);
            admin.Close();
        }

        [Fact]
        public void AdvertisingListCountsEachSpotInThirtySecondSpots()
        {
            DateTime first = new DateTime(2032, 10, 1);
            string section = Book(first);
            ReportFilterFrm frm = new ReportFilterFrm();
            frm.DisplayAdvertisingReports();
            SetFilter(frm, first, section);
            ScreenUtil.Get<RadioButton>(frm, "radioButton_BangKeQC").Checked = true;
            Form preview = Run(() => ScreenUtil.Call(frm, "simpleButton_View_Click", frm, EventArgs.Empty), null).Single();
            // Each of the three 15-second spots counts as 15 / 30 = 0.5 of a 30-second spot, one
            // row each.
            Assert.Equal(new[] { 0.5m, 0.5m, 0.5m }, preview.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToDecimal(r.Cells["Số spot 30s"].Value)));
            preview.Close();
            frm.Close();
        }

        [Fact]
        public void FilteredReportsKeepWhatTheFilterMatches()
        {
            DateTime first = new DateTime(2032, 11, 1);
            // The booking helper codes the section DK+key, so dropping the first two characters
            // gives back key for the BL, HT and BG codes used below.
            string section = Book(first), key = section.Substring(2);
            DBAccess db = DBAccess.CreateInstance();
            Guid adTypePrice = Guid.NewGuid();
            // Block Status becomes 2, and an AdType_Price row links the HT ad type to the BG price
            // with a PriceDetail of 500 for durations 0 to 30. All of these rows are in place
            // before any filtered report runs.
            Assert.True(db.DAQuery("UPDATE [Block] SET [Status] = 2 WHERE [Code] = 'BL" + key + "'"));
            Assert.True(db.DAQuery(string.Format("INSERT INTO [AdType_Price] ([ID], [AdTypeID], [PriceID]) VALUES ('{0}', '{1}', '{2}')", adTypePrice,
                AdType.GetAdTypeByCode("HT" + key).ID, Price.GetPriceByCode("BG" + key).ID)));
            Assert.True(db.DAQuery(string.Format("INSERT INTO [PriceDetail] ([ID], [Unit], [PriceType], [MinDur], [MaxDur], [Amount], [AdType_PriceID])"
                + " VALUES ('{0}', 1, 0, 0, 30, 500, '{1}')", Guid.NewGuid(), adTypePrice)));
            // On top of the month and section, the contract filter is switched on and given the
            // section's own contract code.
            Action<Form> filter = f =>
            {
                SetFilter(f, first, section);
                ScreenUtil.Get<CheckEdit>(f, "checkEdit_Contract").Checked = true;
                ScreenUtil.Get<ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Contract").EditButtonText = Contract.GetContractByID(ContractSection.GetContractSectionByCode(section).ContractID).Code;
            };
            CNPSFiltersFrm data = new CNPSFiltersFrm();
            data.Show();
            filter(data);
            // With the contract filter added, the sign-up data must have 2 rows.
            Assert.Equal(2, data.GetPhieuDKQC().Tables[0].Rows.Count);
            data.Close();

            ReportFilterFrm frm = new ReportFilterFrm();
            frm.DisplayFinaceReports();
            filter(frm);
            // Runs the report whose radio button is named, flattens every preview grid into rows
            // of cell texts, and closes the previews before returning those rows.
            Func<string, string[][]> view = report =>
            {
                ScreenUtil.Get<RadioButton>(frm, report).Checked = true;
                List<Form> previews = Run(() => ScreenUtil.Call(frm, "simpleButton_View_Click", frm, EventArgs.Empty), null);
                string[][] rows = previews.SelectMany(p => p.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray())).ToArray();
                CloseAll(previews);
                return rows;
            };
            Assert.NotEmpty(view("radioButton_BangKeTraQuyenLoi"));
            Assert.NotEmpty(view("radioButton_DoanhThuPSTH"));
            // r.Contains looks for a cell text equal to B+key; the month of first must yield
            // exactly one such row in the price report.
            Assert.Single(view("radioButton_BangGiaPS"), r => r.Contains("B" + key));
            // Moving both months to the next one must drop that row, so the price report keeps to
            // the filtered months.
            ScreenUtil.Get<DateEdit>(frm, "dateEdit_FromMonth").DateTime = ScreenUtil.Get<DateEdit>(frm, "dateEdit_ToMonth").DateTime = first.AddMonths(1);
            Assert.DoesNotContain(view("radioButton_BangGiaPS"), r => r.Contains("B" + key));
            frm.Close();
        }

        [Fact]
        public void GrpReportsKeepEachYearApart()
        {
            DateTime first = new DateTime(2033, 1, 1);
            string section = Book(first), key = section.Substring(2);
            // The booking's own schedule, coded LB+key, supplies the tape, channel, contract and
            // section copied to a second schedule dated 2034.
            BookSchedulerDTO bs = BookScheduler.GetBookSchedulerByCode("LB" + key);
            Guid next = Guid.NewGuid();
            DBAccess db = DBAccess.CreateInstance();
            // The second schedule gets one spot on 2034-01-01, and a GRP row with GPRP 4 is added
            // for January 2034, one year after the booked month; the January 2033 figures below
            // must leave both out.
            Assert.True(db.DAQuery(string.Format("INSERT INTO [BookScheduler] ([ID], [Code], [TapeID], [ChanelID], [ContractID], [ContractSectionID], [ValidFrom])"
                + " VALUES ('{0}', 'LN{1}', '{2}', '{3}', '{4}', '{5}', '2034-01-01')", next, key, bs.TapeID, bs.ChanelID, bs.ContractID, bs.ContractSectionID)));
            Assert.True(db.DAQuery(string.Format("INSERT INTO [Spot] ([ID], [BookScheudlerID], [BookDate], [Position], [Status]) VALUES ('{0}', '{1}', '2034-01-01', 'A', 0)",
                Guid.NewGuid(), next)));
            TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = bs.TapeID, ContractSectionID = bs.ContractSectionID, RequestGRP = 10, GPRP = 4, MaxGRP = 8,
                CPRP = 2, PurchaseGRP = 5, Note = "", BookMonth = first.AddYears(1) });
            // The contract's CType is set to 1 before the GRP reports are read.
            Assert.True(db.DAQuery("UPDATE [Contract] SET [CType] = 1 WHERE [ID] = '" + bs.ContractID + "'"));
            ReportFilterFrm frm = new ReportFilterFrm();
            frm.DisplayFinaceReports();
            SetFilter(frm, first, section);
            // Only the three January 2033 spots count; the 2034 spot would make the total 4.
            Assert.Equal(3, Convert.ToInt32(frm.GetTongHopDoanhThuGRP().Tables[0].Rows[0]["Spots"]));
            ScreenUtil.Get<CheckEdit>(frm, "checkEdit_Block").Checked = true;
            ScreenUtil.Get<ButtonEditUserCtrl>(frm, "buttonEditUserCtrl_BlockCodeFrom").EditButtonText = "BL" + key;
            ScreenUtil.Get<ButtonEditUserCtrl>(frm, "buttonEditUserCtrl_BlockCodeTo").EditButtonText = "BL" + key;
            // Restricted to the booking's block, the discount report must have a single row whose
            // Value is 6, the GPRP of the January 2033 row Book made; the 2034 row has 4.
            Assert.Equal(6m, Convert.ToDecimal(frm.GetTheoDoiDiscountGRP().Tables[0].Rows.Cast<DataRow>().Single()["Value"]));
            frm.Close();
        }

        /// <summary>
        /// Books two spots on first (the 1st of a month) and one a week later; gives the code of their contract section.
        /// </summary>
        private static string Book(DateTime first)
        {
            // Each call takes a fresh key, so every test books on its own contract section and
            // customer.
            string key = TestData.NewKey();
            BookingData data = TestData.Booking(first, 0, 0, key);
            BookSchedulerDTO bs = BookScheduler.GetBookSchByID(data.BookSchID);
            SubBlockDTO cut = SubBlock.GetSubBlockByName(data.SubBlockName);
            // The BlockNames entry copies the CUT's block, dates and times, giving the booked CUT
            // a program name for the reports.
            TestData.Add(new UCManageBlockNamesCtrl(), new BlockNamesDTO { ID = Guid.NewGuid(), BlockID = cut.BlockID, Name = "Chương trình " + key, Description = "", StartDate = cut.StartDate,
                EndDate = cut.EndDate, StartTime = cut.StartTime, EndTime = cut.EndTime });
            ProductCategoryDTO category = TestData.Add(new UCManageProductCategoryCtrl(), new ProductCategoryDTO { Code = "NH" + key, Name = "Ngành hàng " + key });
            // The tape gets a product in a new category and the contract gets an employee; both
            // updates must succeed.
            TapeDTO tape = Tape.GetTapeByID(bs.TapeID);
            tape.ProductID = TestData.Add(new UCManageProductCtrl(), new ProductDTO { Code = "SP" + key, Name = "Sản phẩm " + key, ProductCategoryID = category.ID,
                BrandName = "", Description = "" }).ID;
            Assert.True(new UCManageTapeCtrl().Update(tape));
            ContractDTO con = Contract.GetContractByID(bs.ContractID);
            con.EmployeeID = TestData.Add(new UCManageEmployeeCtrl(), new EmployeeDTO { Code = "NV" + key, Name = "Nhân viên " + key }).ID;
            Assert.True(new UCManageContractCtrl().Update(con));
            // The GRP row is for the 1st of first's month; its GPRP of 6 is the figure the
            // year-apart test expects back.
            TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = bs.TapeID, ContractSectionID = bs.ContractSectionID, RequestGRP = 10, GPRP = 6, MaxGRP = 8,
                CPRP = 2, PurchaseGRP = 5, Note = "", BookMonth = new DateTime(first.Year, first.Month, 1) });
            int row;
            UCBookCtrl ctrl = TestData.OpenBooking(data, out row);
            // first appears twice, giving two spots that day, and the 8th gets one; any non-null
            // result from Book fails the test.
            foreach (DateTime day in new[] { first, first, first.AddDays(7) })
                Assert.Null(TestData.Book(ctrl, row, data, day));
            // The returned code relies on the booking helper naming the section DK+key, as Preview
            // for 31 December also does.
            return "DK" + key;
        }

        private static string CustomerCode(string section)
        {
            // Walks section, then contract, then customer to reach the customer code the admin
            // report shows.
            return Customer.GetCustomerByID(Contract.GetContractByID(ContractSection.GetContractSectionByCode(section).ContractID).CustomerID).Code;
        }

        /// <summary>
        /// The month of first, and the contract section.
        /// </summary>
        private static void SetFilter(Form filter, DateTime first, string section)
        {
            // Month mode with the same from and to month covers exactly first's month; the section
            // filter is switched on and given the code.
            ScreenUtil.Get<RadioButton>(filter, "radioButton_Month").Checked = true;
            ScreenUtil.Get<DateEdit>(filter, "dateEdit_FromMonth").DateTime = first;
            ScreenUtil.Get<DateEdit>(filter, "dateEdit_ToMonth").DateTime = first;
            ScreenUtil.Get<CheckEdit>(filter, "checkEdit_ContractSection").Checked = true;
            ScreenUtil.Get<ButtonEditUserCtrl>(filter, "buttonEditUserCtrl_ContractSection").EditButtonText = section;
        }

        /// <summary>
        /// Checks the one row of the one preview display opens, titled title, when its filter is set to the section's month.
        /// </summary>
        private static void Preview(Action<CNPSFiltersFrm> display, DateTime first, string section, string title, Action<DataGridViewRow> check)
        {
            CNPSFiltersFrm frm = new CNPSFiltersFrm();
            // Single requires exactly one preview, and on it one DataGridView with exactly one
            // row.
            Form preview = Run(() => display(frm), f => SetFilter(f, first, section)).Single();
            Assert.Equal(title, preview.Text);
            check(preview.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single());
            preview.Close();
        }

        /// <summary>
        /// Runs action: the first modal form it opens is set by filter (again a tick later, after its Load) and
        /// accepted (all are closed when filter is null), later ones (messages) closed; gives the windows it left
        /// open (the previews).
        /// </summary>
        private static List<Form> Run(Action action, Action<Form> filter)
        {
            // Forms open before action are remembered, so only windows that action opened are
            // returned.
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // An exception inside the tick handler is caught there. The first one is kept and its
            // form closed so action can return, then it is rethrown after the timer is gone.
            Exception failure = null;
            Form set = null;
            // A Windows Forms timer ticks on the UI thread while a modal dialog's message loop
            // runs, so it can reach dialogs that block action; it polls every 50 ms.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only a visible modal form is handled, the last such one in OpenForms; ticks that
                // find none do nothing.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                    return;
                try
                {
                    if (filter == null)
                        form.Close();
                    else
                    {
                        filter(form);
                        // The same form is filtered on two ticks: the first sets it, the second
                        // sets it again and accepts it with OK. Clearing filter then makes every
                        // later modal form simply close.
                        if (set == form)
                        {
                            filter = null;
                            form.DialogResult = DialogResult.OK;
                        }
                        set = form;
                    }
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is disposed even when action throws, so it cannot reach forms of a
                // later call.
                timer.Dispose();
            }
            if (failure != null)
                throw failure;
            // Windows opened during action and still visible are the previews handed back.
            return Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible).ToList();
        }

        private static void CloseAll(List<Form> forms)
        {
            forms.ForEach(f => f.Close());
        }
    }
}
