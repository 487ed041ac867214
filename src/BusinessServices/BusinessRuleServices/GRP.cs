/*
 * Maps GRP records between typed DTOs and the string rows that GRPDT reads and writes, and wraps
 * create and delete in validation where it applies, a database transaction and an audit entry.
 * Every read goes through GetGRPsByCol, which unpacks rows in a fixed eleven-column order that
 * PackToStringArray mirrors for writes. An instance built from a DTO carries validation rules and
 * can Save or Update it. An instance also runs an Excel import that walks a sheet month by month
 * and tape by tape, and UpdateLastGRP either updates the matching record for a section, tape and
 * month or creates one, counting each in UpdatedGRP or NewGRP.
 */
namespace TVAMS.BusinessServices.BusinessRuleServices {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TVAMS.DataTranslationServices.DT;
    using TVAMS.DataTranslationServices.DataTranslationObjects;
    using Microsoft.Office.Interop.Excel;
    using TVAMS.UTIL;
    using System.IO;
    using Excel = Microsoft.Office.Interop.Excel;
    using global::BusinessObjects;
    using global::BusinessObjects.BusinessRules;
    using global::DataTranslationServices;
    using TVAMS.PresentationServices.Forms;
    using TVAMS.Security;

    public class GRP : BusinessObject {
        GRPDTO _obj;
        IList<GRPDTO> _items;
        /// <summary>
        /// Set by ImportFromExcel and read by GetValueOfCell and TryToGetValueOfCell, so those
        /// helpers need an import in progress.
        /// </summary>
        Worksheet _workSheet;
        public GRP() { }

        /// <summary>
        /// Only this constructor registers the rules that Validate checks in Save and Update; the
        /// parameterless one adds none and leaves _obj null.
        /// </summary>
        public GRP(ObjectDTO dto) {
            _obj = (GRPDTO)dto;
            _dtoObj = dto;

            AddRule(new ValidateRequired("TapeID", "Băng hình"));
            AddRule(new ValidateRequired("ContractSectionID", "Điều khoản"));
            // RequestGRP, CPRP and PurchaseGRP are checked as decimals with the GreaterThan
            // operator against a lower bound of 0.
            AddRule(new ValidateRange("RequestGRP", "GRP yêu cầu", 0, int.MaxValue, ValidationOperator.GreaterThan, ValidationDataType.Decimal));
            AddRule(new ValidateRange("CPRP", "Đơn giá GRP", 0, int.MaxValue, ValidationOperator.GreaterThan, ValidationDataType.Decimal));
            AddRule(new ValidateRange("PurchaseGRP", "GRP thanh toán", 0, int.MaxValue, ValidationOperator.GreaterThan, ValidationDataType.Decimal));
        }

        /// <summary>
        /// Positions 0 to 10 must stay in step with PackToStringArray and with the rows GRPDT
        /// returns; a null table gives an empty list, and a row with fewer than eleven cells throws
        /// out of the loop.
        /// </summary>
        private static IList<GRPDTO> UnPackFromStringArray(string[][] table) {
            IList<GRPDTO> objs = new List<GRPDTO>();
            GRPDTO obj = null;

            if (table == null) {
                return objs;
            }

            try {
                for (int i = 0; i < table.Length; i++) {
                    obj = new GRPDTO();
                    obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                    obj.TapeID = DBToVarConverter.ToGuid(table[i][1]);
                    obj.ContractSectionID = DBToVarConverter.ToGuid(table[i][2]);
                    obj.RequestGRP = DBToVarConverter.ToDecimal(table[i][3]);
                    obj.GPRP = DBToVarConverter.ToDecimal(table[i][4]);
                    obj.MaxGRP = DBToVarConverter.ToDecimal(table[i][5]);
                    obj.MaxGRPPercent = DBToVarConverter.ToDecimal(table[i][6]);
                    obj.CPRP = DBToVarConverter.ToDecimal(table[i][7]);
                    obj.Note = DBToVarConverter.ToString(table[i][8]);
                    obj.BookMonth = DBToVarConverter.ToDateTime(table[i][9]);
                    obj.PurchaseGRP = DBToVarConverter.ToDecimal(table[i][10]);
                    objs.Add(obj);
                }
            } catch (Exception ex) {

                throw ex;
            }

            return objs;
        }

