/*
 * Product business logic built around a ProductDTO. ProductDT returns rows as string arrays;
 * UnPack turns them into DTOs, and Pack writes a DTO back in the same column order. Lookups by ID,
 * by code or for all rows go through GetProductsByCol, and First picks one result. Save, Update
 * and DeleteByID each pair the table write with a SecurityManager audit entry inside one DBAccess
 * transaction. Save and Update call Validate first, so the required-field rules and the
 * unique-code check run before every write.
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
    /// Nghiệp vụ sản phẩm: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Product : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// This is the same object as _dtoObj, cast to ProductDTO. Save, Update and Validate read
        /// it, so they need an instance built with the DTO constructor.
        /// </summary>
        ProductDTO _obj;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves _obj null and registers no rules, so this instance only suits callers of the
        /// static members.
        /// </summary>
        public Product()
        {
        }

        public Product(ObjectDTO dto)
        {
            // This is a direct cast, so a DTO of another type throws InvalidCastException here.
            // The rules added below exist only on instances built this way; product category is
            // required in addition to code and name.
            _obj = (ProductDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateRequired("ProductCategoryID", "Ngành hàng"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Column indexes are fixed: 0 ID, 1 category, 2 code, 3 description, 4 brand, 5 name. A
        /// null table gives an empty list, so First then returns null instead of failing.
        /// </summary>
        private static IList<ProductDTO> UnPack(string[][] table)
        {
            IList<ProductDTO> lst = new List<ProductDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ProductDTO obj = new ProductDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.ProductCategoryID = DBToVarConverter.ToGuid(table[i][1]);
                obj.Code = DBToVarConverter.ToString(table[i][2]);
                obj.Description = DBToVarConverter.ToString(table[i][3]);
                obj.BrandName = DBToVarConverter.ToString(table[i][4]);
                obj.Name = DBToVarConverter.ToString(table[i][5]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 6 giá trị theo thứ tự ProductColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ProductDTO obj)
        {
            // Code is third and Name last, matching the indexes UnPack reads. Changing one order
            // without the other would shift fields on the next read.
            return new string[] { obj.ID.ToString(), obj.ProductCategoryID.ToString(), obj.Code, obj.Description, obj.BrandName, obj.Name };
        }
        #endregion

        #region CommonFunctions
        private static IList<ProductDTO> GetProductsByCol(ProductColumns col, string value)
        {
            // Only the All query may pass a null value. GetProductByCode passes "" for a null code
            // to stay clear of this exception.
            if (value == null && col != ProductColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ProductDT.GetProductsByCol(col, value, out table);
            return UnPack(table);
        }

        private static ProductDTO First(IList<ProductDTO> lst)
        {
            // When several rows match, only the first is used.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ProductDTO GetProductByID(Guid id)
        {
            return First(GetProductsByCol(ProductColumns.ID, id.ToString()));
        }

        public static ProductDTO GetProductByCode(string code)
        {
            return First(GetProductsByCol(ProductColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetProductList()
        {
            // The result is copied into a List<ObjectDTO> because an IList<ProductDTO> cannot be
            // used as an IList<ObjectDTO>.
            return new List<ObjectDTO>(GetProductsByCol(ProductColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ProductDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Sản phẩm có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì sản phẩm duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ProductDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            // The exact code match is tried first, so a code that is also a substring of other
            // products still resolves. The text search accepts a single hit only; two or more
            // matches give null.
            ProductDTO dto = GetProductByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            ProductDT.SearchText(code, out table);
            IList<ProductDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // The generated ID stays on the DTO even when the insert below fails and rolls back.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // && skips the audit when the insert fails, and a failure of either call rolls back
            // both. No product is stored without its audit entry.
            if (ProductDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Product", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm sản phẩm không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // This is read before the transaction opens. It confirms the product exists and
            // supplies the stored values that AuditDiff compares with the new ones.
            ProductDTO old = GetProductByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy sản phẩm");
                return false;
            }
            DBAccess.BeginTrans();
            if (ProductDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Product", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật sản phẩm không thành công");
            return false;
        }

        /// <summary>
        /// Xóa sản phẩm; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs outside the transaction and reports through errs, since this
            // static method has no instance ValidationErrors.
            if (ProductDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa sản phẩm vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ProductDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Product", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa sản phẩm không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với sản phẩm khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            ProductDTO other = GetProductByCode(_obj.Code);
            // A hit with the same ID is this product itself, so an update that keeps its code
            // passes. This check is never reached when base.Validate fails.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã sản phẩm đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
