/*
 * Manages TV channels: it checks a ChanelDTO, inserts, updates or deletes it along with an audit
 * record, and looks channels up by ID, code, filters or free text. Every read converts a raw
 * string table from ChanelDT into DTOs through UnPack. Writes go through Pack, so both must keep
 * the ChanelColumns order. Save and Update call Validate first; DeleteByID calls ChanelDT.IsUsed
 * first. Each write then opens a DBAccess transaction and commits only if the data call and
 * SecurityManager.Audit both return true. Otherwise it rolls back and reports a message. IsLocked
 * reads the day's schedule through DailySchedule and compares its status.
 */
using System;
using System.Collections.Generic;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ kênh: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu và trạng thái chốt lịch
    /// theo ngày.
    /// </summary>
    public class Chanel : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Typed view of the DTO given to the constructor. Save, Update and Validate dereference
        /// it, so those methods need an instance built with the DTO constructor.
        /// </summary>
        ChanelDTO _obj;
        #endregion

        #region Constructors
        public Chanel()
        {
        }

        public Chanel(ObjectDTO dto)
        {
            _obj = (ChanelDTO)dto;
            // The inherited _dtoObj gets the same instance, so the typed field and the base field
            // refer to one object.
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Turns each row into a ChanelDTO, reading ID, code and name from cells 0, 1 and 2. A null
        /// table gives an empty list, never null, and every row must have at least three cells.
        /// </summary>
        private static IList<ChanelDTO> UnPack(string[][] table)
        {
            IList<ChanelDTO> lst = new List<ChanelDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ChanelDTO obj = new ChanelDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 3 giá trị theo thứ tự ChanelColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ChanelDTO obj)
        {
            // The order must match UnPack, so that a row written here reads back into the same
            // fields.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// Shared reader for every column lookup. Only ChanelColumns.All may take a null value; any
        /// other column with null throws before the data layer is reached. The raw table is
        /// converted by UnPack.
        /// </summary>
        private static IList<ChanelDTO> GetChanelsByCol(ChanelColumns col, string value)
        {
            if (value == null && col != ChanelColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ChanelDT.GetChanelsByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// Returns the first row, or null when the lookup found none; any further rows with the
        /// same key are ignored.
        /// </summary>
        private static ChanelDTO First(IList<ChanelDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ChanelDTO GetChanelByID(Guid id)
        {
            return First(GetChanelsByCol(ChanelColumns.ID, id.ToString()));
        }

        public static ChanelDTO GetChanelByCode(string code)
        {
            // A null code becomes an empty string, so a code lookup never hits the null check in
            // GetChanelsByCol.
            return First(GetChanelsByCol(ChanelColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetChanelList()
        {
            // All is the only column allowed a null value. The list is copied into the base DTO
            // type for callers that work with ObjectDTO.
            return new List<ObjectDTO>(GetChanelsByCol(ChanelColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ChanelDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Kênh có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì kênh duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ChanelDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // An empty extracted code returns null before any database call.
            if (code.Length == 0)
                return null;
            // An exact code match wins over the text search, so a code that also appears inside
            // other names still resolves to its own channel.
            ChanelDTO dto = GetChanelByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            ChanelDT.SearchText(code, out table);
            IList<ChanelDTO> lst = UnPack(table);
            // Zero matches and several matches both give null. For example, two channels whose
            // names contain the text give null rather than an arbitrary pick.
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// true khi lịch phát sóng ngày date của kênh đã chốt; khi đó không được đặt, sửa, xóa spot ngày đó.
        /// </summary>
        public static bool IsLocked(ChanelDTO chanel, DateTime date)
        {
            // chanel must not be null because its Code is read. The schedule is found by channel
            // code and date, not by channel ID.
            DailyScheduleDTO daily = DailySchedule.GetDailyScheduleByChanelAndDate(chanel.Code, date);
            // A day with no schedule counts as unlocked.
            return daily != null && daily.Status == DailySchedule.LOCKED;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs before a new ID is assigned, so the duplicate-code check compares
            // against whatever ID the caller set.
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // The && short-circuits, so Audit runs only after a successful insert. A false from
            // either call rolls the insert back as well.
            if (ChanelDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Chanel", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // The failure goes into ValidationErrors, the same list Validate fills, so callers
            // read one list whichever step failed.
            ValidationErrors.Add("Thêm kênh không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction. It confirms the channel exists and
            // gives AuditDiff the old values to compare with _obj.
            ChanelDTO old = GetChanelByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy kênh");
                return false;
            }
            DBAccess.BeginTrans();
            if (ChanelDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Chanel", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật kênh không thành công");
            return false;
        }

        /// <summary>
        /// Xóa kênh; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before the transaction opens. A channel in use returns false
            // with errs set and nothing written.
            if (ChanelDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa kênh vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ChanelDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Chanel", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // errs is assigned only on failure; on success the caller's value is left as it was.
            errs = "Xóa kênh không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với kênh khác.
        /// </summary>
        public override bool Validate()
        {
            // If a base rule fails, the method stops here, so the lookup below runs only for DTOs
            // that passed the required-field rules.
            if (!base.Validate())
                return false;
            ChanelDTO other = GetChanelByCode(_obj.Code);
            // Example: channel A holds code "K1". Saving channel B with "K1" finds A, sees A.ID
            // differ from B.ID and fails. Updating A while keeping "K1" finds A itself and passes.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã kênh đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
