/*
 * Manages contracts: it checks a ContractDTO, writes it together with an audit record in one
 * DBAccess transaction, and looks contracts up by ID, code, customer, filters or free text. Reads
 * pass ContractDT's string table through UnPack. Writes build their row with Pack, so both must
 * follow the 15-cell ContractColumns order. Save and Update run Validate first, which applies the
 * constructor's rules and then a code-uniqueness lookup; DeleteByID asks ContractDT.IsUsed first.
 * Each write commits only when both the data call and SecurityManager.Audit return true, and rolls
 * back otherwise.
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

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ hợp đồng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Contract : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Typed view of the constructor's DTO. Save, Update and Validate dereference it, so they
        /// need an instance built with the DTO constructor.
        /// </summary>
        ContractDTO _obj;
        #endregion

        #region Constructors
        public Contract()
        {
        }

        public Contract(ObjectDTO dto)
        {
            _obj = (ContractDTO)dto;
            // The inherited _dtoObj gets the same instance, so the typed and base fields refer to
            // one object.
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Số hợp đồng"));
            AddRule(new ValidateRequired("CustomerID", "Khách hàng"));
            // ValidFrom must be on or before ValidTo, compared as dates. A range from the 10th to
            // the 5th of a month fails; equal dates pass.
            AddRule(new ValidateCompare("ValidFrom", "ValidTo", "Ngày hiệu lực từ phải nhỏ hơn hoặc bằng ngày hiệu lực đến", ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng theo thứ tự ContractColumns; bảng null cho danh sách rỗng.
        /// </summary>
        private static IList<ContractDTO> UnPack(string[][] table)
        {
            IList<ContractDTO> lst = new List<ContractDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ContractDTO obj = new ContractDTO();
                // Cells 0 to 14 follow ContractColumns. EmployeeID, BlockID and ContractTypeID are
                // read as Guids just like CustomerID. SignSource and Status are read as Int16 and
                // CType as a bool.
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.CustomerID = DBToVarConverter.ToGuid(table[i][3]);
                obj.EmployeeID = DBToVarConverter.ToGuid(table[i][4]);
                obj.BlockID = DBToVarConverter.ToGuid(table[i][5]);
                obj.ContractTypeID = DBToVarConverter.ToGuid(table[i][6]);
                obj.SignDate = DBToVarConverter.ToDateTime(table[i][7]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][8]);
                obj.ValidTo = DBToVarConverter.ToDateTime(table[i][9]);
                obj.SignSource = DBToVarConverter.ToInt16(table[i][10]);
                obj.Status = DBToVarConverter.ToInt16(table[i][11]);
                obj.Content = DBToVarConverter.ToString(table[i][12]);
                obj.Description = DBToVarConverter.ToString(table[i][13]);
                obj.CType = DBToVarConverter.ToBoolean(table[i][14]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 15 giá trị theo thứ tự ContractColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ContractDTO obj)
        {
            // ID and CustomerID use Guid.ToString, while EmployeeID, BlockID and ContractTypeID go
            // through DTUtil.OptionalID. Dates and numbers use the parameterless ToString, so
            // their text follows the current culture, and CType is written as "True" or "False".
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.CustomerID.ToString(), DTUtil.OptionalID(obj.EmployeeID), DTUtil.OptionalID(obj.BlockID), DTUtil.OptionalID(obj.ContractTypeID), obj.SignDate.ToString(), obj.ValidFrom.ToString(), obj.ValidTo.ToString(), obj.SignSource.ToString(), obj.Status.ToString(), obj.Content, obj.Description, obj.CType.ToString() };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// Shared reader for column lookups. Only ContractColumns.All may take a null value; any
        /// other column with null throws before ContractDT is called.
        /// </summary>
        private static IList<ContractDTO> GetContractsByCol(ContractColumns col, string value)
        {
            if (value == null && col != ContractColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ContractDT.GetContractsByCol(col, value, out table);
            return UnPack(table);
        }

        private static ContractDTO First(IList<ContractDTO> lst)
        {
            // First row or null. If several contracts share the key, only the first one returned
            // by the data layer is kept.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ContractDTO GetContractByID(Guid id)
        {
            return First(GetContractsByCol(ContractColumns.ID, id.ToString()));
        }

        public static ContractDTO GetContractByCode(string code)
        {
            // A null code becomes an empty string, so a code lookup never throws the column/value
            // exception.
            return First(GetContractsByCol(ContractColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetContractList()
        {
            // The list is copied into ObjectDTO form for callers that work with the base type.
            return new List<ObjectDTO>(GetContractsByCol(ContractColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ContractDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Hợp đồng có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì hợp đồng duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ContractDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // An empty extracted code returns null without querying.
            if (code.Length == 0)
                return null;
            // An exact code match is tried first, so a contract whose code also appears in other
            // contracts' names still resolves to itself.
            ContractDTO dto = GetContractByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            ContractDT.SearchText(code, out table);
            IList<ContractDTO> lst = UnPack(table);
            // Only a single text match is returned. With two contracts whose code or name contains
            // the text, the result is null.
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Các hợp đồng của khách hàng customerID.
        /// </summary>
        public static IList<ContractDTO> GetContractsOfCustomer(Guid customerID)
        {
            // Returns the typed list directly. A customer with no contracts gives an empty list,
            // because UnPack never returns null.
            return GetContractsByCol(ContractColumns.CustomerID, customerID.ToString());
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs while _obj.ID is still the caller's value, so the duplicate-code check
            // happens before any new ID is generated.
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // Because of short-circuiting, Audit is skipped when the insert fails, and a failed
            // audit rolls the insert back.
            if (ContractDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Contract", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm hợp đồng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored contract is read before the transaction. It rejects an update of a
            // missing ID and supplies the old values that AuditDiff compares with _obj.
            ContractDTO old = GetContractByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy hợp đồng");
                return false;
            }
            DBAccess.BeginTrans();
            if (ContractDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Contract", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật hợp đồng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa hợp đồng; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before the transaction. A contract still in use returns false
            // with errs set and nothing deleted.
            if (ContractDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa hợp đồng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ContractDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Contract", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // errs changes only on failure paths; success leaves the caller's string untouched.
            errs = "Xóa hợp đồng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với hợp đồng khác.
        /// </summary>
        public override bool Validate()
        {
            // A failed base rule returns here, so the code lookup runs only after the required and
            // date rules pass.
            if (!base.Validate())
                return false;
            ContractDTO other = GetContractByCode(_obj.Code);
            // Example: contract A holds "HD1". Saving a new contract B with "HD1" finds A, whose
            // ID differs, and fails. Updating A itself with "HD1" passes.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã hợp đồng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
