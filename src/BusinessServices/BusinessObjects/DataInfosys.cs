using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Microsoft.Office.Interop.Excel;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.BusinessServices.BusinessObjects
{
    /// <summary>
    /// Đọc file rating Infosys (Excel) thành các dòng DataInfosysDTO.
    /// </summary>
    public static class DataInfosys
    {
        #region Fields
        /// <summary>
        /// Dạng ngày chấp nhận khi ô ngày là chữ.
        /// </summary>
        private static readonly string[] DATE_FORMATS = { "dd/MM/yyyy", "d/M/yyyy", "yyyy-MM-dd" };
        #endregion

        #region Methods
        /// <summary>
        /// Trang đầu của file: dòng 1 là tiêu đề; từ dòng 2 đến dòng đầu tiên có cột A trống, mỗi dòng một spot:
        /// A ngày phát, B mã CUT, C mã băng, D GRP, E Gross. Dòng không đọc được bị bỏ qua và được ghi thêm vào msg,
        /// cũng như lỗi mở file; danh sách rỗng khi không đọc được file.
        /// </summary>
        public static IList<DataInfosysDTO> ReadFromExcel(string filePath, ref string msg)
        {
            IList<DataInfosysDTO> items = new List<DataInfosysDTO>();
            StringBuilder sb = new StringBuilder(msg);
            if (string.IsNullOrEmpty(filePath))
            {
                msg = sb.AppendLine("Không tìm thấy file dữ liệu Infosys").ToString();
                return items;
            }
            ApplicationClass objApp = new ApplicationClass();
            try
            {
                objApp.Workbooks.Open(filePath, 0, true, 5, "", "", true, XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            }
            catch (Exception ex)
            {
                msg = sb.AppendLine("Không mở được file: " + ex.Message).ToString();
                return items;
            }
            Worksheet ws = (Worksheet)objApp.ActiveWorkbook.ActiveSheet;
            for (int row = 2; ws.Cells[row, 1].Value2 != null; row++)
            {
                System.Array cells = (System.Array)ws.get_Range("A" + row, "E" + row).Cells.get_Value(System.Reflection.Missing.Value);
                try
                {
                    DataInfosysDTO item = new DataInfosysDTO();
                    item.Date = ToDate(cells.GetValue(1, 1));
                    item.AdCode = Util.StandardString(Convert.ToString(cells.GetValue(1, 2)));
                    item.TapeCode = Util.StandardString(Convert.ToString(cells.GetValue(1, 3)));
                    item.GRP = Convert.ToDecimal(cells.GetValue(1, 4));
                    item.Gross = Convert.ToDecimal(cells.GetValue(1, 5));
                    items.Add(item);
                }
                catch (Exception)
                {
                    sb.AppendLine(string.Format("Dòng {0}: dữ liệu không hợp lệ, bỏ qua", row));
                }
            }
            objApp.Quit();
            msg = sb.ToString();
            return items;
        }

        /// <summary>
        /// Ngày (không giờ) của một ô: ô ngày, số ngày kiểu Excel, hoặc chữ theo DATE_FORMATS.
        /// </summary>
        private static DateTime ToDate(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).Date;
            if (value is double)
                return DateTime.FromOADate((double)value).Date;
            return DateTime.ParseExact(Convert.ToString(value).Trim(), DATE_FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }
        #endregion
    }
}
