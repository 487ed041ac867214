/*
 * Handles a customer's quota records: checking, reading, inserting, updating and deleting them,
 * with each write and its audit entry in one database transaction. The DTO constructor wraps a
 * QuotaDTO and registers the field rules, and Validate adds a check that the code is unique. Reads
 * return string tables from QuotaDT that UnPack turns into DTOs, and Pack builds the array for
 * writes in the same column order. GetQuotaByCus and IsActive serve callers that choose the quotas
 * that apply to a customer.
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
    /// Nghiệp vụ hạn ngạch (quy định book) của khách hàng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Quota : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Typed alias of _dtoObj. It is set only by the DTO constructor, which Save, Update and
        /// Validate need.
        /// </summary>
        QuotaDTO _obj;
        #endregion

        #region Constructors
        public Quota()
        {
        }

        public Quota(ObjectDTO dto)
        {
            _obj = (QuotaDTO)dto;
            _dtoObj = dto;
            // The four percentage fields get integer range rules with bounds 0 and 100. Discount
            // gets a decimal one. GoldenSpot and PrioritySpot have no rule, and StartTime may
            // equal EndTime.
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateCompare("StartTime", "EndTime", "Ngày bắt đầu phải nhỏ hơn hoặc bằng ngày kết thúc", ValidationOperator.LessThanEqual, ValidationDataType.Date));
            AddRule(new ValidateRange("GoldenPercent", "% giờ vàng", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            AddRule(new ValidateRange("PriorityPercent", "% ưu tiên", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            AddRule(new ValidateRange("GoldenPercentBL", "% thời lượng CUT", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            AddRule(new ValidateRange("PriorityPercentBL", "% ưu tiên CUT", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            AddRule(new ValidateRange("Discount", "Chiết khấu (%)", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Decimal));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng theo thứ tự QuotaColumns; bảng null cho danh sách rỗng.
        /// </summary>
        private static IList<QuotaDTO> UnPack(string[][] table)
        {
            // The row positions are: 0 ID, 1 Code, 2 Name, 3 CustomerID, 4 BlockID, 5 StartTime, 6
            // EndTime, 7 GoldenPercent, 8 GoldenSpot, 9 PriorityPercent, 10 PrioritySpot, 11
            // Description, 12 Status (Int16), 13 Discount, 14 GoldenPercentBL and 15
            // PriorityPercentBL.
            IList<QuotaDTO> lst = new List<QuotaDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                QuotaDTO obj = new QuotaDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.CustomerID = DBToVarConverter.ToGuid(table[i][3]);
                obj.BlockID = DBToVarConverter.ToGuid(table[i][4]);
                obj.StartTime = DBToVarConverter.ToDateTime(table[i][5]);
                obj.EndTime = DBToVarConverter.ToDateTime(table[i][6]);
                obj.GoldenPercent = DBToVarConverter.ToInt32(table[i][7]);
                obj.GoldenSpot = DBToVarConverter.ToInt32(table[i][8]);
                obj.PriorityPercent = DBToVarConverter.ToInt32(table[i][9]);
                obj.PrioritySpot = DBToVarConverter.ToInt32(table[i][10]);
                obj.Description = DBToVarConverter.ToString(table[i][11]);
                obj.Status = DBToVarConverter.ToInt16(table[i][12]);
                obj.Discount = DBToVarConverter.ToDecimal(table[i][13]);
                obj.GoldenPercentBL = DBToVarConverter.ToInt32(table[i][14]);
                obj.PriorityPercentBL = DBToVarConverter.ToInt32(table[i][15]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 16 giá trị theo thứ tự QuotaColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(QuotaDTO obj)
        {
            // CustomerID and BlockID go through DTUtil.OptionalID, while ID uses plain ToString.
            // Neither reference has a required rule.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, DTUtil.OptionalID(obj.CustomerID), DTUtil.OptionalID(obj.BlockID), obj.StartTime.ToString(), obj.EndTime.ToString(), obj.GoldenPercent.ToString(), obj.GoldenSpot.ToString(), obj.PriorityPercent.ToString(), obj.PrioritySpot.ToString(), obj.Description, obj.Status.ToString(), obj.Discount.ToString(), obj.GoldenPercentBL.ToString(), obj.PriorityPercentBL.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<QuotaDTO> GetQuotasByCol(QuotaColumns col, string value)
        {
            // Only the All column may take a null value, and GetQuotaList is the one caller that
            // passes null.
            if (value == null && col != QuotaColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            QuotaDT.GetQuotasByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// Returns the first matching row or null. Any further matches are ignored.
        /// </summary>
        private static QuotaDTO First(IList<QuotaDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static QuotaDTO GetQuotaByID(Guid id)
        {
            return First(GetQuotasByCol(QuotaColumns.ID, id.ToString()));
        }

        public static QuotaDTO GetQuotaByCode(string code)
        {
            // A null code becomes an empty string so the null guard does not throw.
            return First(GetQuotasByCol(QuotaColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetQuotaList()
        {
            return new List<ObjectDTO>(GetQuotasByCol(QuotaColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            QuotaDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Hạn ngạch có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì hạn ngạch duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static QuotaDTO Search(string txt)
        {
            // An empty extracted code returns null without querying. After the exact-code lookup,
            // the text search must match exactly one quota, or the result is null.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            QuotaDTO dto = GetQuotaByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            QuotaDT.SearchText(code, out table);
            IList<QuotaDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Các hạn ngạch của khách hàng customerID cùng các hạn ngạch chung (không gắn khách hàng nào).
        /// </summary>
        public static IList<QuotaDTO> GetQuotaByCus(Guid customerID)
        {
            string[][] table;
            // QuotaDT does the selection of customer-specific and general quotas. This method only
            // converts the rows it returns.
            QuotaDT.GetQuotasOfCustomer(customerID.ToString(), out table);
            return UnPack(table);
        }

        /// <summary>
        /// Hạn ngạch đang áp dụng (trạng thái 1).
        /// </summary>
        public static bool IsActive(QuotaDTO quota)
        {
            // Any status other than 1 counts as inactive. The quota must not be null.
            return quota.Status == 1;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs before the transaction, so invalid data opens none.
            if (!Validate())
                return false;
            // A new ID is assigned before the insert so the row and its audit entry share it. The
            // ID stays on _obj if the insert fails.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // The audit runs only after a successful insert. A false from either step rolls back
            // both.
            if (QuotaDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Quota", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm hạn ngạch không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The old row is read before the transaction to report a missing quota and to supply
            // AuditDiff.Of with the previous values.
            QuotaDTO old = GetQuotaByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy hạn ngạch");
                return false;
            }
            DBAccess.BeginTrans();
            if (QuotaDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Quota", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật hạn ngạch không thành công");
            return false;
        }

        /// <summary>
        /// Xóa hạn ngạch (không bảng nào tham chiếu tới hạn ngạch).
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // No in-use check and no link cleanup happen here, unlike Program and Promotion. The
            // row delete and the audit commit together or roll back together.
            DBAccess.BeginTrans();
            if (QuotaDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Quota", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa hạn ngạch không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với hạn ngạch khác.
        /// </summary>
        public override bool Validate()
        {
            // The duplicate-code check runs only after the base rules pass. A match with the same
            // ID is allowed for updates, while a new quota, still with Guid.Empty, fails against
            // any existing row that has its code.
            if (!base.Validate())
                return false;
            QuotaDTO other = GetQuotaByCode(_obj.Code);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã hạn ngạch đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
