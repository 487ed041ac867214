/*
 * Permission business object: each record grants PermissionType flags on a resource to a group or
 * a user between ValidFrom and ValidTo. Validation requires a resource, a ValidFrom not after
 * ValidTo, and at least one of GroupID or AppUserID. Inserts, updates and deletes go through
 * PermissionDT with a SecurityManager audit in the same DBAccess transaction. GetRightsOfUser
 * reads the grants that apply to a user at the current time and combines them into a
 * case-insensitive map from resource code to flags.
 */
using System;
using System.Collections.Generic;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.Security;
using TVAMS.UTIL;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ phân quyền: quyền trên một tài nguyên cấp cho một nhóm hoặc một người dùng trong một
    /// khoảng thời gian; thêm, sửa, xóa (cùng nhật ký) và quyền hiện có của một người dùng.
    /// </summary>
    public class Permission : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// This is the permission being edited, shared with _dtoObj. It is null after the
        /// parameterless constructor, while Validate, Save and Update dereference it.
        /// </summary>
        PermissionDTO _obj;
        #endregion

        #region Constructors
        public Permission()
        {
        }

        /// <summary>
        /// The cast fails for DTOs that are not PermissionDTO. The comparison rule checks ValidFrom
        /// against ValidTo as dates.
        /// </summary>
        public Permission(ObjectDTO dto)
        {
            _obj = (PermissionDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("ResourceID", "Tài nguyên"));
            AddRule(new ValidateCompare("ValidFrom", "ValidTo", "Thời gian hiệu lực phải nhỏ hơn hoặc bằng thời gian kết thúc",
                ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Columns are read by index: 0 ID, 1 PermissionType, 2 ResourceID, 3 GroupID, 4 AppUserID,
        /// 5 ValidFrom, 6 ValidTo. Each row needs seven cells. A null table gives an empty list.
        /// </summary>
        private static IList<PermissionDTO> UnPack(string[][] table)
        {
            IList<PermissionDTO> lst = new List<PermissionDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                PermissionDTO obj = new PermissionDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.PermissionType = DBToVarConverter.ToInt32(table[i][1]);
                obj.ResourceID = DBToVarConverter.ToGuid(table[i][2]);
                obj.GroupID = DBToVarConverter.ToGuid(table[i][3]);
                obj.AppUserID = DBToVarConverter.ToGuid(table[i][4]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][5]);
                obj.ValidTo = DBToVarConverter.ToDateTime(table[i][6]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// Các giá trị theo thứ tự PermissionColumns; nhóm / người dùng trống ghi NULL.
        /// </summary>
        private static string[] Pack(PermissionDTO obj)
        {
            // Guid.Empty becomes an empty string for the group and user columns. The dates use
            // DateTime.ToString(), which formats with the current culture's default pattern.
            return new string[] { obj.ID.ToString(), obj.PermissionType.ToString(), obj.ResourceID.ToString(),
                obj.GroupID == Guid.Empty ? "" : obj.GroupID.ToString(), obj.AppUserID == Guid.Empty ? "" : obj.AppUserID.ToString(),
                obj.ValidFrom.ToString(), obj.ValidTo.ToString() };
        }
        #endregion

        #region Get Region
        public static PermissionDTO GetPermissionByID(Guid id)
        {
            string[][] table;
            // This method queries PermissionDT directly rather than through a shared helper. It
            // returns the first row or null.
            PermissionDT.GetPermissionsByCol(PermissionColumns.ID, id.ToString(), out table);
            IList<PermissionDTO> lst = UnPack(table);
            return lst.Count > 0 ? lst[0] : null;
        }

        public static IList<ObjectDTO> GetPermissionList()
        {
            string[][] table;
            // A null value is passed together with All to fetch every permission. The bool result
            // of the data call is not checked.
            PermissionDT.GetPermissionsByCol(PermissionColumns.All, null, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            PermissionDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Quyền (cờ PermissionTypeEnum) của người dùng userID trên từng mã tài nguyên, lúc này: gộp các
        /// quyền cấp thẳng và qua các nhóm còn hiệu lực, trong giới hạn các quyền có trên tài nguyên.
        /// Mã không phân biệt hoa thường.
        /// </summary>
        public static IDictionary<string, int> GetRightsOfUser(Guid userID)
        {
            IDictionary<string, int> rights = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            string[][] table;
            // The moment is taken from Context.TVAMSContext.GetNow and passed through
            // DateTimeUtil.StandardizeDateTime before the query, which returns only grants in
            // force for that user at that moment.
            PermissionDT.GetGrantsOfUser(userID.ToString(), DateTimeUtil.StandardizeDateTime(Context.TVAMSContext.GetNow()), out table);
            // A null table yields an empty map, meaning the user has no rights.
            if (table == null)
                return rights;
            foreach (string[] row in table)
            {
                // ANDing the two flag columns keeps only the bits set in both. For example, 3
                // (binary 011) & 6 (binary 110) gives 2.
                int flags = DBToVarConverter.ToInt32(row[1]) & DBToVarConverter.ToInt32(row[2]);
                int old;
                // Rows for the same code are ORed together, and case is ignored. For example,
                // "DOC" with 2 followed by "doc" with 5 yields 7.
                rights[row[0]] = rights.TryGetValue(row[0], out old) ? old | flags : flags;
            }
            return rights;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // The ID is generated only after validation succeeds. It is kept on _obj if the insert
            // is rolled back.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // && means the audit is written only after a successful Insert. Any false result ends
            // in the rollback below.
            if (PermissionDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Permission", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm phân quyền không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The existing row is fetched before the transaction, both to reject an unknown ID and
            // to feed AuditDiff.Of with the previous values.
            PermissionDTO old = GetPermissionByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy phân quyền");
                return false;
            }
            DBAccess.BeginTrans();
            if (PermissionDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Permission", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật phân quyền không thành công");
            return false;
        }

        /// <summary>
        /// Xóa phân quyền (cùng nhật ký, trong một giao dịch).
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // Unlike the other delete methods, this one has no usage check. errs is set only when
            // the delete or the audit fails.
            DBAccess.BeginTrans();
            if (PermissionDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Permission", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa phân quyền không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi quyền phải được cấp cho một nhóm hoặc một người dùng.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            // The check fails only when both GroupID and AppUserID are empty; a permission with
            // both set passes.
            if (_obj.GroupID == Guid.Empty && _obj.AppUserID == Guid.Empty)
            {
                ValidationErrors.Add("Phải chọn nhóm hoặc người dùng được phân quyền");
                return false;
            }
            return true;
        }
        #endregion
    }
}
