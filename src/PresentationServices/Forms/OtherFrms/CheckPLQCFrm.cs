using System;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Configurations;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Kiểm tra book liên tục các ngày: các ngày có spot trong kỳ mà băng hình của lịch book đã book liên tiếp
    /// quá BookRules.Range1 ngày mà không nghỉ NextSpot1 ngày (UCBookCtrl.CheckBookInPeriod).
    /// </summary>
    public class CheckPLQCFrm : ToolFrm
    {
        private DateEdit dateEdit_From;
        private DateEdit dateEdit_To;

        public CheckPLQCFrm()
        {
            dateEdit_From = Field("Từ ngày", new DateEdit { DateTime = DateTime.Today.AddDays(1 - DateTime.Today.Day) });
            dateEdit_To = Field("Đến ngày", new DateEdit { DateTime = DateTime.Today });
            Command("Kiểm tra", delegate { Check(); });
            Text = "Kiểm tra book liên tục các ngày";
        }

        /// <summary>
        /// Lists each booking day of the period that breaks the rule.
        /// </summary>
        private void Check()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "Lịch book", "Băng hình", "Ngày", "Vi phạm" })
                table.Columns.Add(column);
            ConfigurationController.LoadConfigs();
            foreach (BookSchedulerDTO book in BooksOf(dateEdit_From.DateTime, dateEdit_To.DateTime))
            {
                UCBookCtrl ctrl = new UCBookCtrl(book.ID);
                foreach (DateTime day in Spot.GetSpotsOfBookSch(book.ID).Where(s => new[] { 0, 1, 4 }.Contains(s.Status) && s.BookDate >= dateEdit_From.DateTime.Date
                    && s.BookDate <= dateEdit_To.DateTime.Date).Select(s => s.BookDate.Date).Distinct().OrderBy(d => d))
                {
                    string msg = "";
                    if (ctrl.CheckBookInPeriod(day, ref msg, Configurations.BookRules.Settings.Range1, Configurations.BookRules.Settings.NextSpot1))
                        table.Rows.Add(book.Code, ctrl.TapeCode, day.ToString("dd/MM/yyyy"), msg);
                }
            }
            gridControl1.DataSource = table;
        }
    }
}
