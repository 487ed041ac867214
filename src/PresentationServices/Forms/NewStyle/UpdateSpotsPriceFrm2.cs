/*
 * Recomputes the price and priority price of the spots booked in a date range and shows the old
 * and new values side by side in a grid. The constructor adds the two date fields and the command
 * through Field and Command. The command walks the booking schedules BooksOf returns for the range
 * and the spots of each. It keeps only the spots dated inside the range whose update succeeds.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.OtherFrms;

namespace TVAMS.PresentationServices.Forms.NewStyle
{
    /// <summary>
    /// Tính lại giá spots: giá và giá ưu tiên của mọi spot trong kỳ được tính lại theo bảng giá hiện hành;
    /// lưới hiện giá cũ và giá mới.
    /// </summary>
    public class UpdateSpotsPriceFrm2 : ToolFrm
    {
        private DateEdit dateEdit_From;
        private DateEdit dateEdit_To;

        public UpdateSpotsPriceFrm2()
        {
            // Defaults to the first of this month: on the 17th, AddDays(1 - 17) moves back 16 days
            // to the 1st.
            dateEdit_From = Field("Từ ngày", new DateEdit { DateTime = DateTime.Today.AddDays(1 - DateTime.Today.Day) });
            dateEdit_To = Field("Đến ngày", new DateEdit { DateTime = DateTime.Today });
            Command("Tính lại giá", delegate { UpdatePrices(); });
            Text = "Tính lại giá spots";
        }

        private void UpdatePrices()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "Lịch book", "Ngày", "Vị trí", "Giá cũ", "Giá mới", "Ưu tiên cũ", "Ưu tiên mới" })
                table.Columns.Add(column);
            foreach (BookSchedulerDTO book in BooksOf(dateEdit_From.DateTime, dateEdit_To.DateTime))
            {
                foreach (SpotDTO spot in Spot.GetSpotsOfBookSch(book.ID))
                {
                    // The dates are compared without their times. Because of the short-circuit,
                    // UpdateInfoAndPrice runs only for spots in range, and a false result leaves
                    // the spot out of the table.
                    if (spot.BookDate < dateEdit_From.DateTime.Date || spot.BookDate > dateEdit_To.DateTime.Date || !Spot.UpdateInfoAndPrice(spot))
                        continue;
                    // The new values are read back by ID; the row's old columns come from the spot
                    // fetched before the update.
                    SpotDTO after = Spot.GetSpot(spot.ID);
                    table.Rows.Add(book.Code, spot.BookDate.ToString("dd/MM/yyyy"), spot.Position, spot.Amount, after.Amount, spot.PriorityAmount, after.PriorityAmount);
                }
            }
            gridControl1.DataSource = table;
            // The count is the number of rows added, so it counts only the spots actually
            // repriced.
            XtraMessageBox.Show(string.Format("Đã tính lại giá {0} spot", table.Rows.Count));
        }
    }
}