        /// <summary>
        /// Writes the same eleven positions that UnPackFromStringArray reads, each through
        /// ToString, so decimals and dates follow the current culture's formatting.
        /// </summary>
        private static string[] PackToStringArray(GRPDTO gRP) {
            string[] table = new string[11];
            table[0] = gRP.ID.ToString();
            table[1] = gRP.TapeID.ToString();
            table[2] = gRP.ContractSectionID.ToString();
            table[3] = gRP.RequestGRP.ToString();
            table[4] = gRP.GPRP.ToString();
            table[5] = gRP.MaxGRP.ToString();
            table[6] = gRP.MaxGRPPercent.ToString();
            table[7] = gRP.CPRP.ToString();
            table[8] = gRP.Note.ToString();
            table[9] = gRP.BookMonth.ToString();
            table[10] = gRP.PurchaseGRP.ToString();
            return table;
        }

        /// <summary>
        /// Returns the first row the lookup yields, or null when nothing matches.
        /// </summary>
        private static GRPDTO GetAGRPByCol(GRPColumns col, string value) {
            IList<GRPDTO> eles = GetGRPsByCol(col, value);
            if (eles != null && eles.Count > 0) {
                return eles[0];
            }
            return null;
        }

        /// <summary>
        /// A null value is accepted only with GRPColumns.All, which lists every row; any other
        /// column with a null value throws before the data layer is called.
        /// </summary>
        private static IList<GRPDTO> GetGRPsByCol(GRPColumns col, string value) {
            if (value == null && col != GRPColumns.All) {
                throw new Exception("The number of columns and their values is not equal");
            }

            string[][] data = null;
            GRPDT.GetGRPsByCol(col, value, out data);
            return UnPackFromStringArray(data);
        }

        public static bool Insert(GRPDTO obj) {
            string[] data = PackToStringArray(obj);
            return GRPDT.Insert(data);
        }

        public static bool UpdateByID(Guid iD, GRPDTO obj) {
            string[] data = PackToStringArray(obj);
            return GRPDT.UpdateByID(iD.ToString(), data);
        }

        /// <summary>
        /// The delete and its audit entry share one transaction, which commits only when both
        /// succeed; a failed audit rolls the delete back too.
        /// </summary>
        public static bool DeleteByID(Guid id) {
            global::DataAccessServices.DBAccess.BeginTrans();
            if (GRPDT.DeleteByID(id.ToString())) {
                //Audit
                if (SecurityManager.Audit(ObjectCommand.Delete, "GRP", id, "")) {
                    global::DataAccessServices.DBAccess.CommitTrans();
                    return true;
                } else {
                    global::DataAccessServices.DBAccess.RollbackTrans();
                    return false;
                }
            }
            global::DataAccessServices.DBAccess.RollbackTrans();
            return false;
        }

        public static GRPDTO GetGRPByID(Guid id) {
            return GetAGRPByCol(GRPColumns.ID, id.ToString());
        }

        public static IList<ObjectDTO> GetGRPList() {
            IList<GRPDTO> at = GetGRPsByCol(GRPColumns.All, null);
            IList<ObjectDTO> obs = new List<ObjectDTO>();
            for (int i = 0; i < at.Count; i++) {
                obs.Add(at[i]);
            }
            return obs;
        }

        /// <summary>
        /// Insert and its create audit run in one transaction, as in DeleteByID; a validation
        /// failure returns false before any transaction starts.
        /// </summary>
        public bool Save() {
            if (Validate()) {
                string[] data = PackToStringArray(_obj);
                global::DataAccessServices.DBAccess.BeginTrans();
                if (GRPDT.Insert(data)) {
                    //Audit
                    if (SecurityManager.Audit(ObjectCommand.Create, "GRP", _obj.ID, "")) {
                        global::DataAccessServices.DBAccess.CommitTrans();
                        return true;
                    } else {
                        global::DataAccessServices.DBAccess.RollbackTrans();
                        return false;
                    }
                }
                global::DataAccessServices.DBAccess.RollbackTrans();
                return false;
            }
            return false;
        }

        public bool Update() {
            if (Validate()) {
                // The stored row is read before writing so the audit can record old and new
                // values; a row that no longer exists fails the update.
                GRPDTO objOld = GetAGRPByCol(GRPColumns.ID, _obj.ID.ToString());
                if (objOld == null) {
                    return false;
                }
                string changes = DiffGRPs(_obj, objOld);
                // The audit is written before the row and outside any transaction, and its result
                // is not checked, so the return value reflects only UpdateByID.
                SecurityManager.Audit(ObjectCommand.Update, "GRP", objOld.ID, changes);
                
                string[] data = PackToStringArray(_obj);
                return GRPDT.UpdateByID(_obj.ID.ToString(), data);
            }
            return false;
        }

