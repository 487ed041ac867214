/*
 * Maps customer rows between the data layer's string tables and CustomerDTO objects, and applies
 * the customer rules on top of them. Reads go through CustomerDT into a string[][] table, which
 * UnPack turns into DTOs. Writes run Pack on the instance's DTO and send the string array back to
 * CustomerDT. An instance built from a DTO keeps it in _obj. Save and Update call Validate first,
 * then open a transaction in which the row change and its SecurityManager audit entry are
 * committed or rolled back together. DeleteByID is static and needs only an ID.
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
    /// Nghiệp vụ khách hàng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Customer : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// The instance's DTO, typed as CustomerDTO; the same object is also kept in the base
        /// class's _dtoObj. Save, Update and Validate all read it, and Save writes a newly assigned
        /// ID back into it.
        /// </summary>
        CustomerDTO _obj;
        #endregion

        #region Constructors
        public Customer()
        {
        }

        /// <summary>
        /// Throws InvalidCastException when dto is not a CustomerDTO. Code and Name are registered
        /// as required rules, with their display labels, for the base validation.
        /// </summary>
        public Customer(ObjectDTO dto)
        {
            _obj = (CustomerDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Builds each DTO by fixed cell position, so every row needs at least 13 cells in the
        /// order Pack writes them. A null table yields an empty list rather than null, so First and
        /// the Count checks in Search need no null test.
        /// </summary>
        private static IList<CustomerDTO> UnPack(string[][] table)
        {
            IList<CustomerDTO> lst = new List<CustomerDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                CustomerDTO obj = new CustomerDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.PrintedName = DBToVarConverter.ToString(table[i][3]);
                obj.Address = DBToVarConverter.ToString(table[i][4]);
                obj.Kind = DBToVarConverter.ToInt16(table[i][5]);
                obj.Status = DBToVarConverter.ToInt16(table[i][6]);
                obj.Phone = DBToVarConverter.ToString(table[i][7]);
                obj.Fax = DBToVarConverter.ToString(table[i][8]);
                obj.TaxCode = DBToVarConverter.ToString(table[i][9]);
                obj.Description = DBToVarConverter.ToString(table[i][10]);
                // Cell 11 holds the customer group ID, which Pack writes through
                // DTUtil.OptionalID.
                obj.CustomerGroupID = DBToVarConverter.ToGuid(table[i][11]);
                obj.ERPCode = DBToVarConverter.ToString(table[i][12]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 13 giá trị theo thứ tự CustomerColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(CustomerDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.PrintedName, obj.Address, obj.Kind.ToString(), obj.Status.ToString(), obj.Phone, obj.Fax, obj.TaxCode, obj.Description, DTUtil.OptionalID(obj.CustomerGroupID), obj.ERPCode };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// Shared lookup for the by-column getters. Only CustomerColumns.All may pass a null value;
        /// any other column with null throws. This is why GetCustomerByCode turns a null code into
        /// an empty string before calling it.
        /// </summary>
        private static IList<CustomerDTO> GetCustomersByCol(CustomerColumns col, string value)
        {
            if (value == null && col != CustomerColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            CustomerDT.GetCustomersByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// Uses only the first row. An empty list gives null, which is the not-found result of
        /// every single-customer getter here.
        /// </summary>
        private static CustomerDTO First(IList<CustomerDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static CustomerDTO GetCustomerByID(Guid id)
        {
            return First(GetCustomersByCol(CustomerColumns.ID, id.ToString()));
        }

        public static CustomerDTO GetCustomerByCode(string code)
        {
            return First(GetCustomersByCol(CustomerColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetCustomerList()
        {
            // Copies into a new List<ObjectDTO> because an IList<CustomerDTO> cannot be assigned
            // to IList<ObjectDTO>.
            return new List<ObjectDTO>(GetCustomersByCol(CustomerColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            CustomerDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Khách hàng có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì khách hàng duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static CustomerDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // An empty extracted code returns null before any query is run.
            if (code.Length == 0)
                return null;
            CustomerDTO dto = GetCustomerByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            // The fallback text search uses the extracted code, not the full txt. One hit is
            // returned. Zero hits, or two or more, give null, so an ambiguous fragment selects
            // nothing.
            CustomerDT.SearchText(code, out table);
            IList<CustomerDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Khách hàng của hợp đồng có mã contractCode; null khi không có.
        /// </summary>
        public static CustomerDTO GetCustomerByContractCode(string contractCode)
        {
            string[][] table;
            // A null contract code is sent as an empty string. When several rows come back, only
            // the first is used.
            CustomerDT.GetCustomerByContractCode(contractCode ?? "", out table);
            return First(UnPack(table));
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs before the transaction opens. A rule failure or duplicate code returns
            // false with its messages in ValidationErrors and writes nothing.
            if (!Validate())
                return false;
            // An ID is assigned only when none was given. It is written into _obj, so the inserted
            // row, the audit entry and the caller's DTO all carry the same ID.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // The && short-circuits, so no audit entry is attempted when the insert fails. A
            // failure in either step reaches the rollback below, so a row is never left without
            // its audit entry.
            if (CustomerDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Customer", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm khách hàng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction. A missing customer fails early, and
            // the old values are passed with the new ones to AuditDiff.Of to build the audit text.
            CustomerDTO old = GetCustomerByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy khách hàng");
                return false;
            }
            DBAccess.BeginTrans();
            if (CustomerDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Customer", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            // Reached when the update or the audit call fails; the rollback undoes the row update.
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật khách hàng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa khách hàng; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The in-use check runs outside the transaction. errs is assigned only on failure, so
            // on success it keeps whatever value the caller passed in.
            if (CustomerDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa khách hàng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (CustomerDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Customer", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa khách hàng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với khách hàng khác.
        /// </summary>
        public override bool Validate()
        {
            // When a base rule fails, the code lookup is skipped and false is returned at once.
            if (!base.Validate())
                return false;
            CustomerDTO other = GetCustomerByCode(_obj.Code);
            // A match with the same ID is this customer itself, so an Update that keeps its code
            // passes. Example: Save of a new customer whose ID is Guid.Empty, with a code already
            // used by a stored customer. The stored ID differs from Guid.Empty, so the save is
            // refused before any ID is assigned.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã khách hàng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
