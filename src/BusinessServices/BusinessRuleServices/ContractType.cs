/*
 * Manages contract types: it checks a ContractTypeDTO, writes it with an audit record in one
 * DBAccess transaction, and looks types up by ID, code, filters or free text. Each type row has
 * five cells in ContractTypeColumns order, which UnPack reads and Pack writes, including an
 * optional link to a contract section. Save and Update call Validate first, and it adds a
 * code-uniqueness lookup to the required-field rules; DeleteByID asks ContractTypeDT.IsUsed first.
 * Each write commits only when both the data call and SecurityManager.Audit return true, and
 * otherwise rolls back and reports a message.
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
    /// Nghiệp vụ loại hợp đồng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class ContractType : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Typed view of the constructor's DTO. Save, Update and Validate dereference it, so they
        /// need the DTO constructor.
        /// </summary>
        ContractTypeDTO _obj;
        #endregion

        #region Constructors
        public ContractType()
        {
        }

        public ContractType(ObjectDTO dto)
        {
            _obj = (ContractTypeDTO)dto;
            // The inherited _dtoObj gets the same instance, so the typed and base fields refer to
            // one object.
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Builds one ContractTypeDTO per row from cells 0 to 4: ID, code, name, ContractSectionID
        /// and description. A null table gives an empty list, and each row needs at least five
        /// cells.
        /// </summary>
        private static IList<ContractTypeDTO> UnPack(string[][] table)
        {
            IList<ContractTypeDTO> lst = new List<ContractTypeDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ContractTypeDTO obj = new ContractTypeDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.ContractSectionID = DBToVarConverter.ToGuid(table[i][3]);
                obj.Description = DBToVarConverter.ToString(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 5 giá trị theo thứ tự ContractTypeColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ContractTypeDTO obj)
        {
            // ContractSectionID goes through DTUtil.OptionalID while ID uses Guid.ToString. The
            // positions must stay in step with UnPack.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, DTUtil.OptionalID(obj.ContractSectionID), obj.Description };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// Only ContractTypeColumns.All may take a null value; any other column with null throws
        /// before ContractTypeDT is called.
        /// </summary>
        private static IList<ContractTypeDTO> GetContractTypesByCol(ContractTypeColumns col, string value)
        {
            if (value == null && col != ContractTypeColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ContractTypeDT.GetContractTypesByCol(col, value, out table);
            return UnPack(table);
        }

        private static ContractTypeDTO First(IList<ContractTypeDTO> lst)
        {
            // First row or null; any other rows sharing the key are ignored.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ContractTypeDTO GetContractTypeByID(Guid id)
        {
            return First(GetContractTypesByCol(ContractTypeColumns.ID, id.ToString()));
        }

        public static ContractTypeDTO GetContractTypeByCode(string code)
        {
            // A null code becomes an empty string, so the code lookup cannot throw the
            // column/value exception.
            return First(GetContractTypesByCol(ContractTypeColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetContractTypeList()
        {
            // The list is copied into ObjectDTO form for callers that use the base type.
            return new List<ObjectDTO>(GetContractTypesByCol(ContractTypeColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ContractTypeDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Loại hợp đồng có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì loại hợp đồng duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ContractTypeDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // An empty extracted code returns null without a query.
            if (code.Length == 0)
                return null;
            // An exact code match is tried before the text search, so a type whose code appears in
            // other names still resolves to itself.
            ContractTypeDTO dto = GetContractTypeByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            ContractTypeDT.SearchText(code, out table);
            IList<ContractTypeDTO> lst = UnPack(table);
            // Only a single match is returned. If two types contain the text in their code or
            // name, the result is null.
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs before an empty ID is replaced, so the duplicate-code check uses the
            // caller's ID.
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // Audit runs only after a successful insert, and a failed audit rolls that insert
            // back.
            if (ContractTypeDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "ContractType", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm loại hợp đồng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored type is read first. It rejects an update of a missing ID and gives
            // AuditDiff the old values to compare with _obj.
            ContractTypeDTO old = GetContractTypeByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy loại hợp đồng");
                return false;
            }
            DBAccess.BeginTrans();
            if (ContractTypeDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "ContractType", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật loại hợp đồng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa loại hợp đồng; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before the transaction. A type still in use returns false with
            // errs set and nothing deleted.
            if (ContractTypeDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa loại hợp đồng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ContractTypeDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "ContractType", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // errs is written only on failure; success leaves the caller's value unchanged.
            errs = "Xóa loại hợp đồng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với loại hợp đồng khác.
        /// </summary>
        public override bool Validate()
        {
            // A failed required-field rule returns here, so the code lookup below runs only with
            // both Code and Name present.
            if (!base.Validate())
                return false;
            ContractTypeDTO other = GetContractTypeByCode(_obj.Code);
            // Example: type A holds "LH1". Saving type B with "LH1" finds A with a different ID
            // and fails. Updating A while keeping "LH1" passes.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã loại hợp đồng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