        /// <summary>
        /// Adds one line per changed field, each prefixed by CRLF, in the form "Name: old -&gt;
        /// new"; RequestGRP changing from 100 to 120 adds "\r\nRequestGRP: 100 -&gt; 120".
        /// BookMonth is not compared, and identical records give an empty string.
        /// </summary>
        private static string DiffGRPs(GRPDTO newGRP, GRPDTO oldGRP) {
            string result = ""; 
            if (newGRP.ID != oldGRP.ID) {
                result += "\r\n" + string.Format("ID: {0} -> {1}", oldGRP.ID, newGRP.ID);
            }
            if (newGRP.TapeID != oldGRP.TapeID) {
                result += "\r\n" + string.Format("TapeID: {0} -> {1}", oldGRP.TapeID, newGRP.TapeID);
            }
            if (newGRP.ContractSectionID != oldGRP.ContractSectionID) {
                result += "\r\n" + string.Format("ContractSectionID: {0} -> {1}", oldGRP.ContractSectionID, newGRP.ContractSectionID);
            }
            if (newGRP.RequestGRP != oldGRP.RequestGRP) {
                result += "\r\n" + string.Format("RequestGRP: {0} -> {1}", oldGRP.RequestGRP, newGRP.RequestGRP);
            }
            if (newGRP.GPRP != oldGRP.GPRP) {
                result += "\r\n" + string.Format("GPRP: {0} -> {1}", oldGRP.GPRP, newGRP.GPRP);
            }
            if (newGRP.MaxGRP != oldGRP.MaxGRP) {
                result += "\r\n" + string.Format("MaxGRP: {0} -> {1}", oldGRP.MaxGRP, newGRP.MaxGRP);
            }
            if (newGRP.MaxGRPPercent != oldGRP.MaxGRPPercent) {
                result += "\r\n" + string.Format("MaxGRPPercent: {0} -> {1}", oldGRP.MaxGRPPercent, newGRP.MaxGRPPercent);
            }
            if (newGRP.CPRP != oldGRP.CPRP) {
                result += "\r\n" + string.Format("CPRP: {0} -> {1}", oldGRP.CPRP, newGRP.CPRP);
            }
            if (newGRP.Note != oldGRP.Note) {
                result += "\r\n" + string.Format("Note: {0} -> {1}", oldGRP.Note, newGRP.Note);
            }
            if (newGRP.PurchaseGRP != oldGRP.PurchaseGRP) {
                result += "\r\n" + string.Format("PurchaseGRP: {0} -> {1}", oldGRP.PurchaseGRP, newGRP.PurchaseGRP);
            }

            return result;
        }

        /// <summary>
        /// Filters go straight to GRPDT.Search, and the rows come back through the same column
        /// order as every other read.
        /// </summary>
        public static IList<ObjectDTO> Search(IList<SearchFilter> filters) {
            string[][] codes = null;
            GRPDT.Search(filters, out codes);
            IList<GRPDTO> eles = UnPackFromStringArray(codes);
            IList<ObjectDTO> list = new List<ObjectDTO>();
            for (int i = 0; i < eles.Count; i++) {
                list.Add(eles[i]);
            }
            return list;
        }

        /// <summary>
        /// Lists all records of one contract section; UpdateLastGRP runs the same lookup before
        /// matching on tape and month.
        /// </summary>
        internal static IList<GRPDTO> GetGRPByCSID(Guid ID) {
            return GetGRPsByCol(GRPColumns.ContractSectionID, ID.ToString());
        }

