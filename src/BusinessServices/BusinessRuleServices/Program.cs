/*
 * Handles program records that belong to a block: it checks them, reads them, inserts, updates and
 * deletes them. The DTO constructor wraps a ProgramDTO and registers the field rules. Validate
 * runs those rules and then checks that the code is unique. Save, Update and DeleteByID each write
 * the row and an audit entry inside one database transaction, and they commit only when both steps
 * succeed. Reads go through ProgramDT, which returns string tables that UnPack turns into DTOs,
 * while Pack builds the string array for writes; both depend on the same fixed column order.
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
    /// Nghiệp vụ chương trình của block: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Program : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// The same object as the base's _dtoObj, typed as ProgramDTO. It is only set by the DTO
        /// constructor, so Save, Update and Validate need an instance built that way.
        /// </summary>
        ProgramDTO _obj;
        #endregion

        #region Constructors
        public Program()
        {
        }

        /// <summary>
        /// The rules registered here are evaluated later by base.Validate. The date comparison
        /// allows StartTime equal to EndTime.
        /// </summary>
        public Program(ObjectDTO dto)
        {
            _obj = (ProgramDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateRequired("BlockID", "Block"));
            AddRule(new ValidateCompare("StartTime", "EndTime", "Ngày bắt đầu phải nhỏ hơn hoặc bằng ngày kết thúc",
                ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Each row is read by fixed position: 0 ID, 1 Code, 2 Name, 3 StartTime, 4 EndTime, 5
        /// Description, 6 BlockID, then 7 to 13 the day flags Mo through Su. Every row must
        /// therefore hold at least 14 cells. A null table gives an empty list.
        /// </summary>
        private static IList<ProgramDTO> UnPack(string[][] table)
        {
            IList<ProgramDTO> lst = new List<ProgramDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ProgramDTO obj = new ProgramDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.StartTime = DBToVarConverter.ToDateTime(table[i][3]);
                obj.EndTime = DBToVarConverter.ToDateTime(table[i][4]);
                obj.Description = DBToVarConverter.ToString(table[i][5]);
                obj.BlockID = DBToVarConverter.ToGuid(table[i][6]);
                obj.Mo = DBToVarConverter.ToBoolean(table[i][7]);
                obj.Tu = DBToVarConverter.ToBoolean(table[i][8]);
                obj.We = DBToVarConverter.ToBoolean(table[i][9]);
                obj.Th = DBToVarConverter.ToBoolean(table[i][10]);
                obj.Fr = DBToVarConverter.ToBoolean(table[i][11]);
                obj.Sa = DBToVarConverter.ToBoolean(table[i][12]);
                obj.Su = DBToVarConverter.ToBoolean(table[i][13]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 14 giá trị theo thứ tự ProgramColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ProgramDTO obj)
        {
            // The IDs are written with plain ToString, not through DTUtil.OptionalID as in
            // Promotion and Quota. BlockID is required by a rule anyway.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.StartTime.ToString(), obj.EndTime.ToString(), obj.Description, obj.BlockID.ToString(), obj.Mo.ToString(), obj.Tu.ToString(), obj.We.ToString(), obj.Th.ToString(), obj.Fr.ToString(), obj.Sa.ToString(), obj.Su.ToString() };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// Only the All column may take a null value, and GetProgramList is the one caller that
        /// passes null. Every other lookup must supply a string, or this throws.
        /// </summary>
        private static IList<ProgramDTO> GetProgramsByCol(ProgramColumns col, string value)
        {
            if (value == null && col != ProgramColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ProgramDT.GetProgramsByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// When several rows match, only the first is returned and the rest are ignored.
        /// </summary>
        private static ProgramDTO First(IList<ProgramDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ProgramDTO GetProgramByID(Guid id)
        {
            return First(GetProgramsByCol(ProgramColumns.ID, id.ToString()));
        }

        public static ProgramDTO GetProgramByCode(string code)
        {
            // A null code becomes an empty string, which keeps the null guard in GetProgramsByCol
            // from throwing.
            return First(GetProgramsByCol(ProgramColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetProgramList()
        {
            // The rows are copied into a list of the base ObjectDTO type for callers that work
            // with any business object.
            return new List<ObjectDTO>(GetProgramsByCol(ProgramColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ProgramDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Chương trình có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì chương trình duy nhất
        /// có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ProgramDTO Search(string txt)
        {
            // GetCodeFrom takes the code part of the text. An empty result means there is nothing
            // to look up, so the method returns null without querying.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            ProgramDTO dto = GetProgramByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            // The fallback is a text search on the extracted code. With two or more hits the
            // answer is ambiguous, so the method returns null rather than picking one.
            ProgramDT.SearchText(code, out table);
            IList<ProgramDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        /// <summary>
        /// Validate runs before any transaction is opened, so invalid data never touches the
        /// database.
        /// </summary>
        public bool Save()
        {
            if (!Validate())
                return false;
            // A new ID is assigned before the insert so the row and its audit entry share it. The
            // ID stays on _obj even if the insert fails, so a retry reuses it.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // The && short-circuits, so the audit runs only after a successful insert. A false
            // from either step rolls back both.
            if (ProgramDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Program", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm chương trình không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction for two reasons: to report a missing
            // program and to give AuditDiff.Of the old values.
            ProgramDTO old = GetProgramByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy chương trình");
                return false;
            }
            DBAccess.BeginTrans();
            if (ProgramDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Program", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật chương trình không thành công");
            return false;
        }

        /// <summary>
        /// Xóa chương trình; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before the transaction, and the delete itself removes no
            // dependent rows. A program still in use is refused with the message set here.
            if (ProgramDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa chương trình vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ProgramDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Program", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa chương trình không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với chương trình khác.
        /// </summary>
        public override bool Validate()
        {
            // The uniqueness check runs only when the base rules pass. A match with the same ID is
            // allowed, so an update that keeps its own code passes. A new program still has
            // Guid.Empty here, so any existing row with that code fails it. For example, a new
            // program with code P01 fails if program A already uses P01.
            if (!base.Validate())
                return false;
            ProgramDTO other = GetProgramByCode(_obj.Code);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã chương trình đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
