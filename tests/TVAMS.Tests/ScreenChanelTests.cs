/*
 * Takes the channel list screen through adding a channel, finding it by quick search, renaming it
 * in the edit dialog and deleting it, checking the list grid after each step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.ViewObjects;
using Xunit;

namespace TVAMS.Tests
{
    [Collection("db")]
    public class ScreenChanelTests
    {
        [Fact]
        public void ChanelAddSearchEditDelete()
        {
            // The code is "K" plus the first six hex digits of a new GUID in upper case; a GUID
            // starting 3f9a2c gives K3F9A2C.
            string code = "K" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            ChanelListFrm2 list = new ChanelListFrm2();
            list.Show();
            ScreenUtil.Modal(list.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = code;
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Kênh thử";
                // Save's result is not asserted here; the grid asserts that follow show whether
                // the save took effect.
                ScreenUtil.Call(f, "Save");
            });
            list.QuickSearch(code);
            DevExpress.XtraGrid.Views.Grid.GridView grid = ScreenUtil.Get<DevExpress.XtraGrid.Views.Grid.GridView>(list, "gridView1");
            Assert.Equal(1, grid.RowCount);
            Assert.Equal("Kênh thử", grid.GetRowCellValue(0, "Name"));
            grid.FocusedRowHandle = 0;
            ScreenUtil.Modal(list.Edit, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Kênh sửa";
                ScreenUtil.Call(f, "Save");
            });
            Assert.Equal("Kênh sửa", grid.GetRowCellValue(0, "Name"));
            // The delete confirmation is answered Yes, and the grid is expected to be empty
            // afterwards.
            ScreenUtil.Modal(list.Delete, f => f.DialogResult = DialogResult.Yes);
            Assert.Equal(0, grid.RowCount);
            list.Close();
        }
    }
}