        /// <summary>
        /// Updates the record for a section code, tape code and booking month, or inserts one when
        /// none matches; every return sets msg to an outcome or error text. Checks fail in this
        /// order: empty section code, unknown section, empty tape code, unknown tape.
        /// </summary>
        private bool UpdateLastGRP(string sectionCode, DateTime month, string tapeCode, decimal requestGRP, decimal gprp, decimal cprp, ref string msg) {
            if (string.IsNullOrEmpty(sectionCode)) {
                msg = "Điều khoản không được để rỗng";
                return false;
            }

            ContractSectionDTO sectionDTO = ContractSection.GetContractSectionByCode(sectionCode);
            if (sectionDTO == null) {
                msg = string.Format("Không tìm thấy điều khoản: {0}", sectionCode);
                return false;
            }
            if (string.IsNullOrEmpty(tapeCode)) {
                msg = "Băng hình không được để rỗng";
                return false;
            }
            TapeDTO tapeDTO = Tape.GetTapeByCode(tapeCode);

            if (tapeDTO == null) {
                msg = string.Format("Không tìm thấy băng hình: {0}", tapeCode);
                return false;
            }
            IList<GRPDTO> grpList = GRP.GetGRPsByCol(GRPColumns.ContractSectionID, sectionDTO.ID.ToString());
            foreach (GRPDTO item in grpList) {
                // BookMonth must equal month exactly as a DateTime, and only the first matching
                // record is updated.
                if (item.TapeID == tapeDTO.ID && item.BookMonth == month) {
                    msg = string.Format("Cập nhật băng hình {0}: GPRP {1} -> {2}; Request GRP {3} -> {4}; MaxGRP {5} -> {6}; CPRP {7} -> {8}",
                        tapeCode, item.GPRP, gprp, item.RequestGRP, requestGRP, item.MaxGRP, requestGRP * (100 + sectionDTO.MaxPercent) / 100, item.CPRP, cprp);

                    item.GPRP = gprp;
                    item.RequestGRP = requestGRP;
                    // MaxGRP adds the section's MaxPercent on top of the requested GRP: a request
                    // of 200 with MaxPercent 10 gives 200 * 110 / 100 = 220.
                    item.MaxGRP = requestGRP * (100 + sectionDTO.MaxPercent) / 100;
                    item.CPRP = cprp;
                    
                    // A failed update replaces the message above, since nothing was stored.
                    if (GRP.UpdateByID(item.ID, item)) {
                        _updatedGRP++;
                        return true;
                    }
                    msg = string.Format("Lỗi khi cập nhật GRP của băng hình {0}", tapeCode);
                    return false;
                }
            }
            // No record matched, so a new one is built for this section, tape and month and stored
            // through Save, which validates, inserts and audits in one transaction.
            GRPDTO newGRP = new GRPDTO();
            newGRP.ContractSectionID = sectionDTO.ID;
            newGRP.TapeID = tapeDTO.ID;
            newGRP.BookMonth = month;
            newGRP.CPRP = (decimal)sectionDTO.CPRP;
            newGRP.GPRP = gprp;
            newGRP.RequestGRP = requestGRP;
            newGRP.Note = "";
            newGRP.MaxGRP = requestGRP * (100 + sectionDTO.MaxPercent) / 100;
            newGRP.CPRP = cprp;
            GRP bNewGRP = new GRP(newGRP);
            if (bNewGRP.Save()) {
                msg = string.Format("Thêm mới băng {0}; GPRP {1}; Request GRP {2}; MaxGRP {3}; CPRP {4}",
                         tapeCode, newGRP.GPRP, newGRP.RequestGRP, newGRP.MaxGRP, newGRP.CPRP);

                _newGRP++;

                return true;
            }
            // Reached only when Save fails; a failed insert or audit leaves no validation error.
            msg = string.Format("Lỗi khi thêm GRP: {0}", bNewGRP.ValidationErrors.FirstOrDefault() ?? "không lưu được");
            return false;
        }

        private string GetNextCell(string curCell, int dist) {
            string cell = "";

            return cell;
        }

        /// <summary>
        /// Reads one cell by a name such as "G6"; a value that is not a string fails the cast and,
        /// like any other error, yields an empty string.
        /// </summary>
        private string GetValueOfCell(string cellName) {
            try {
                return (string)_workSheet.get_Range(cellName, cellName).Cells.get_Value();
            } catch (Exception) {
                return "";
            }
        }

        /// <summary>
        /// Parses the cell's text as a decimal; an empty cell, text that is not a number or any
        /// other error yields 0, so blanks add nothing to the import sums.
        /// </summary>
        private decimal TryToGetValueOfCell(string cellName) {
            try {
                return decimal.Parse(_workSheet.get_Range(cellName, cellName).Cells.get_Value().ToString());
            } catch (Exception) {
                return 0;
            }
        }

        /// <summary>
        /// Raised by UpdateLastGRP and never reset here, so they add up across imports run on the
        /// same instance.
        /// </summary>
        int _updatedGRP = 0;
        int _newGRP = 0;

        public int UpdatedGRP {
            get {
                return _updatedGRP;
            }
        }

