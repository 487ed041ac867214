/*
 * Product category business logic. ProductCategoryDT returns rows as string arrays; UnPack maps
 * their four columns into ProductCategoryDTO, and Pack writes them back in the same order. Reads
 * go through GetProductCategorysByCol, and First picks one result. Save, Update and DeleteByID
 * wrap the table write and its SecurityManager audit entry in one DBAccess transaction, committing
 * only when both succeed.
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
    /// Nghiệp vụ ngành hàng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class ProductCategory : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Set only by the DTO constructor. The parameterless constructor leaves it null, for
        /// callers that use just the static members.
        /// </summary>
        ProductCategoryDTO _obj;
        #endregion

        #region Constructors
        public ProductCategory()
        {
        }

        public ProductCategory(ObjectDTO dto)
        {
            // Only code and name are required for a category. Instances from the parameterless
            // constructor carry no rules.
            _obj = (ProductCategoryDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Reads indexes 0 to 3 as ID, code, name and description. A null table yields an empty
        /// list rather than null.
        /// </summary>
        private static IList<ProductCategoryDTO> UnPack(string[][] table)
        {
            IList<ProductCategoryDTO> lst = new List<ProductCategoryDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ProductCategoryDTO obj = new ProductCategoryDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Desciption = DBToVarConverter.ToString(table[i][3]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 4 giá trị theo thứ tự ProductCategoryColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ProductCategoryDTO obj)
        {
            // The order must mirror UnPack's indexes, since Insert and UpdateByID receive
            // positional values.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Desciption };
        }
        #endregion

        #region CommonFunctions
        private static IList<ProductCategoryDTO> GetProductCategorysByCol(ProductCategoryColumns col, string value)
        {
            // A null value is allowed only for the All query. GetProductCategoryByCode turns a
            // null code into "", so it becomes a lookup for an empty code instead of this
            // exception.
            if (value == null && col != ProductCategoryColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ProductCategoryDT.GetProductCategorysByCol(col, value, out table);
            return UnPack(table);
        }

        private static ProductCategoryDTO First(IList<ProductCategoryDTO> lst)
        {
            // An empty list gives null, which Update and Validate test for.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ProductCategoryDTO GetProductCategoryByID(Guid id)
        {
            return First(GetProductCategorysByCol(ProductCategoryColumns.ID, id.ToString()));
        }

        public static ProductCategoryDTO GetProductCategoryByCode(string code)
        {
            return First(GetProductCategorysByCol(ProductCategoryColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetProductCategoryList()
        {
            // A new list is needed because a list of ProductCategoryDTO is not assignable to
            // IList<ObjectDTO>.
            return new List<ObjectDTO>(GetProductCategorysByCol(ProductCategoryColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ProductCategoryDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Ngành hàng có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì ngành hàng duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ProductCategoryDTO Search(string txt)
        {
            // An empty extracted code returns null without querying. A category whose code equals
            // the extracted code is returned even when the text search would also match others.
            // Otherwise a single text hit is returned, and zero or several hits give null.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            ProductCategoryDTO dto = GetProductCategoryByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            ProductCategoryDT.SearchText(code, out table);
            IList<ProductCategoryDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // Validate runs while the ID may still be empty, and the new ID is assigned only after
            // it passes.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // If Insert returns false, && skips the audit call. Either false rolls back, and the
            // message goes to ValidationErrors for the caller.
            if (ProductCategoryDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "ProductCategory", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm ngành hàng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // A missing row ends the update before any transaction opens. Otherwise the stored
            // copy is the old side of the audit diff.
            ProductCategoryDTO old = GetProductCategoryByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy ngành hàng");
                return false;
            }
            DBAccess.BeginTrans();
            if (ProductCategoryDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "ProductCategory", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật ngành hàng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa ngành hàng; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // Deletion is refused up front while IsUsed reports references, leaving the database
            // untouched and errs explaining why.
            if (ProductCategoryDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa ngành hàng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            // The delete and its audit entry commit together or roll back together.
            if (ProductCategoryDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "ProductCategory", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa ngành hàng không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với ngành hàng khác.
        /// </summary>
        public override bool Validate()
        {
            // Rule failures return before the database lookup, so the duplicate-code query runs
            // only on otherwise valid input.
            if (!base.Validate())
                return false;
            ProductCategoryDTO other = GetProductCategoryByCode(_obj.Code);
            // The match is ignored when it is this same category, so an update can keep its own
            // code.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã ngành hàng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
