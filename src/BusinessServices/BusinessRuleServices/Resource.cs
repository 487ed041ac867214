/*
 * Validates, inserts, updates, deletes and looks up resources, and lists the channel resources a
 * user may read. Every write goes into one database transaction together with its audit entry, and
 * the transaction commits only when both succeed. Reads call ResourceDT to fill a string table,
 * and UnPack turns that table into DTOs; Pack builds the values for writes in the same column
 * order. Save, Update and Validate use _obj, which only the DTO constructor sets.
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
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.Launcher;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ tài nguyên: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Resource : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Typed view of _dtoObj. It is null after the parameterless constructor, and the instance
        /// methods read it without a null check.
        /// </summary>
        ResourceDTO _obj;
        /// <summary>
        /// Đầu mã của tài nguyên một kênh.
        /// </summary>
        private const string CHANNEL_PREFIX = "Channel:";
        #endregion

        #region Constructors
        public Resource()
        {
        }

        public Resource(ObjectDTO dto)
        {
            // Throws InvalidCastException when dto is some other kind of ObjectDTO.
            _obj = (ResourceDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Each row must have at least five cells in the order ID, Code, Name, Description, Type,
        /// or indexing throws. A null table gives an empty list, so callers never get null.
        /// </summary>
        private static IList<ResourceDTO> UnPack(string[][] table)
        {
            IList<ResourceDTO> lst = new List<ResourceDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                ResourceDTO obj = new ResourceDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Description = DBToVarConverter.ToString(table[i][3]);
                obj.Type = DBToVarConverter.ToInt32(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// Các giá trị theo thứ tự ResourceColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(ResourceDTO obj)
        {
            // The order here must match the indices UnPack reads. A null Description passes
            // through as null.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Description, obj.Type.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<ResourceDTO> GetResourcesByCol(ResourceColumns col, string value)
        {
            // Only ResourceColumns.All may be queried without a value, which is why
            // GetResourceByCode replaces a null code with "".
            if (value == null && col != ResourceColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            ResourceDT.GetResourcesByCol(col, value, out table);
            return UnPack(table);
        }

        private static ResourceDTO First(IList<ResourceDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static ResourceDTO GetResourceByID(Guid id)
        {
            // When several rows match, First keeps only the first one.
            return First(GetResourcesByCol(ResourceColumns.ID, id.ToString()));
        }

        public static ResourceDTO GetResourceByCode(string code)
        {
            return First(GetResourcesByCol(ResourceColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetResourceList()
        {
            return new List<ObjectDTO>(GetResourcesByCol(ResourceColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            ResourceDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Tài nguyên có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì tài nguyên duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static ResourceDTO Search(string txt)
        {
            // For "R01 - Studio", the code is "R01". An empty code returns null before any query
            // runs.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            ResourceDTO dto = GetResourceByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            // The fallback text search uses the extracted code. Zero or several matches give null,
            // so an ambiguous entry is never guessed.
            ResourceDT.SearchText(code, out table);
            IList<ResourceDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // An empty ID marks a new record, while an ID the caller already set is kept.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // && short-circuits, so Audit runs only after a successful insert. Either one failing
            // rolls back both.
            if (ResourceDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Resource", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm tài nguyên không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored copy is read before the transaction so the audit can record the
            // difference between old and new values. If the record is missing, nothing is written.
            ResourceDTO old = GetResourceByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy tài nguyên");
                return false;
            }
            DBAccess.BeginTrans();
            if (ResourceDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Resource", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật tài nguyên không thành công");
            return false;
        }

        /// <summary>
        /// Xóa tài nguyên; từ chối (errs) khi tài nguyên còn được phân quyền hoặc có trong nhật ký.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // When the resource is in use, the method refuses before opening a transaction. errs
            // is only assigned on failure and stays untouched on success.
            if (ResourceDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa tài nguyên vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (ResourceDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Resource", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa tài nguyên không thành công";
            return false;
        }
        #endregion

        #region Rights
        /// <summary>
        /// Mã các tài nguyên kênh ("Channel:&lt;tên kênh&gt;") mà người dùng username được quyền xem.
        /// </summary>
        public static IList<string> FindAuthorChannelByUser(string username)
        {
            IList<string> lst = new List<string>();
            // An unknown username gives an empty list rather than null.
            AppUserDTO user = (AppUserDTO)AppUser.GetUserByUserName(username);
            if (user == null)
                return lst;
            foreach (KeyValuePair<string, int> right in Permission.GetRightsOfUser(user.ID))
            {
                // The prefix match ignores case, and the key is added exactly as stored. A right
                // counts only when its value has the Read bit set; other bits do not matter.
                if (right.Key.StartsWith(CHANNEL_PREFIX, StringComparison.OrdinalIgnoreCase) && (right.Value & (int)PermissionTypeEnum.Read) != 0)
                    lst.Add(right.Key);
            }
            return lst;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với tài nguyên khác.
        /// </summary>
        public override bool Validate()
        {
            // The base rules (required Code and Name) run first, and the duplicate query only runs
            // when they pass.
            if (!base.Validate())
                return false;
            ResourceDTO other = GetResourceByCode(_obj.Code);
            // A match with the same ID is this record itself, so an Update that keeps its code
            // passes. During Save, Validate runs before the ID is assigned, so any existing
            // resource with the same code counts as a duplicate.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã tài nguyên đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
