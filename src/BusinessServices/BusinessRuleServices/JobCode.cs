/*
 * Job-code business object. It validates a JobCodeDTO for a required Code and Name and a code that
 * no other job code uses, persists it through JobCodeDT, and audits each change with
 * SecurityManager inside the same DBAccess transaction. Lookups fetch a string[][] table from
 * JobCodeDT and convert each row with UnPack. Lookups by ID or code return the first row or null,
 * and Search(string) tries an exact code before a partial text match. Deletion is refused while
 * IsUsed reports the job code still in use.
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
    /// Nghiệp vụ mã công việc: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class JobCode : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// This is the DTO under edit and the same object as _dtoObj. It stays null unless the DTO
        /// constructor is used, and every instance method reads it.
        /// </summary>
        JobCodeDTO _obj;
        #endregion

        #region Constructors
        public JobCode()
        {
        }

        /// <summary>
        /// The cast fails for DTOs of other types. The two required rules cover Code and Name; code
        /// uniqueness is left to Validate.
        /// </summary>
        public JobCode(ObjectDTO dto)
        {
            _obj = (JobCodeDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Each row is read as ID, Code, Name, Description at indices 0 to 3, so it must have at
        /// least four cells. A null table returns an empty list, never null.
        /// </summary>
        private static IList<JobCodeDTO> UnPack(string[][] table)
        {
            IList<JobCodeDTO> lst = new List<JobCodeDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                JobCodeDTO obj = new JobCodeDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Description = DBToVarConverter.ToString(table[i][3]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 4 giá trị theo thứ tự JobCodeColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(JobCodeDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<JobCodeDTO> GetJobCodesByCol(JobCodeColumns col, string value)
        {
            // A null value throws unless col is All. That is why GetJobCodeByCode maps null to ""
            // and GetJobCodeList passes null together with All. The bool result of the data call
            // is discarded.
            if (value == null && col != JobCodeColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            JobCodeDT.GetJobCodesByCol(col, value, out table);
            return UnPack(table);
        }

        private static JobCodeDTO First(IList<JobCodeDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static JobCodeDTO GetJobCodeByID(Guid id)
        {
            return First(GetJobCodesByCol(JobCodeColumns.ID, id.ToString()));
        }

        public static JobCodeDTO GetJobCodeByCode(string code)
        {
            return First(GetJobCodesByCol(JobCodeColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetJobCodeList()
        {
            // A new List<ObjectDTO> is built from the typed list, because IList<JobCodeDTO> does
            // not convert to IList<ObjectDTO>.
            return new List<ObjectDTO>(GetJobCodesByCol(JobCodeColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            JobCodeDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Mã công việc có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì mã công việc duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static JobCodeDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // If the text yields no code, the method returns null straight away without querying.
            if (code.Length == 0)
                return null;
            JobCodeDTO dto = GetJobCodeByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            JobCodeDT.SearchText(code, out table);
            IList<JobCodeDTO> lst = UnPack(table);
            // Several partial matches count as no answer. Only exactly one row is returned.
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // The new ID is set only after Validate has passed. It remains on _obj even if the
            // transaction rolls back, so calling Save again uses it.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // The audit entry is attempted only when Insert succeeds. A false from either call
            // rolls the whole transaction back.
            if (JobCodeDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "JobCode", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm mã công việc không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The old row, read before BeginTrans, is needed to detect a missing record and to
            // build the change text through AuditDiff.Of.
            JobCodeDTO old = GetJobCodeByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy mã công việc");
                return false;
            }
            DBAccess.BeginTrans();
            if (JobCodeDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "JobCode", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật mã công việc không thành công");
            return false;
        }

        /// <summary>
        /// Xóa mã công việc; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // Usage is tested outside the transaction, and a refusal returns before BeginTrans.
            // errs keeps its incoming value on success.
            if (JobCodeDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa mã công việc vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (JobCodeDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "JobCode", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa mã công việc không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với mã công việc khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            JobCodeDTO other = GetJobCodeByCode(_obj.Code);
            // Finding the same ID means the record is being compared with itself, which is
            // allowed. A different ID under the same code is a duplicate. For example, adding code
            // CV1 while another row already has CV1 fails.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã mã công việc đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
