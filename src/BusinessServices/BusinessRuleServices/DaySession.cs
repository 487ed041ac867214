/*
 * Maps broadcast session rows, each with a code, a name, start and end times, a discount and a
 * description. It converts them between DaySessionDT's string tables and DaySessionDTO objects,
 * and applies the session rules. Every read goes through DaySessionDT and UnPack. Writes Pack the
 * instance's DTO. Save and Update validate first, then change the row and write the audit entry in
 * one transaction that is committed only when both succeed. DeleteByID refuses sessions still in
 * use. GetDaySessionListOrdByTime returns the typed DTO list directly, in the order of its query.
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
    /// Nghiệp vụ buổi phát sóng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class DaySession : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// The session this instance saves or updates, shared with the base class as _dtoObj. Save
        /// assigns its ID when the ID is empty.
        /// </summary>
        DaySessionDTO _obj;
        #endregion

        #region Constructors
        public DaySession()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other DTO type. Code and Name are added as
        /// required rules for the base validation.
        /// </summary>
        public DaySession(ObjectDTO dto)
        {
            _obj = (DaySessionDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Every row must have at least seven cells, in the order Pack writes them. Cells 3 and 4
        /// are read as DateTime and cell 5 as decimal. A null table returns an empty list, never
        /// null.
        /// </summary>
        private static IList<DaySessionDTO> UnPack(string[][] table)
        {
            IList<DaySessionDTO> lst = new List<DaySessionDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                DaySessionDTO obj = new DaySessionDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.StartTime = DBToVarConverter.ToDateTime(table[i][3]);
                obj.EndTime = DBToVarConverter.ToDateTime(table[i][4]);
                obj.Discount = DBToVarConverter.ToDecimal(table[i][5]);
                obj.Description = DBToVarConverter.ToString(table[i][6]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 7 giá trị theo thứ tự DaySessionColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(DaySessionDTO obj)
        {
            // StartTime, EndTime and Discount are written with their default ToString(), and
            // UnPack reads them back through DBToVarConverter.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.StartTime.ToString(), obj.EndTime.ToString(), obj.Discount.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<DaySessionDTO> GetDaySessionsByCol(DaySessionColumns col, string value)
        {
            // Only DaySessionColumns.All may carry a null value. GetDaySessionByCode replaces a
            // null code with an empty string so that it does not reach this throw.
            if (value == null && col != DaySessionColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            DaySessionDT.GetDaySessionsByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// Gives null for an empty list; only the first row is used.
        /// </summary>
        private static DaySessionDTO First(IList<DaySessionDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static DaySessionDTO GetDaySessionByID(Guid id)
        {
            return First(GetDaySessionsByCol(DaySessionColumns.ID, id.ToString()));
        }

        public static DaySessionDTO GetDaySessionByCode(string code)
        {
            return First(GetDaySessionsByCol(DaySessionColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetDaySessionList()
        {
            // A new List<ObjectDTO> is built because IList<DaySessionDTO> cannot be assigned to
            // IList<ObjectDTO>.
            return new List<ObjectDTO>(GetDaySessionsByCol(DaySessionColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            DaySessionDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Buổi có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì buổi duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static DaySessionDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // No code means no query, and the result is null.
            if (code.Length == 0)
                return null;
            DaySessionDTO dto = GetDaySessionByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            // The text search is given the extracted code. A single match is returned; none, or
            // several, give null, so an ambiguous fragment selects nothing.
            DaySessionDT.SearchText(code, out table);
            IList<DaySessionDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Mọi buổi, theo giờ bắt đầu.
        /// </summary>
        public static IList<DaySessionDTO> GetDaySessionListOrdByTime()
        {
            string[][] table;
            DaySessionDT.GetDaySessionListOrdByTime(out table);
            // Unlike GetDaySessionList, this returns the typed list without copying. The order is
            // whatever DaySessionDT's query returns.
            return UnPack(table);
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validation happens before the transaction, so a rejected session leaves the database
            // untouched and its messages stay in ValidationErrors.
            if (!Validate())
                return false;
            // A preset ID is kept. Only Guid.Empty is replaced, and the new ID goes into _obj, so
            // the row, the audit entry and the caller share it.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // Short-circuit evaluation skips the audit when the insert fails. A failed insert or a
            // failed audit both end in the rollback below.
            if (DaySessionDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "DaySession", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm buổi không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored session is loaded outside the transaction. A missing row stops the
            // update, and the old values go to AuditDiff.Of to build the audit text.
            DaySessionDTO old = GetDaySessionByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy buổi");
                return false;
            }
            DBAccess.BeginTrans();
            if (DaySessionDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "DaySession", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            // Rolling back undoes the row update when the audit call fails, and does nothing more
            // when the update itself failed.
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật buổi không thành công");
            return false;
        }

        /// <summary>
        /// Xóa buổi; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // Refuses deletion with a message in errs while the session is still in use. On
            // success, errs is not assigned.
            if (DaySessionDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa buổi vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (DaySessionDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "DaySession", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa buổi không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với buổi khác.
        /// </summary>
        public override bool Validate()
        {
            // A failed base rule ends validation here, before the code lookup.
            if (!base.Validate())
                return false;
            DaySessionDTO other = GetDaySessionByCode(_obj.Code);
            // The same code is accepted only when it belongs to this session's own ID. A new
            // session still has ID Guid.Empty, so any stored session with its code makes it fail.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã buổi đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
