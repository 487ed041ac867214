using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.BusinessServices.BusinessObjects
{
    /// <summary>
    /// Đọc eventlog phát sóng: trang đầu của workbook, từ dòng 2 tới dòng đầu tiên không có mã băng, các cột
    /// theo EventlogColumns (ngày, giờ phát "HH:mm:ss:ff", mã băng, sản phẩm, tên băng, thời lượng "HH:mm:ss:ff";
    /// một ô giờ dạng thời gian của Excel cũng được).
    /// </summary>
    static class EventlogReport
    {
        public static IList<EventlogModel> GetList(string filePath)
        {
            IList<EventlogModel> list = new List<EventlogModel>();
            ApplicationClass app = new ApplicationClass();
            Workbook book = app.Workbooks.Open(filePath, 0, true, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            Worksheet ws = (Worksheet)book.ActiveSheet;
            for (int row = 2; ws.Cells[row, (int)EventlogColumns.TapeCode + 1].Value2 != null; row++)
            {
                string time = Cell(ws, row, EventlogColumns.BroadcastTime);
                list.Add(new EventlogModel
                {
                    BroadcastTime = time,
                    TapeCode = Cell(ws, row, EventlogColumns.TapeCode),
                    TapeName = Cell(ws, row, EventlogColumns.TapeName),
                    Dur = Cell(ws, row, EventlogColumns.Duration),
                    HTime = int.Parse(time.Substring(0, 2)),
                    MTime = int.Parse(time.Substring(3, 2)),
                    STime = int.Parse(time.Substring(6, 2))
                });
            }
            book.Close(false, filePath, false);
            return list;
        }

        /// <summary>
        /// Text of a cell; a time (a day fraction) of the time columns as "HH:mm:ss:00".
        /// </summary>
        private static string Cell(Worksheet ws, int row, EventlogColumns column)
        {
            object value = ws.Cells[row, (int)column + 1].Value2;
            return value is double && column != EventlogColumns.TapeCode && column != EventlogColumns.TapeName ? DateTime.FromOADate((double)value).ToString("HH:mm:ss:00") : Convert.ToString(value).Trim();
        }
    }
}
