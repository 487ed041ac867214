/*
 * Manages contract sections: it checks a section DTO against required, date-order and
 * discount-range rules, writes it with an audit record in one DBAccess transaction, and looks
 * sections up by ID, code, contract or filters. UnPack and Pack translate between
 * ContractSectionDTO and a 36-cell string row in ContractSectionColumns order, so adding or moving
 * a field means changing both together. Save and Update call Validate first, which adds a
 * code-uniqueness check to the constructor's rules; DeleteByID asks ContractSectionDT.IsUsed
 * first. Each write commits only when the data call and SecurityManager.Audit both succeed, and
 * rolls back otherwise. This class has no free-text Search(string) overload.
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
    /// Nghiệp vụ điều khoản hợp đồng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class ContractSection : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Typed view of the constructor's DTO. Save, Update and Validate dereference it, so they
        /// need the DTO constructor.
        /// </summary>
        ContractSectionDTO _obj;
        #endregion

        #region Constructors
        public ContractSection()
        {
        }

        public ContractSection(ObjectDTO dto)
        {
            _obj = (ContractSectionDTO)dto;
            // The inherited _dtoObj gets the same instance, so rule checks and the typed field see
            // one object.
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("ContractID", "Hợp đồng"));
            // ValidFrom must not be after ValidTo when compared as dates; equal dates are
            // accepted.
            AddRule(new ValidateCompare("ValidFrom", "ValidTo", "Ngày hiệu lực từ phải nhỏ hơn hoặc bằng ngày hiệu lực đến", ValidationOperator.LessThanEqual, ValidationDataType.Date));
            AddRule(new ValidateRange("Discount", "Chiết khấu (%)", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Double));
            AddRule(new ValidateRange("PriorityDiscount", "Chiết khấu ưu tiên (%)", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Decimal));
            AddRule(new ValidateRange("BonusDiscount", "Chiết khấu thưởng (%)", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Decimal));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng theo thứ tự ContractSectionColumns; bảng null cho danh sách rỗng.
        /// </summary>
        private static IList<ContractSectionDTO> UnPack(string[][] table)
        {
            IList<ContractSectionDTO> lst = new List<ContractSectionDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ContractSectionDTO obj = new ContractSectionDTO();
                // Cells 0 to 35 follow ContractSectionColumns, and each converter matches the DTO
                // field type. Discount and CPRP are read as Double. Value, ExcludeValue, the
                // Max...Value and Max...Percent fields, RequestRating, MaxGRP and the bonus and
                // priority discounts are read as Decimal. The spot counts and MaxPercent are
                // Int32, and the status, currency, type, policy and day fields are Int16.
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.ContractID = DBToVarConverter.ToGuid(table[i][3]);
                obj.Status = DBToVarConverter.ToInt16(table[i][4]);
                obj.Discount = DBToVarConverter.ToDouble(table[i][5]);
                obj.Currency = DBToVarConverter.ToInt16(table[i][6]);
                obj.Value = DBToVarConverter.ToDecimal(table[i][7]);
                obj.ExcludeValue = DBToVarConverter.ToDecimal(table[i][8]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][9]);
                obj.ValidTo = DBToVarConverter.ToDateTime(table[i][10]);
                obj.Type = DBToVarConverter.ToInt16(table[i][11]);
                obj.BookPolicy = DBToVarConverter.ToInt16(table[i][12]);
                obj.IncomePolicy = DBToVarConverter.ToInt16(table[i][13]);
                obj.InvoicePolicy = DBToVarConverter.ToInt16(table[i][14]);
                obj.PriorityPolicy = DBToVarConverter.ToInt16(table[i][15]);
                obj.InvoiceDay = DBToVarConverter.ToInt16(table[i][16]);
                obj.PaymentDay = DBToVarConverter.ToInt16(table[i][17]);
                obj.MaxBookSpot = DBToVarConverter.ToInt32(table[i][18]);
                obj.MaxBookValue = DBToVarConverter.ToDecimal(table[i][19]);
                obj.MaxBookPriority = DBToVarConverter.ToInt32(table[i][20]);
                obj.MaxPriorityValue = DBToVarConverter.ToDecimal(table[i][21]);
                obj.MaxPriorityPercent = DBToVarConverter.ToDecimal(table[i][22]);
                obj.MaxGoldenValue = DBToVarConverter.ToDecimal(table[i][23]);
                obj.MaxGoldenPercent = DBToVarConverter.ToDecimal(table[i][24]);
                obj.Description = DBToVarConverter.ToString(table[i][25]);
                // ContractTypeID sits at cell 26, between Description and MaxPrioritySpot, so
                // positions do not follow grouping by meaning; check ContractSectionColumns before
                // moving a field.
                obj.ContractTypeID = DBToVarConverter.ToGuid(table[i][26]);
                obj.MaxPrioritySpot = DBToVarConverter.ToInt32(table[i][27]);
                obj.MaxGoldenSpot = DBToVarConverter.ToInt32(table[i][28]);
                obj.CType = DBToVarConverter.ToBoolean(table[i][29]);
                obj.RequestRating = DBToVarConverter.ToDecimal(table[i][30]);
                obj.CPRP = DBToVarConverter.ToDouble(table[i][31]);
                obj.MaxGRP = DBToVarConverter.ToDecimal(table[i][32]);
                obj.MaxPercent = DBToVarConverter.ToInt32(table[i][33]);
                obj.BonusDiscount = DBToVarConverter.ToDecimal(table[i][34]);
                obj.PriorityDiscount = DBToVarConverter.ToDecimal(table[i][35]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 36 giá trị theo thứ tự ContractSectionColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ContractSectionDTO obj)
        {
            // Only ContractTypeID goes through DTUtil.OptionalID; ID and ContractID use
            // Guid.ToString. Numbers, dates and the bool use the parameterless ToString, so
            // decimals and dates are written in the current culture's format.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.ContractID.ToString(), obj.Status.ToString(), obj.Discount.ToString(), obj.Currency.ToString(), obj.Value.ToString(), obj.ExcludeValue.ToString(), obj.ValidFrom.ToString(), obj.ValidTo.ToString(), obj.Type.ToString(), obj.BookPolicy.ToString(), obj.IncomePolicy.ToString(), obj.InvoicePolicy.ToString(), obj.PriorityPolicy.ToString(), obj.InvoiceDay.ToString(), obj.PaymentDay.ToString(), obj.MaxBookSpot.ToString(), obj.MaxBookValue.ToString(), obj.MaxBookPriority.ToString(), obj.MaxPriorityValue.ToString(), obj.MaxPriorityPercent.ToString(), obj.MaxGoldenValue.ToString(), obj.MaxGoldenPercent.ToString(), obj.Description, DTUtil.OptionalID(obj.ContractTypeID), obj.MaxPrioritySpot.ToString(), obj.MaxGoldenSpot.ToString(), obj.CType.ToString(), obj.RequestRating.ToString(), obj.CPRP.ToString(), obj.MaxGRP.ToString(), obj.MaxPercent.ToString(), obj.BonusDiscount.ToString(), obj.PriorityDiscount.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<ContractSectionDTO> GetContractSectionsByCol(ContractSectionColumns col, string value)
        {
            // Only ContractSectionColumns.All may take a null value; any other column with null
            // throws before the data layer runs.
            if (value == null && col != ContractSectionColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ContractSectionDT.GetContractSectionsByCol(col, value, out table);
            return UnPack(table);
        }

        private static ContractSectionDTO First(IList<ContractSectionDTO> lst)
        {
            // First row or null; any further rows with the same key are dropped.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ContractSectionDTO GetContractSectionByID(Guid id)
        {
            return First(GetContractSectionsByCol(ContractSectionColumns.ID, id.ToString()));
        }

        public static ContractSectionDTO GetContractSectionByCode(string code)
        {
            // A null code becomes an empty string, so the code lookup never throws the
            // column/value exception.
            return First(GetContractSectionsByCol(ContractSectionColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetContractSectionList()
        {
            // The list is copied into ObjectDTO form for base-type callers.
            return new List<ObjectDTO>(GetContractSectionsByCol(ContractSectionColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ContractSectionDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Các điều khoản của hợp đồng contractID.
        /// </summary>
        public static IList<ContractSectionDTO> GetContractSectionByContractID(Guid contractID)
        {
            // Returns every section whose ContractID matches as a list, empty rather than null
            // when the contract has none.
            return GetContractSectionsByCol(ContractSectionColumns.ContractID, contractID.ToString());
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs before an empty ID is replaced, so the duplicate-code check compares
            // against the caller's ID.
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // Audit runs only if the insert returned true, and a false audit rolls the insert
            // back, so a section is never kept without its audit record.
            if (ContractSectionDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "ContractSection", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm điều khoản hợp đồng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored section is read before the transaction. It blocks updates of a missing ID
            // and gives AuditDiff the old values to compare with _obj.
            ContractSectionDTO old = GetContractSectionByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy điều khoản hợp đồng");
                return false;
            }
            DBAccess.BeginTrans();
            if (ContractSectionDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "ContractSection", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật điều khoản hợp đồng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa điều khoản hợp đồng; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before any delete or transaction. A section still in use
            // returns false with errs set.
            if (ContractSectionDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa điều khoản hợp đồng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ContractSectionDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "ContractSection", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // errs is assigned only on failure; success leaves it as the caller passed it.
            errs = "Xóa điều khoản hợp đồng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với điều khoản hợp đồng khác.
        /// </summary>
        public override bool Validate()
        {
            // A failed base rule, such as a discount outside 0 to 100, returns here before the
            // code lookup runs.
            if (!base.Validate())
                return false;
            ContractSectionDTO other = GetContractSectionByCode(_obj.Code);
            // Example: section A holds "DK1". Saving section B with "DK1" finds A with a different
            // ID and fails. Updating A with "DK1" finds A itself and passes.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã điều khoản hợp đồng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
