/*
 * Imports one month's booking schedule from an Excel template. Import reads header cells for the
 * book number, channel, month, contract section and tape, and resolves each one against stored
 * records. It stops with a message in msg if any record is missing or if a schedule with the
 * derived code already exists. Only after these checks is a new BookScheduler saved. Each cut row
 * is then walked day by day, and every character in a day cell is booked as a spot through a
 * UCBookCtrl bound to the new schedule. Spot failures are counted and written into msg, which
 * carries the final report back; they do not undo the saved schedule.
 */
using System;
using System.Windows.Forms;
using TVAMS.Context;
using TVAMS.BusinessServices.BusinessRuleServices;
using System.Globalization;
using System.Runtime.InteropServices;
using TVAMS.BusinessServices.BusinessObjects;
using System.Text;
using DevExpress.XtraEditors;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.BusinessServices.UCController
{
    class UCImportBookCtrl
    {
        internal bool Import(string filePath, ref string msg)
        {
            // An empty path sets msg and returns before Excel is started.
            if (string.IsNullOrEmpty(filePath))
            {
                msg = "Không tìm thấy file chứa lịch book, vui lòng kiểm tra lại đường dẫn";
                return false;
            }
            msg = "";
            //Prosess file to get the required data
            Microsoft.Office.Interop.Excel.ApplicationClass objApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbook objBook = null;
            bool wbResult = false;

            wbResult = true;
            try
            {
                // The workbook is opened read-only; on failure the exception text is shown and
                // Excel is quit before returning.
                objBook = objApp.Workbooks.Open(filePath, 0,
                    true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            }
            catch (Exception ex)
            {
                wbResult = false;
                MessageBox.Show("Không mở được file: " + ex.ToString());
                objApp.Quit();
                return false;
            }
            //Get the first worksheet
            Microsoft.Office.Interop.Excel.Worksheet ws = null;
            try
            {
                // If the sheet cannot be read, ws stays null and the first get_Range below throws
                // into the catch at the end, which puts the error in msg.
                ws = (Microsoft.Office.Interop.Excel.Worksheet)objApp.ActiveWorkbook.ActiveSheet;
            }
            catch
            {
            }
            if (wbResult)
            {
                StringBuilder sbMessage = null;
                try
                {
                    int result = 0;
                    int errCount = 0;
                    string cutCode = "";

                    string row = "";
                    string column = "";

                    row = "5";
                    column = "L";

                    // Row 5 from L to AI: index 1 is L5, the book number, and index 21 is AF5 (L
                    // is column 12, plus 20), the channel code.
                    Microsoft.Office.Interop.Excel.Range bookRange = ws.get_Range(column + row, "AI" + row);
                    System.Array bookValues = (System.Array)bookRange.Cells.get_Value(System.Reflection.Missing.Value);

                    string BookNum = Convert.ToString(bookValues.GetValue(1, 1));
                    string ChanelCode = Convert.ToString(bookValues.GetValue(1, 21));

                    // Only T2 is used; it must hold the month as MM/yyyy text, e.g. "03/2024",
                    // which gives month "03" from the first two characters and year "2024" from
                    // the four characters after the separator.
                    Microsoft.Office.Interop.Excel.Range monthRange = ws.get_Range("T2", "Z2");
                    System.Array monthValues = (System.Array)monthRange.Cells.get_Value(System.Reflection.Missing.Value);
                    string monthYear = Convert.ToString(monthValues.GetValue(1, 1));

                    // This conversion and the two Substring calls sit outside the inner try, so a
                    // value they cannot handle goes to the outer catch and ends up in msg instead
                    // of the format message box.
                    DateTime temp = Convert.ToDateTime(monthYear);
                    string month = monthYear.Substring(0, 2);
                    string year = monthYear.Substring(3, 4);
                    int totalDays = 0;

                    string dtStart = null, dtEnd = null, sTemp = null;
                    DateTime dtFrom = DateTime.Today, dtTo = DateTime.Today;

                    try
                    {

                        // month and year build firstDay; a non-numeric part makes int.Parse throw
                        // into the catch below.
                        DateTime firstDay = new DateTime(int.Parse(year), int.Parse(month), 1);
                        DateTime.Parse(firstDay.ToString(), CultureInfo.CurrentCulture);

                        sTemp = monthYear;
                        // "01/" is put in front of the MM/yyyy text, so "03/2024" becomes
                        // "01/03/2024" and parses as 1 March 2024, which becomes dtFrom.
                        dtStart = "01/" + sTemp;
                        DateTime dt = DateTime.ParseExact(dtStart, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        dtStart = string.Format("{0:dd/MM/yyyy}", dt);
                        // If parsing fails, the import stops below before anything is saved.
                        totalDays = DateTime.DaysInMonth(firstDay.Year, firstDay.Month);
                        // totalDays is the month's length, 31 for March 2024; it later decides how
                        // many day columns each cut row has.
                        dtEnd = totalDays.ToString() + "/" + sTemp;
                        dtEnd = string.Format("{0:dd/MM/yyyy}", dtEnd);

                        dtFrom = dt;
                        dtTo = DateTimeUtil.GetLastDateOfMonth(dt);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Vui lòng định dạng tháng phát sóng trong file template theo định dạng sau: MM/yyyy");
                        return false;
                    }

                    // Row 4 from M to AG: index 1 is M4, the customer text, and index 14 is Z4 (M
                    // is column 13, plus 13), the contract section code used for the lookups
                    // below.
                    Microsoft.Office.Interop.Excel.Range customerRange = ws.get_Range("M4", "AG4");
                    System.Array customerValues = (System.Array)customerRange.Cells.get_Value(System.Reflection.Missing.Value);
                    string customer = Convert.ToString(customerValues.GetValue(1, 1)).ToUpper();
                    string contractRuleSectionCode = Convert.ToString(customerValues.GetValue(1, 14)).ToUpper();

                    // X7 holds the tape code; it is upper-cased before the lookup.
                    Microsoft.Office.Interop.Excel.Range tapeRange = ws.get_Range("X7", "AA7");
                    System.Array tapeValues = (System.Array)tapeRange.Cells.get_Value(System.Reflection.Missing.Value);
                    string tapeNumber = Convert.ToString(tapeValues.GetValue(1, 1)).ToUpper();

                    //Tim va load ngay Contract Rule
                    ContractSectionDTO crs;
                    crs = ContractSection.GetContractSectionByCode(contractRuleSectionCode);

                    if (crs == null)
                    {
                        msg = string.Format("Không tìm thấy điều khoản [{0}] trong hệ thống, vui lòng kiểm tra lại dữ liệu import phần Contract Rule", contractRuleSectionCode);
                        return false;
                    }
                    // The customer comes from the contract section, through its contract and then
                    // that contract's code.
                    ContractDTO cont = Contract.GetContractByID(crs.ContractID);
                    if (cont == null)
                    {
                        msg = string.Format("Điều khoản [{0}] không thuộc bất cứ hợp đồng nào trong hệ thống", contractRuleSectionCode);
                        return false;
                    }
                    CustomerDTO customerObj = Customer.GetCustomerByContractCode(cont.Code);
                    if (customerObj == null)
                    {
                        msg = string.Format("Hợp đồng [{0}] không thuộc bất cứ khách hàng nào trong hệ thống", cont.Code);
                        return false;
                    }

                    TapeDTO tape = Tape.GetTapeByCode(tapeNumber);
                    if (tape == null)
                    {
                        msg = string.Format("Không tìm thấy băng hình [{0}] trong hệ thống, vui lòng kiểm tra lại dữ liệu import phần Tape Code", tapeNumber);
                        return false;
                    }

                    ChanelDTO chanel = Chanel.GetChanelByCode(ChanelCode);
                    if (chanel == null)
                    {
                        msg = string.Format("Không tìm thấy kênh phát sóng [{0}] trong hệ thống, vui lòng kiểm tra lại dữ liệu import phần kênh", ChanelCode);
                        return false;
                    }

                    // The schedule code is built from the customer code and the book number; an
                    // existing schedule with that code stops the import, so the same file is
                    // refused again until the old schedule is deleted.
                    string bsCode = BookScheduler.GetCode(customerObj.Code, BookNum);
                    BookSchedulerDTO book = BookScheduler.GetBookSchedulerByCode(bsCode);
                    if (book != null)
                    {
                        msg = string.Format("Lịch book [{0}] đã tồn tại trong hệ thống, để book lại bạn vui lòng xóa lịch đang có hiện tại trong hệ thống ra", bsCode);
                        return false;
                    }

                    //Save new book
                    AppUserDTO userAdded = (AppUserDTO)AppUser.GetUserByUserName(TVAMSContext.GetCurrentUsername());
                    if (userAdded == null)
                    {
                        msg = string.Format("Người dùng [{0}] không tồn tại trong hệ thống", TVAMSContext.GetCurrentUsername());
                        return false;
                    }

                    // The new schedule starts with status 0 and no spots, runs from dtFrom to
                    // dtTo, and is tied to the current user.
                    book = new BookSchedulerDTO();
                    book.ID = Guid.NewGuid();
                    book.ChanelID = chanel.ID;
                    book.TapeID = tape.ID;
                    book.ContractSectionID = crs.ID;
                    book.ContractID = cont.ID;
                    book.Code = bsCode;
                    book.RegisterDate = TVAMSContext.GetToday();
                    book.ValidFrom = dtFrom;
                    book.ValidToDate = dtTo;
                    book.Name = bsCode;
                    book.Status = 0;
                    book.Note = "";
                    book.SpotCount = 0;
                    book.UserID = userAdded.ID;
                    BookScheduler bsObj = new BookScheduler(book);
                    // On a failed save, the validation errors are appended to msg back to back
                    // with no separator, and no spots are booked.
                    if (!bsObj.Save())
                    {
                        for (int i = 0; i < bsObj.ValidationErrors.Count; i++)
                        {
                            msg += bsObj.ValidationErrors[i];
                        }
                        return false;
                    }
                    // msg is still "" here, because every earlier change to it was followed by a
                    // return; from now on sbMessage is non-null, so the outer catch keeps its
                    // text.
                    sbMessage = new StringBuilder(msg);
                    sbMessage.AppendLine(string.Format("Đã thêm thành công lịch book [{0}]", book.Code));

                    string columnStart = "";
                    string columnEnd = "";
                    // Each row is read from column A through column 7 + totalDays, since day 1
                    // sits in column H: 28 days end at AI, 29 at AJ, 30 at AK and 31 at AL (column
                    // 38).
                    if (totalDays == 28)
                    {
                        columnStart = "A";
                        columnEnd = "AI";
                    }
                    if (totalDays == 29)
                    {
                        columnStart = "A";
                        columnEnd = "AJ";
                    }
                    if (totalDays == 30)
                    {
                        columnStart = "A";
                        columnEnd = "AK";
                    }
                    if (totalDays == 31)
                    {
                        columnStart = "A";
                        columnEnd = "AL";
                    }

                    // The controller is bound to the saved schedule's ID, so each spot booked
                    // below belongs to this schedule.
                    UCBookCtrl bookCtrl = new UCBookCtrl(book.ID);

                    // Cut rows start at row 12 and run until column D is empty; column D holds the
                    // cut code, which is matched upper-cased against sub-block names.
                    for (int j = 12; ws.Cells[j, 4].Value2 != null; j++)
                    {
                        Microsoft.Office.Interop.Excel.Range rowRange = ws.get_Range(columnStart + j.ToString(), columnEnd + j.ToString());
                        System.Array rowValues = (System.Array)rowRange.Cells.get_Value(System.Reflection.Missing.Value);
                        cutCode = Convert.ToString(rowValues.GetValue(1, 4)).ToUpper();

                        SubBlockDTO cut = SubBlock.GetSubBlockByName(cutCode);
                        // canBook is the starting verdict for each spot; an unknown cut leaves it
                        // false, so its spots are refused unless the Yes/No prompt below is
                        // answered Yes.
                        bool canBook = cut == null ? false : true;

                        string value = Convert.ToString(rowValues.GetValue(1, 7));
                        for (int i = 1; i < totalDays + 1; i++)
                        {
                            // Day i is at array index i + 7, so day 1 is column H and day 31 is
                            // column AL; the text is upper-cased, so "ab" books the same spots as
                            // "AB".
                            value = Convert.ToString(rowValues.GetValue(1, i + 7)).ToUpper();

                            // The date is the i-th day of the imported month, taken from dtFrom's
                            // year and month.
                            DateTime dt = new DateTime(dtFrom.Year, dtFrom.Month, i);
                            decimal price = 0;
                            decimal sellPrice = 0;

                            if (!string.IsNullOrEmpty(value))
                            {
                                // foreach reads the cell text once, so reassigning value inside
                                // the loop does not change which characters are visited; "AB"
                                // makes two booking attempts on the same cut and day.
                                foreach (char c in value)
                                {
                                    SpotPos pos = SpotPos.PosA;
                                    // Each character books one spot, which takes that character
                                    // as its note.
                                    value = c.ToString();

                                    if (pos != SpotPos.None && bookCtrl.ExistSlot(cutCode, dt))
                                    {
                                        int unitPrice = 0;
                                        decimal otherPrice;
                                        // Price and sell price for this cut, day and character are
                                        // fetched first, because both IsOverBookTime and BookASpot
                                        // take them.
                                        bookCtrl.GetPriceOfSpot(cutCode, dt, c, out price, out sellPrice, 0, out unitPrice, out otherPrice);
                                        
                                        ///Kiem tra neu can dung goi khi book vuot
                                        bool ok = canBook;
                                        // Days before today are refused outright, before
                                        // IsOverBookTime is consulted.
                                        if (dt < TVAMSContext.GetToday())
                                        {
                                            ok = false;
                                            msg = string.Format("Thời gian book của spot nhỏ hơn thời gian hiện tại");
                                        }
                                        else if (bookCtrl.IsOverBookTime(cutCode, dt, price, sellPrice, ref msg))
                                        {
                                            ok = XtraMessageBox.Show(msg, "Cho phép book book tiếp?", MessageBoxButtons.YesNo, 
                                                MessageBoxIcon.Question) == DialogResult.Yes ? true : false;
                                        }
                                        if (ok)
                                        {
                                            decimal fp;
                                            // price and sellPrice are passed by ref and fp comes
                                            // back out; only a true result adds a success line and
                                            // raises result.
                                            if (bookCtrl.BookASpot(cutCode, dt, pos, value, ref price, ref sellPrice, out fp, 0, DateTimeUtil.FixedDate, 0))
                                            {
                                                sbMessage.AppendLine(string.Format("\r\nspot [CUT: {0}, ngày: {1:dd/MM/yyyy}, vị trí: {2}: --> Nhập thành công.", cutCode, dt, Spot.PositionToChar(pos)));
                                                result++;
                                            }
                                        }
                                        else
                                        {
                                            // A refused spot is logged with the current msg and
                                            // counted in errCount.
                                            sbMessage.AppendLine(string.Format("\r\nspot [CUT: {0}, ngày: {1:dd/MM/yyyy}, vị trí: {2}]: Lỗi: {3}.",
                                                    cutCode, dt, Spot.PositionToChar(pos), msg));
                                            errCount++;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when no slot exists for this cut and day; the
                                        // first line says whether the cut itself is unknown or
                                        // only not open on that date.
                                        if (!canBook)
                                        {
                                            sbMessage.AppendLine(string.Format("không tồn tại CUT: {0}", cutCode));
                                        }
                                        else
                                        {
                                            sbMessage.AppendLine(string.Format("CUT: {0} không cho phép book vào ngày {1:dd/MM/yyyy}", cutCode, dt));
                                        }
                                        sbMessage.AppendLine(string.Format("\r\nspot [CUT: {0}, ngày: {1:dd/MM/yyyy}, vị trí: {2}]: Lỗi: {3}.",
                                                    cutCode, dt, Spot.PositionToChar(pos), msg));
                                        errCount++;
                                    }
                                }
                            }
                        }
                    }

                    // The summary gives the success and error counts; msg is replaced by the whole
                    // report, which begins with the schedule-saved line.
                    sbMessage.AppendLine(string.Format("--- Tổng kết: nhập được {0} thành công, bị lỗi {1}", result, errCount));
                    msg = sbMessage.ToString();
                }
                catch (Exception ex)
                {
                    // What was saved before the error is reported with it.
                    msg = (sbMessage == null ? "" : sbMessage.ToString()) + "Lỗi: " + ex.Message;
                }
                finally
                {
                    // The workbook is closed and Excel quit on every path, the early returns too.
                    object missing = Type.Missing;
                    ((Microsoft.Office.Interop.Excel._Workbook)objApp.ActiveWorkbook).Close(missing, missing, missing);
                    objApp.Quit();
                }
            }
            return false;
        }
    }
}
