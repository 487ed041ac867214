/*
 * Employee business object: it holds an EmployeeDTO, checks it with required-field rules and a
 * unique-code test, and writes it through EmployeeDT. Each write runs inside a DBAccess
 * transaction together with its SecurityManager audit entry, so if either the write or the audit
 * fails, both roll back. Reads run the other way: EmployeeDT fills a string[][] table and UnPack
 * turns each row into a DTO. Save, Update and Validate work on the DTO given to the constructor,
 * while the lookups and DeleteByID are static.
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
    /// Nghiệp vụ nhân viên: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Employee : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// This is the same object as the inherited _dtoObj, cast to its own type. It stays null
        /// after the parameterless constructor, yet Save, Update and Validate dereference it.
        /// </summary>
        EmployeeDTO _obj;
        #endregion

        #region Constructors
        public Employee()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException for any DTO that is not an EmployeeDTO. Code and
        /// Name are the only registered rules; Validate adds the uniqueness check for Code.
        /// </summary>
        public Employee(ObjectDTO dto)
        {
            _obj = (EmployeeDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Cells are read by position 0 to 5 (ID, Code, Name, Address, Phone, Description), so each
        /// row needs at least six cells in that order. A null table gives an empty list, not null,
        /// so First and the Count checks need no null guard.
        /// </summary>
        private static IList<EmployeeDTO> UnPack(string[][] table)
        {
            IList<EmployeeDTO> lst = new List<EmployeeDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                EmployeeDTO obj = new EmployeeDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Address = DBToVarConverter.ToString(table[i][3]);
                obj.Phone = DBToVarConverter.ToString(table[i][4]);
                obj.Description = DBToVarConverter.ToString(table[i][5]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// Các giá trị theo thứ tự EmployeeColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(EmployeeDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Address, obj.Phone, obj.Description };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// A null value is accepted only with All. ID and Code lookups must pass a string, which is
        /// why GetEmployeeByCode turns null into an empty string. The bool returned by EmployeeDT
        /// is ignored; only the table is used.
        /// </summary>
        private static IList<EmployeeDTO> GetEmployeesByCol(EmployeeColumns col, string value)
        {
            if (value == null && col != EmployeeColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            EmployeeDT.GetEmployeesByCol(col, value, out table);
            return UnPack(table);
        }

        private static EmployeeDTO First(IList<EmployeeDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static EmployeeDTO GetEmployeeByID(Guid id)
        {
            return First(GetEmployeesByCol(EmployeeColumns.ID, id.ToString()));
        }

        public static EmployeeDTO GetEmployeeByCode(string code)
        {
            return First(GetEmployeesByCol(EmployeeColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetEmployeeList()
        {
            // The list is copied because IList<EmployeeDTO> cannot be assigned to
            // IList<ObjectDTO>.
            return new List<ObjectDTO>(GetEmployeesByCol(EmployeeColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            EmployeeDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Nhân viên có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì nhân viên duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static EmployeeDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // When no code can be extracted, the method returns null without querying the
            // database.
            if (code.Length == 0)
                return null;
            EmployeeDTO dto = GetEmployeeByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            EmployeeDT.SearchText(code, out table);
            IList<EmployeeDTO> lst = UnPack(table);
            // Both zero and several partial matches give null, so ambiguous text never picks an
            // arbitrary employee. For example, text that matches two names returns null.
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // The ID is assigned after Validate, so the uniqueness check still sees Guid.Empty.
            // The new ID also stays on _obj after a rollback, so a second Save reuses it.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // Because && short-circuits, the audit is written only after a successful insert. A
            // false from either call leads to the rollback below.
            if (EmployeeDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Employee", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm nhân viên không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction starts. It is used both to reject an
            // unknown ID and to give AuditDiff the old values for the audit text.
            EmployeeDTO old = GetEmployeeByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy nhân viên");
                return false;
            }
            DBAccess.BeginTrans();
            if (EmployeeDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Employee", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật nhân viên không thành công");
            return false;
        }

        /// <summary>
        /// Xóa nhân viên; từ chối (errs) khi còn người dùng hoặc hợp đồng dùng tới nhân viên.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before the transaction and outside it. errs is left unchanged
            // when the delete succeeds.
            if (EmployeeDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa nhân viên vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (EmployeeDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Employee", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa nhân viên không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với nhân viên khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            EmployeeDTO other = GetEmployeeByCode(_obj.Code);
            // A match with the same ID is the record being edited, so it passes. For example,
            // editing employee X while keeping code NV01 finds X itself and succeeds, whereas a
            // new employee given NV01 finds X, whose ID differs, and fails.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã nhân viên đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
