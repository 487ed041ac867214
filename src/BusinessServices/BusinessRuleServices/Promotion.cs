/*
 * Handles promotion records the same way as the other rule classes: checking, reading, inserting,
 * updating and deleting, with each write and its audit entry in one transaction. It also manages
 * the rows in the Promotion link tables that tie a promotion to customers, contracts, contract
 * sections and programs. GetLinkedIDs reads one link column, and the Get methods resolve those IDs
 * to DTOs. SaveSections and SavePrograms rebuild the links through ReplaceLinks inside a
 * transaction. DeleteByID clears every link column before it removes the promotion row.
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
    /// Nghiệp vụ khuyến mãi: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu, và các khách hàng,
    /// hợp đồng, điều khoản, chương trình, block của khuyến mãi (bảng nối Promotion_X).
    /// </summary>
    public class Promotion : global::BusinessObjects.BusinessObject
    {
        #region Fields
        PromotionDTO _obj;
        #endregion

        #region Constructors
        public Promotion()
        {
        }

        public Promotion(ObjectDTO dto)
        {
            // Both discount fields get range rules with bounds 0 and 100, checked as decimals. The
            // ValidFrom date may equal ValidTo.
            _obj = (PromotionDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateCompare("ValidFrom", "ValidTo", "Ngày hiệu lực từ phải nhỏ hơn hoặc bằng ngày hiệu lực đến", ValidationOperator.LessThanEqual, ValidationDataType.Date));
            AddRule(new ValidateRange("Discount", "Chiết khấu (%)", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Decimal));
            AddRule(new ValidateRange("PriorityDiscount", "Chiết khấu ưu tiên (%)", 0, 100, ValidationOperator.GreaterThanEqual, ValidationDataType.Decimal));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng theo thứ tự PromotionColumns; bảng null cho danh sách rỗng.
        /// </summary>
        private static IList<PromotionDTO> UnPack(string[][] table)
        {
            // The row positions are: 0 ID, 1 Code, 2 Name, 3 ValidFrom, 4 ValidTo, 5 BlockID, 6
            // CustomerID, 7 Content, 8 Style (Int16), 9 Discount, 10 Value, 11 PriorityDiscount,
            // 12 AdStyle (Int32), 13 ContractID, 14 SectionID and 15 ProgramID.
            IList<PromotionDTO> lst = new List<PromotionDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                PromotionDTO obj = new PromotionDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][3]);
                obj.ValidTo = DBToVarConverter.ToDateTime(table[i][4]);
                obj.BlockID = DBToVarConverter.ToGuid(table[i][5]);
                obj.CustomerID = DBToVarConverter.ToGuid(table[i][6]);
                obj.Content = DBToVarConverter.ToString(table[i][7]);
                obj.Style = DBToVarConverter.ToInt16(table[i][8]);
                obj.Discount = DBToVarConverter.ToDecimal(table[i][9]);
                obj.Value = DBToVarConverter.ToDecimal(table[i][10]);
                obj.PriorityDiscount = DBToVarConverter.ToDecimal(table[i][11]);
                obj.AdStyle = DBToVarConverter.ToInt32(table[i][12]);
                obj.ContractID = DBToVarConverter.ToGuid(table[i][13]);
                obj.SectionID = DBToVarConverter.ToGuid(table[i][14]);
                obj.ProgramID = DBToVarConverter.ToGuid(table[i][15]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 16 giá trị theo thứ tự PromotionColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(PromotionDTO obj)
        {
            // The five reference IDs go through DTUtil.OptionalID, whereas ID uses plain ToString.
            // No rule requires any of them.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.ValidFrom.ToString(), obj.ValidTo.ToString(), DTUtil.OptionalID(obj.BlockID), DTUtil.OptionalID(obj.CustomerID), obj.Content, obj.Style.ToString(), obj.Discount.ToString(), obj.Value.ToString(), obj.PriorityDiscount.ToString(), obj.AdStyle.ToString(), DTUtil.OptionalID(obj.ContractID), DTUtil.OptionalID(obj.SectionID), DTUtil.OptionalID(obj.ProgramID) };
        }
        #endregion

        #region CommonFunctions
        private static IList<PromotionDTO> GetPromotionsByCol(PromotionColumns col, string value)
        {
            // Only the All column may take a null value, and GetPromotionList is the one caller
            // that passes null.
            if (value == null && col != PromotionColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            PromotionDT.GetPromotionsByCol(col, value, out table);
            return UnPack(table);
        }

        private static PromotionDTO First(IList<PromotionDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static PromotionDTO GetPromotionByID(Guid id)
        {
            return First(GetPromotionsByCol(PromotionColumns.ID, id.ToString()));
        }

        public static PromotionDTO GetPromotionByCode(string code)
        {
            // A null code becomes an empty string so the null guard does not throw.
            return First(GetPromotionsByCol(PromotionColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetPromotionList()
        {
            return new List<ObjectDTO>(GetPromotionsByCol(PromotionColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            PromotionDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Khuyến mãi có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì khuyến mãi duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static PromotionDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            PromotionDTO dto = GetPromotionByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            // The fallback text search returns a result only when exactly one promotion matches;
            // with none or several it returns null.
            PromotionDT.SearchText(code, out table);
            IList<PromotionDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Khách hàng của khuyến mãi promotionID (dif = false) hoặc các khách hàng còn lại (dif = true).
        /// </summary>
        public static IList<CustomerDTO> GetCustomers(Guid promotionID, bool dif)
        {
            IList<Guid> ids = GetLinkedIDs(PromotionDT.LINK_CUSTOMER, promotionID);
            // The method loads the whole customer list and filters it in memory. The test
            // ids.Contains(c.ID) != dif keeps linked customers when dif is false and unlinked ones
            // when dif is true. For example, with customers A, B and C and linked IDs {A}, dif
            // false gives [A] and dif true gives [B, C].
            return Customer.GetCustomerList().Cast<CustomerDTO>().Where(c => ids.Contains(c.ID) != dif).ToList();
        }

        /// <summary>
        /// Các điều khoản hợp đồng của khuyến mãi promotionID.
        /// </summary>
        public static IList<ContractSectionDTO> GetSections(Guid promotionID)
        {
            // Each linked ID is fetched one at a time, in link-table order. IDs whose section no
            // longer exists resolve to null and are dropped.
            return GetLinkedIDs(PromotionDT.LINK_SECTION, promotionID).Select(ContractSection.GetContractSectionByID).Where(s => s != null).ToList();
        }

        /// <summary>
        /// Các chương trình của khuyến mãi promotionID.
        /// </summary>
        public static IList<ProgramDTO> GetPrograms(Guid promotionID)
        {
            // Linked program IDs are resolved one by one, and IDs with no matching program are
            // dropped.
            return GetLinkedIDs(PromotionDT.LINK_PROGRAM, promotionID).Select(Program.GetProgramByID).Where(p => p != null).ToList();
        }

        private static IList<Guid> GetLinkedIDs(string linkColumn, Guid promotionID)
        {
            string[][] table;
            PromotionDT.GetLinkedIDs(linkColumn, promotionID.ToString(), out table);
            // Only the first cell of each row is read as the linked ID. A null table gives an
            // empty list.
            return table == null ? new List<Guid>() : table.Select(r => DBToVarConverter.ToGuid(r[0])).ToList();
        }
        #endregion

        #region BusinessObject Members
        /// <summary>
        /// Save writes only the promotion row. Its link rows are written separately through
        /// SaveSections and SavePrograms.
        /// </summary>
        public bool Save()
        {
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            if (PromotionDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Promotion", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm khuyến mãi không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction, both to report a missing promotion
            // and to build the audit diff.
            PromotionDTO old = GetPromotionByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy khuyến mãi");
                return false;
            }
            DBAccess.BeginTrans();
            if (PromotionDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Promotion", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật khuyến mãi không thành công");
            return false;
        }

        /// <summary>
        /// Xóa khuyến mãi cùng các dòng nối của nó (khách hàng, hợp đồng, điều khoản, chương trình, block).
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            DBAccess.BeginTrans();
            // All stops at the first failed DeleteLinks, skips the remaining columns and the row
            // delete, and the whole transaction rolls back. Unlike Program.DeleteByID, there is no
            // in-use check here.
            if (PromotionDT.LINKS.All(l => PromotionDT.DeleteLinks(l, id.ToString())) && PromotionDT.DeleteByID(id.ToString())
                && SecurityManager.Audit(ObjectCommand.Delete, "Promotion", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa khuyến mãi không thành công";
            return false;
        }

        /// <summary>
        /// Thay các điều khoản của khuyến mãi bằng sections, cùng hợp đồng và khách hàng của chúng; sections null
        /// giữ nguyên.
        /// </summary>
        public static bool SaveSections(Guid promotionID, IList<ContractSectionDTO> sections)
        {
            // A null list returns true and opens no transaction. An empty list clears the section,
            // contract and customer links.
            if (sections == null)
                return true;
            // Contracts are derived from the sections, and customers from those contracts;
            // contracts that cannot be found are dropped. For example, sections S1 and S2 of
            // contract K1 and S3 of contract K2, where both contracts belong to customer C, give
            // contract links K1 and K2 and one customer link C. These lookups run before the
            // transaction begins.
            IList<Guid> contractIDs = sections.Select(s => s.ContractID).Distinct().ToList();
            IList<Guid> customerIDs = contractIDs.Select(Contract.GetContractByID).Where(c => c != null).Select(c => c.CustomerID).Distinct().ToList();
            DBAccess.BeginTrans();
            // The three replacements and the audit run in that order. Any false result rolls back
            // all of them, so the section, contract and customer links stay consistent with each
            // other. The audit text lists the section codes.
            if (ReplaceLinks(PromotionDT.LINK_SECTION, promotionID, sections.Select(s => s.ID)) && ReplaceLinks(PromotionDT.LINK_CONTRACT, promotionID, contractIDs)
                && ReplaceLinks(PromotionDT.LINK_CUSTOMER, promotionID, customerIDs)
                && SecurityManager.Audit(ObjectCommand.Update, "Promotion", promotionID, "\r\nSections: " + string.Join(", ", sections.Select(s => s.Code))))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }

        /// <summary>
        /// Thay các chương trình của khuyến mãi bằng programIDs; null giữ nguyên.
        /// </summary>
        public static bool SavePrograms(Guid promotionID, IList<Guid> programIDs)
        {
            // A null list returns true without opening a transaction. An empty list removes every
            // program link.
            if (programIDs == null)
                return true;
            DBAccess.BeginTrans();
            if (ReplaceLinks(PromotionDT.LINK_PROGRAM, promotionID, programIDs)
                && SecurityManager.Audit(ObjectCommand.Update, "Promotion", promotionID, "\r\nPrograms: " + programIDs.Count))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }

        private static bool ReplaceLinks(string linkColumn, Guid promotionID, IEnumerable<Guid> ids)
        {
            // All existing rows of the column are deleted, then one row is inserted for each
            // distinct ID, so duplicates in ids collapse. The method stops at the first failed
            // insert and returns false. It relies on the caller's transaction to undo a delete
            // that already happened.
            return PromotionDT.DeleteLinks(linkColumn, promotionID.ToString())
                && ids.Distinct().All(id => PromotionDT.InsertLink(linkColumn, promotionID.ToString(), id.ToString()));
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với khuyến mãi khác.
        /// </summary>
        public override bool Validate()
        {
            // A match with the same ID is allowed, so an update that keeps its code passes. A new
            // promotion still has Guid.Empty here, so any existing row with that code fails it.
            if (!base.Validate())
                return false;
            PromotionDTO other = GetPromotionByCode(_obj.Code);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã khuyến mãi đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
