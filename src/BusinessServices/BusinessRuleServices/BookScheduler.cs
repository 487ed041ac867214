/*
 * Business rules for a booking schedule: an instance wraps a BookSchedulerDTO, validates it,
 * stamps the creation and modification times and the user, and saves or updates it, while static
 * members read, search, count, value and delete schedules together with their spots. Reads from
 * BookSchedulerDT come back as string tables that UnPack turns into DTOs. These rows carry extra
 * display codes and the tape duration, which Pack never writes back. Spot counts and values come
 * from SpotDT as a single cell read through FirstCell. Every write runs in a DBAccess transaction
 * together with SecurityManager.Audit and commits only if each step returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;
using TVAMS.Context;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ lịch book: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class BookScheduler : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Same object as _dtoObj, typed. Save and Update also write CreateTime, ModifiedTime and
        /// UserID into it, so the caller's DTO sees those values.
        /// </summary>
        BookSchedulerDTO _obj;
        #endregion

        #region Constructors
        public BookScheduler()
        {
        }

        public BookScheduler(ObjectDTO dto)
        {
            // This cast throws InvalidCastException for any DTO that is not a BookSchedulerDTO,
            // and without this constructor _obj stays null.
            _obj = (BookSchedulerDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("TapeID", "Băng hình"));
            AddRule(new ValidateRequired("ChanelID", "Kênh"));
            AddRule(new ValidateRequired("ContractID", "Hợp đồng"));
            AddRule(new ValidateRequired("ContractSectionID", "Điều khoản"));
            // The end date here is ValidToDate, not ValidTo. Both values are compared as dates,
            // and equal days pass.
            AddRule(new ValidateCompare("ValidFrom", "ValidToDate", "Ngày hiệu lực từ phải nhỏ hơn hoặc bằng ngày hiệu lực đến", ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng theo thứ tự BookSchedulerColumns (rồi các mã hiển thị); bảng null cho danh sách rỗng.
        /// </summary>
        private static IList<BookSchedulerDTO> UnPack(string[][] table)
        {
            IList<BookSchedulerDTO> lst = new List<BookSchedulerDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                BookSchedulerDTO obj = new BookSchedulerDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.BookNumber = DBToVarConverter.ToDecimal(table[i][3]);
                obj.TapeID = DBToVarConverter.ToGuid(table[i][4]);
                obj.ChanelID = DBToVarConverter.ToGuid(table[i][5]);
                obj.ContractID = DBToVarConverter.ToGuid(table[i][6]);
                obj.ContractSectionID = DBToVarConverter.ToGuid(table[i][7]);
                obj.JobCodeID = DBToVarConverter.ToGuid(table[i][8]);
                obj.UserID = DBToVarConverter.ToGuid(table[i][9]);
                obj.RegisterDate = DBToVarConverter.ToDateTime(table[i][10]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][11]);
                obj.ValidToDate = DBToVarConverter.ToDateTime(table[i][12]);
                obj.Status = DBToVarConverter.ToInt16(table[i][13]);
                obj.Note = DBToVarConverter.ToString(table[i][14]);
                obj.SpotCount = DBToVarConverter.ToInt32(table[i][15]);
                obj.Adjusted = DBToVarConverter.ToBoolean(table[i][16]);
                obj.PrintedCNPS = DBToVarConverter.ToBoolean(table[i][17]);
                obj.CreateTime = DBToVarConverter.ToDateTime(table[i][18]);
                obj.ModifiedTime = DBToVarConverter.ToDateTime(table[i][19]);
                obj.UserRegister = DBToVarConverter.ToString(table[i][20]);
                obj.GPRP = DBToVarConverter.ToDecimal(table[i][21]);
                // From here on the values are only read. Pack stops at GPRP, so these codes and
                // TapeDuration at 30 serve display and are never sent back.
                obj.TapeCode = DBToVarConverter.ToString(table[i][22]);
                obj.ChanelCode = DBToVarConverter.ToString(table[i][23]);
                obj.ContractCode = DBToVarConverter.ToString(table[i][24]);
                obj.ContractSectionCode = DBToVarConverter.ToString(table[i][25]);
                obj.JobCodeCode = DBToVarConverter.ToString(table[i][26]);
                obj.ProductCode = DBToVarConverter.ToString(table[i][27]);
                obj.UserCode = DBToVarConverter.ToString(table[i][28]);
                obj.CustomerCode = DBToVarConverter.ToString(table[i][29]);
                obj.TapeDuration = DBToVarConverter.ToInt32(table[i][30]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 22 giá trị theo thứ tự BookSchedulerColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(BookSchedulerDTO obj)
        {
            // JobCodeID and UserID go through DTUtil.OptionalID, while the other IDs go out as
            // plain Guid text. Dates and bools use their default ToString text in the current
            // culture.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.BookNumber.ToString(), obj.TapeID.ToString(), obj.ChanelID.ToString(), obj.ContractID.ToString(), obj.ContractSectionID.ToString(), DTUtil.OptionalID(obj.JobCodeID), DTUtil.OptionalID(obj.UserID), obj.RegisterDate.ToString(), obj.ValidFrom.ToString(), obj.ValidToDate.ToString(), obj.Status.ToString(), obj.Note, obj.SpotCount.ToString(), obj.Adjusted.ToString(), obj.PrintedCNPS.ToString(), obj.CreateTime.ToString(), obj.ModifiedTime.ToString(), obj.UserRegister, obj.GPRP.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<BookSchedulerDTO> GetBookSchedulersByCol(BookSchedulerColumns col, string value)
        {
            // Only BookSchedulerColumns.All accepts a null value. The code lookup passes code ??
            // "" to avoid this exception.
            if (value == null && col != BookSchedulerColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            BookSchedulerDT.GetBookSchedulersByCol(col, value, out table);
            return UnPack(table);
        }

        private static BookSchedulerDTO First(IList<BookSchedulerDTO> lst)
        {
            // When several rows match, the first one is used.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static BookSchedulerDTO GetBookSchByID(Guid id)
        {
            return First(GetBookSchedulersByCol(BookSchedulerColumns.ID, id.ToString()));
        }

        public static BookSchedulerDTO GetBookSchedulerByCode(string code)
        {
            return First(GetBookSchedulersByCol(BookSchedulerColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            BookSchedulerDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Lịch book có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì lịch book duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static BookSchedulerDTO Search(string txt)
        {
            // Text that yields an empty code returns null with no database call.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            BookSchedulerDTO dto = GetBookSchedulerByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            BookSchedulerDT.SearchText(code, out table);
            IList<BookSchedulerDTO> lst = UnPack(table);
            // An exact code match is tried first. After that, several partial matches give null
            // just as none do.
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Mọi lịch book.
        /// </summary>
        public static IList<BookSchedulerDTO> GetBookSchedulerList()
        {
            // Returns the typed list directly, without copying it into an ObjectDTO list.
            return GetBookSchedulersByCol(BookSchedulerColumns.All, null);
        }

        /// <summary>
        /// Các lịch book của băng tapeID.
        /// </summary>
        public static IList<BookSchedulerDTO> GetBookSchByTapeID(Guid tapeID)
        {
            return GetBookSchedulersByCol(BookSchedulerColumns.TapeID, tapeID.ToString());
        }

        /// <summary>
        /// Mã lịch book "mã khách hàng:số lịch", ví dụ "KH01:15".
        /// </summary>
        public static string GetCode(string customerCode, string bookNum)
        {
            // This is plain concatenation with no checks: a null customerCode gives ":15" for
            // bookNum "15", and a null bookNum leaves the code ending in the colon.
            return customerCode + ":" + bookNum;
        }

        /// <summary>
        /// Số spot hợp lệ (trạng thái 0, 1, 4) của lịch book.
        /// </summary>
        public static int GetSpotNumber(Guid bookID)
        {
            string[][] table;
            SpotDT.GetSpotNumberOfBookSch(bookID.ToString(), out table);
            // The data layer returns the count as the first cell of the first row. FirstCell
            // yields null instead of throwing when the table is null or empty, and the converter
            // turns that cell into the int.
            return DBToVarConverter.ToInt32(FirstCell(table));
        }

        /// <summary>
        /// Số spot ưu tiên (vị trí khác 'A') hợp lệ của lịch book.
        /// </summary>
        public static int GetPrioritySpotNumber(Guid bookID)
        {
            string[][] table;
            SpotDT.GetPrioritySpotNumber(bookID.ToString(), out table);
            return DBToVarConverter.ToInt32(FirstCell(table));
        }

        /// <summary>
        /// Tổng giá các spot hợp lệ của lịch book; 0 khi chưa có spot.
        /// </summary>
        public static decimal GetValueOfBook(Guid bookID)
        {
            string[][] table;
            SpotDT.GetValueOfBook(bookID.ToString(), out table);
            // Same single-cell read as the counts, converted to decimal.
            return DBToVarConverter.ToDecimal(FirstCell(table));
        }

        /// <summary>
        /// Tổng giá ưu tiên các spot ưu tiên hợp lệ của lịch book; 0 khi chưa có.
        /// </summary>
        public static decimal GetPriorityValueOfBook(Guid bookID)
        {
            string[][] table;
            SpotDT.GetPriorityValueOfBook(bookID.ToString(), out table);
            return DBToVarConverter.ToDecimal(FirstCell(table));
        }

        private static string FirstCell(string[][] table)
        {
            // Each level is guarded, whether the table is null, has no rows, or has an empty first
            // row, so the index never runs out of range.
            return table != null && table.Length > 0 && table[0].Length > 0 ? table[0][0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // Validate has already run with the ID possibly empty, so a stored schedule with the
            // same code blocks the insert.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            // Both times take the same reading of TVAMSContext.GetNow, so a new record starts with
            // CreateTime equal to ModifiedTime.
            _obj.CreateTime = _obj.ModifiedTime = TVAMSContext.GetNow();
            // A user already set on the DTO wins. With no logged-in user, the ID stays Guid.Empty.
            if (_obj.UserID == Guid.Empty && TVAMSContext.User != null)
                _obj.UserID = TVAMSContext.User.ID;
            DBAccess.BeginTrans();
            // && short-circuits, so a failed insert writes no audit row, and either failure rolls
            // back.
            if (BookSchedulerDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "BookScheduler", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm lịch book không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction, to confirm the schedule exists and to
            // supply CreateTime, UserID and the old values that AuditDiff compares.
            BookSchedulerDTO old = GetBookSchByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy lịch book");
                return false;
            }
            // Ngày tạo và người thực hiện được giữ nếu màn hình không gửi lên.
            _obj.CreateTime = old.CreateTime;
            // Any UserID sent by the screen replaces the stored one, and only an empty one falls
            // back to it.
            if (_obj.UserID == Guid.Empty)
                _obj.UserID = old.UserID;
            // This is set after old was read, so AuditDiff lists ModifiedTime among the changes
            // whenever the new time differs from the stored one.
            _obj.ModifiedTime = TVAMSContext.GetNow();
            DBAccess.BeginTrans();
            // AuditDiff walks every property of the DTO type, so it also compares the display-only
            // properties.
            if (BookSchedulerDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "BookScheduler", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật lịch book không thành công");
            return false;
        }

        /// <summary>
        /// Xóa lịch book cùng mọi spot của nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            DBAccess.BeginTrans();
            // Spots are deleted first, in the same transaction. If the schedule delete or the
            // audit then fails, the rollback undoes the spot deletion as well.
            if (SpotDT.DeleteByBookID(id.ToString()) && BookSchedulerDT.DeleteByID(id.ToString())
                && SecurityManager.Audit(ObjectCommand.Delete, "BookScheduler", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa lịch book không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với lịch book khác.
        /// </summary>
        public override bool Validate()
        {
            // Rule failures stop here, before the database lookup for the code.
            if (!base.Validate())
                return false;
            BookSchedulerDTO other = GetBookSchedulerByCode(_obj.Code);
            // The schedule's own ID is not a clash, so an update that keeps its code passes, while
            // another schedule with the same code is rejected.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã lịch book đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
