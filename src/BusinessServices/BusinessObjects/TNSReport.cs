/*
 * Reads report rows from the active sheet of an Excel workbook through Office interop and turns
 * them into TNSReportModel objects. GetList asks ReadFromExcel to fill the static _items list,
 * then copies that list into a fresh one only when the read succeeded. ReadFromExcel opens the
 * file read-only and starts at row 2. It takes columns B to J of each row until it meets an empty
 * cell in column B. The _items list is shared by all calls and is cleared at the start of each
 * read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Office.Interop.Excel;

using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.BusinessServices.BusinessObjects
{
    class TNSReport : global::BusinessObjects.BusinessObject
    {
        /// <summary>
        /// Filled by ReadFromExcel and copied by GetList; after a read that fails partway, it still
        /// holds the rows added before the failure.
        /// </summary>
        static IList<TNSReportModel> _items = new List<TNSReportModel>();
        /// <summary>
        /// chanelCode does not take part in the read. Rows come back exactly as they appear in the
        /// sheet; a read that fails gives no rows.
        /// </summary>
        public static IList<TNSReportModel> GetList(string filePath, string chanelCode)
        {
            IList<TNSReportModel> list = new List<TNSReportModel>();
            if (!ReadFromExcel(filePath))
                return list;
            for (int i = 0; i < _items.Count; i++)
            {
                list.Add(_items[i]);
            }
            return list;
        }

        /// <summary>
        /// Null or empty gives ""; otherwise spaces, newlines and tabs are trimmed from both ends,
        /// so "\tABC \n" becomes "ABC".
        /// </summary>
        static string FormatString(string str)
        {
            if (string.IsNullOrEmpty(str)) return "";
            return str.Trim(new char[] { ' ', '\n', '\t' });
        }
        /// <summary>
        /// Read data from excel
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        static bool ReadFromExcel(string filePath)
        { 
            if (string.IsNullOrEmpty(filePath))
                return false;
            ApplicationClass objApp = new ApplicationClass();
            Workbook objBook;

            //Open file
            try
            {
                // Opened read-only; if opening throws, Excel is quit and a message box is shown
                // before returning false.
                objBook = objApp.Workbooks.Open(filePath, 0,
                    true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            }
            catch (Exception)
            {
                objApp.Quit();
                XtraMessageBox.Show("Không mở được file");
                return false;
            }
            //Get the first worksheet

            Worksheet ws = (Worksheet)objApp.ActiveWorkbook.ActiveSheet;

            string startCell, endCell;
            try
            {
                startCell = "B"; endCell = "J";
                _items.Clear();

                //Doc mot dong
                int row = 2;
                // Column B decides where the data ends: the first row whose B cell is empty stops
                // the read, so a blank row in the middle cuts off everything below it.
                for (row = 2; ws.Cells[row, 2].Value2 != null; row++)
                {
                    Microsoft.Office.Interop.Excel.Range xRange = ws.get_Range(startCell + (row).ToString(), endCell + (row).ToString());
                    // A multi-cell range returns a 1-based two-dimensional array, so GetValue(1,
                    // k) is the k-th column counting from B: 2 is C, 5 is F, 8 is I, 9 is J.
                    System.Array cells = (System.Array)xRange.Cells.get_Value(System.Reflection.Missing.Value);

                    TNSReportModel report = new TNSReportModel();
                    // A non-string value in these columns makes the cast throw into the outer
                    // catch, which ends the whole read with false.
                    report.TV = FormatString((string)cells.GetValue(1, 2));
                    report.Campaign = FormatString((string)cells.GetValue(1, 5));
                    report.AdCode = FormatString((string)cells.GetValue(1, 8));
                    report.PIB = FormatString((string)cells.GetValue(1, 9));
                    // Failures in this block are swallowed and the row is still added; fields are
                    // set in order, so if the time in column D is not a number, BrandName from
                    // column H is already set but Dur stays unset.
                    try
                    {
                        report.TVCName = "";
                        report.BrandName = (string)cells.GetValue(1, 7);
                        double sTime =(double)cells.GetValue(1, 3);
                        // Column D holds a time as an OLE Automation day fraction, so 0.75 becomes
                        // 18:00:00.
                        DateTime t = DateTime.FromOADate(sTime);
                        report.StartTime = t.ToString("HH:mm:ss");
                        string dur = Convert.ToString(cells.GetValue(1, 4));
                        report.Dur = int.Parse(dur);
                    }
                    catch (Exception) 
                    {
                    }
                    report.BroadcastStatus = BROADCASTSTATUS.OK;
                    _items.Add(report);
                }
            }
            catch (Exception ex)
            {

                objApp.Quit();
                Console.WriteLine(ex.Message);
                return false;
            }
            objApp.ActiveWorkbook.Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            //Dong file excel

            return true;
        }
    }
}
