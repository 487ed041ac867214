using System;
using System.IO;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// GRP import from Data/grp.xlsx: months across row 3 from L3 (Jan, then Feb), from row 6 blocks of
    /// 3 rows: GRPIMP-CS / GRPIMP-T1 / CPRP 250000 with daily GRP 1.5 + 2 + 0.5 and GPRP 1 + 0.25 in
    /// January (9 and 7 on 1 Feb), then GRPIMP-CS / GRPIMP-T9 (no such tape), then TOTAL.
    /// </summary>
    [Collection("db")]
    public class ImportTests
    {
        [Fact]
        public void GrpImportUpdatesTheMonthsRowFromThatMonthsColumnsOnly()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "grp.xlsx");
            Assert.True(File.Exists(file)); // a file that cannot be opened shows a message box
            DateTime month = new DateTime(2031, 1, 1);
            ContractSectionDTO section = TestData.Section("GRPIMP-CS", 0);
            TapeDTO tape = TestData.Add(new UCManageTapeCtrl(), new TapeDTO { Code = "GRPIMP-T1", Name = "Băng GRP", Duration = 30,
                ValidFrom = month, ValidTo = month.AddYears(1) });
            GRPDTO grp = TestData.Add(new UCManageGRPCtrl(), new GRPDTO { TapeID = tape.ID, ContractSectionID = section.ID, RequestGRP = 1, CPRP = 1,
                PurchaseGRP = 5, Note = "", BookMonth = month });

            GRP import = new GRP();
            string msg = "";
            Assert.True(import.ImportFromExcel(file, month, ref msg));
            GRPDTO after = GRP.GetGRPByID(grp.ID);
            Assert.Equal(4m, after.RequestGRP);
            Assert.Equal(1.25m, after.GPRP);
            Assert.Equal(250000m, after.CPRP);
            Assert.Equal(4.4m, after.MaxGRP);
            Assert.Equal(5m, after.PurchaseGRP);
            Assert.Equal(1, import.UpdatedGRP);
            Assert.Equal(0, import.NewGRP);
            Assert.Contains("Không tìm thấy băng hình: GRPIMP-T9", msg);
        }
    }
}
