/*
 * Maps customer group rows between CustomerGroupDT's string tables and CustomerGroupDTO objects,
 * and enforces the group rules. Lookups query by column, by filter list or by text, and UnPack
 * turns the result table into DTOs. Save and Update validate the instance's DTO, Pack it and write
 * it inside a transaction, together with a SecurityManager audit entry. Both are committed only
 * when both succeed. DeleteByID first refuses groups that are still in use.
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
    /// Nghiệp vụ nhóm khách hàng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class CustomerGroup : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// The group being saved or updated, also held as _dtoObj in the base class. Save fills in
        /// its ID when the ID is empty.
        /// </summary>
        CustomerGroupDTO _obj;
        #endregion

        #region Constructors
        public CustomerGroup()
        {
        }

        /// <summary>
        /// A DTO of any other type throws InvalidCastException here. Code and Name become required
        /// rules for the base validation.
        /// </summary>
        public CustomerGroup(ObjectDTO dto)
        {
            _obj = (CustomerGroupDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Reads cells by position: ID, Name, Code, Status, Description. Here Name comes before
        /// Code, unlike the customer table. Pack writes the same order, so the two methods must
        /// change together. A null table gives an empty list.
        /// </summary>
        private static IList<CustomerGroupDTO> UnPack(string[][] table)
        {
            IList<CustomerGroupDTO> lst = new List<CustomerGroupDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                CustomerGroupDTO obj = new CustomerGroupDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Name = DBToVarConverter.ToString(table[i][1]);
                obj.Code = DBToVarConverter.ToString(table[i][2]);
                obj.Status = DBToVarConverter.ToInt16(table[i][3]);
                obj.Description = DBToVarConverter.ToString(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 5 giá trị theo thứ tự CustomerGroupColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(CustomerGroupDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Name, obj.Code, obj.Status.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<CustomerGroupDTO> GetCustomerGroupsByCol(CustomerGroupColumns col, string value)
        {
            // Only the All column may have a null value; a null for any other column throws. The
            // public getters never pass null for other columns, because they pass id.ToString() or
            // code ?? "".
            if (value == null && col != CustomerGroupColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            CustomerGroupDT.GetCustomerGroupsByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// Returns null when nothing matched; any extra rows are ignored.
        /// </summary>
        private static CustomerGroupDTO First(IList<CustomerGroupDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static CustomerGroupDTO GetCustomerGroupByID(Guid id)
        {
            return First(GetCustomerGroupsByCol(CustomerGroupColumns.ID, id.ToString()));
        }

        public static CustomerGroupDTO GetCustomerGroupByCode(string code)
        {
            return First(GetCustomerGroupsByCol(CustomerGroupColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetCustomerGroupList()
        {
            // The typed list is copied into a List<ObjectDTO>, because generic lists are not
            // covariant.
            return new List<ObjectDTO>(GetCustomerGroupsByCol(CustomerGroupColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            CustomerGroupDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Nhóm khách hàng có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì nhóm khách hàng duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static CustomerGroupDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // Blank or unparsable text returns null without touching the database.
            if (code.Length == 0)
                return null;
            CustomerGroupDTO dto = GetCustomerGroupByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            // The text search runs on the extracted code. Its result counts only when exactly one
            // group matches; several matches give null rather than an arbitrary pick.
            CustomerGroupDT.SearchText(code, out table);
            IList<CustomerGroupDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Failing validation returns before BeginTrans, so there is no transaction to roll
            // back on that path.
            if (!Validate())
                return false;
            // Assigning the ID before Pack lets the insert and the audit entry use the same ID.
            // The new ID is also visible to the caller through the DTO.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // If Insert returns false, Audit is never called. Either failure falls through to the
            // rollback and the error message below.
            if (CustomerGroupDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "CustomerGroup", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm nhóm khách hàng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The old row serves two purposes: it proves the group exists, and it supplies the
            // before-values for AuditDiff.Of.
            CustomerGroupDTO old = GetCustomerGroupByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy nhóm khách hàng");
                return false;
            }
            DBAccess.BeginTrans();
            if (CustomerGroupDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "CustomerGroup", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật nhóm khách hàng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa nhóm khách hàng; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // A group still in use is refused before any transaction starts. errs is left
            // untouched when the delete succeeds.
            if (CustomerGroupDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa nhóm khách hàng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (CustomerGroupDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "CustomerGroup", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa nhóm khách hàng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với nhóm khách hàng khác.
        /// </summary>
        public override bool Validate()
        {
            // Uniqueness is checked only after the base rules pass, so an empty code never reaches
            // the lookup.
            if (!base.Validate())
                return false;
            CustomerGroupDTO other = GetCustomerGroupByCode(_obj.Code);
            // The same code under the same ID is the group being updated and passes. The same code
            // under another ID fails. A new group still has ID Guid.Empty at this point, so any
            // stored group with that code blocks it.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã nhóm khách hàng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