        public int NewGRP {
            get {
                return _newGRP;
            }
        }
        /// <summary>
        /// Reads the active sheet, where row 3 from column L holds month names and each month spans
        /// one column per day; only the month equal to month.Month is processed. Returns false on
        /// an empty path, a file that won't open or any error while reading, and appends one
        /// message per tape with figures to msg.
        /// </summary>
        public bool ImportFromExcel(string filePath, DateTime month, ref string msg) {
            if (string.IsNullOrEmpty(filePath)) {
                return false;
            }

            _items = new List<GRPDTO>();
            Excel.ApplicationClass xl = new Microsoft.Office.Interop.Excel.ApplicationClass();

            Excel.Workbook excelWorkbook;
            try {
                // Opened read-only; if opening fails, Excel is quit before the error is shown.
                excelWorkbook = xl.Workbooks.Open(filePath, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            } catch (Exception ex) {
                xl.Quit();
                DevExpress.XtraEditors.XtraMessageBox.Show("Không mở được file");
                return false;
            }
            Excel.Worksheet sheet = (Excel.Worksheet)((Excel._Workbook)excelWorkbook).ActiveSheet;

            // Must be set before any cell helper is called, since they all read from _workSheet.
            _workSheet = sheet;
            try {
                String currentColumn = "L";

                _items.Clear();
                Excel.Range excelCell;
                string monthName = "";
                // Each tape takes three rows from row 6: tape code in G, section code in E and a
                // price in J on the first, daily GRP on the second, daily GRP price on the third.
                int row = 6;
                int monthRow = 3;
                String nextTapeCode = "";

                // The outer loop steps across the month headers in row 3 and ends after the first
                // empty header.
                do {
                    excelCell = ((Excel._Worksheet)_workSheet).get_Range(currentColumn + monthRow, currentColumn + monthRow);
                    monthName = (string)(excelCell).Cells.get_Value();

                    // Days are counted for the year being imported, the same year the booking
                    // month below uses, so February has 29 columns in a leap year.
                    int daysInMonth = DateTimeUtil.GetDaysInMonth(month.Year, monthName);

                    row = 6;
                    if (DateTimeUtil.StrMonthToInt(monthName) == month.Month) {
                        do {
                            // The tape code three rows down decides whether another block follows;
                            // the loop stops after this block when it is empty or reads TOTAL,
                            // ignoring case and surrounding spaces.
                            nextTapeCode = GetValueOfCell("G" + (row + 3));
                            decimal grp = 0;
                            decimal grpprice = 0;
                            decimal price = 0;
                            string tapeCode = GetValueOfCell("G" + row);
                            string sectionCode = GetValueOfCell("E" + row);

                            string tmpColumn = currentColumn;
                            price = TryToGetValueOfCell("J" + row);

                            // Sums this month's day columns, starting from the month's first
                            // column, for the tape's GRP row and GRP price row.
                            for (int j = 0; j < daysInMonth; j++) {
                                grp += TryToGetValueOfCell(tmpColumn + (row + 1));
                                grpprice += TryToGetValueOfCell(tmpColumn + (row + 2));
                                tmpColumn = DateTimeUtil.MoveNextColumn(tmpColumn, 1);
                            }

                            // A tape with no GRP and no GRP price this month is skipped; otherwise
                            // the GRP sum becomes requestGRP, the price sum becomes gprp and the J
                            // cell becomes cprp.
                            if (grp > 0 || grpprice > 0) {
                                DateTime curDate = DateTimeUtil.GetMonthOfThisYear(monthName, month.Year);

                                string msg1 = "";
                                UpdateLastGRP(sectionCode, curDate, tapeCode, grp, grpprice, price, ref msg1);
                                // Each tape's outcome or error goes after a separator, and a
                                // failed tape does not stop the import.
                                if (!string.IsNullOrEmpty(msg1)) {
                                    msg += "\r\n------------------\r\n: " + msg1;
                                }
                            }

                            row = row + 3;

                        } while (!string.IsNullOrEmpty(nextTapeCode) && nextTapeCode.ToUpper().Trim() != "TOTAL");
                    }
                    // Skips past this month's day columns to the next month header.
                    currentColumn = DateTimeUtil.MoveNextColumn(currentColumn, daysInMonth);
                } while (!string.IsNullOrEmpty(monthName));

            } catch (Exception ex) {
                // Excel is quit and false returned; records already written and messages already
                // added to msg stay as they are.
                xl.Quit();
                Console.WriteLine(ex.Message);
                return false;
            }

            xl.Quit();
            return true;
        }

        /// <summary>
        /// get actual CPP for 1 tape in 1 day
        /// </summary>
        internal static decimal CalculateActualCPP(string tapeCode, DateTime dateTime) {
            string[][] result = null;
            // The date goes to the data layer as text in the current culture's format; the result
            // is the first cell of the first row, or 0 when no row comes back.
            GRPDT.CalculateActualCPP(tapeCode, dateTime.ToString(), out result);
            if(result == null || result.Length < 1) {
                return 0;
            }
            //get value
            return Convert.ToDecimal(result[0][0]);
        }
    }
}
