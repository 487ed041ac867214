/*
 * User-group business object: it validates a GroupDTO (required Code and Name, plus a unique
 * code), saves, updates and deletes it through GroupDT, and looks groups up from string[][] tables
 * decoded by UnPack. Every write opens a DBAccess transaction and commits only when both the data
 * call and the SecurityManager audit return true; otherwise it rolls back. The membership methods
 * manage the link between groups and users. They reuse AppUser.UnPack to read user rows and
 * replace a group's whole member list in one transaction. IsUserInGroup answers membership by
 * group code from a count query.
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
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ nhóm người dùng: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Group : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// This is the edited DTO, the same object as _dtoObj. It is null after the parameterless
        /// constructor, and Save, Update and Validate all read it.
        /// </summary>
        GroupDTO _obj;
        #endregion

        #region Constructors
        public Group()
        {
        }

        /// <summary>
        /// Casting to GroupDTO throws for any other DTO type. Only Code and Name get required rules
        /// here.
        /// </summary>
        public Group(ObjectDTO dto)
        {
            _obj = (GroupDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Cells are read by position: 0 ID, 1 Code, 2 Name, 3 Description. A null table yields an
        /// empty list, which keeps First and the Count tests below safe to call.
        /// </summary>
        private static IList<GroupDTO> UnPack(string[][] table)
        {
            IList<GroupDTO> lst = new List<GroupDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                GroupDTO obj = new GroupDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Description = DBToVarConverter.ToString(table[i][3]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// Các giá trị theo thứ tự GroupColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(GroupDTO obj)
        {
            // The order of the values must match the indices in UnPack, because Insert and
            // UpdateByID receive the array positionally.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<GroupDTO> GetGroupsByCol(GroupColumns col, string value)
        {
            // Only All may be queried with a null value; GetGroupByCode passes an empty string for
            // a null code so that it avoids this exception. The success flag from GroupDT is not
            // checked.
            if (value == null && col != GroupColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            GroupDT.GetGroupsByCol(col, value, out table);
            return UnPack(table);
        }

        private static GroupDTO First(IList<GroupDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static GroupDTO GetGroupByID(Guid id)
        {
            return First(GetGroupsByCol(GroupColumns.ID, id.ToString()));
        }

        public static GroupDTO GetGroupByCode(string code)
        {
            return First(GetGroupsByCol(GroupColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetGroupList()
        {
            // The result is copied into a new List<ObjectDTO>, since generic IList is invariant
            // and cannot be cast.
            return new List<ObjectDTO>(GetGroupsByCol(GroupColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            GroupDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Nhóm người dùng có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì nhóm người dùng duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static GroupDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // An empty extracted code returns null before any query runs.
            if (code.Length == 0)
                return null;
            GroupDTO dto = GetGroupByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            GroupDT.SearchText(code, out table);
            IList<GroupDTO> lst = UnPack(table);
            // Only a single partial match is accepted. Two groups that both contain the text give
            // null, just as no match does.
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            // The ID is generated after validation and is not reset on rollback, so a retried Save
            // inserts under the same ID.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // The audit runs only if the insert returned true, because && short-circuits. Either
            // failure lands on the rollback.
            if (GroupDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Group", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm nhóm người dùng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // Loading the current row outside the transaction rejects a missing ID early and
            // supplies the before-values to AuditDiff.Of.
            GroupDTO old = GetGroupByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy nhóm người dùng");
                return false;
            }
            DBAccess.BeginTrans();
            if (GroupDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Group", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật nhóm người dùng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa nhóm người dùng; từ chối (errs) khi nhóm còn người dùng hoặc còn được phân quyền.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The check happens before BeginTrans, so a refused delete never opens a transaction.
            // On success errs is not touched.
            if (GroupDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa nhóm người dùng vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (GroupDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Group", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa nhóm người dùng không thành công";
            return false;
        }
        #endregion

        #region Users
        /// <summary>
        /// Người dùng thuộc nhóm groupID.
        /// </summary>
        public static IList<AppUserDTO> GetUsersOfGroup(Guid groupID)
        {
            string[][] table;
            GroupDT.GetUsersOfGroup(groupID.ToString(), out table);
            // Rows are decoded by AppUser.UnPack, so GroupDT.GetUsersOfGroup must return columns
            // in the order that method reads.
            return AppUser.UnPack(table);
        }

        /// <summary>
        /// Thay danh sách người dùng của nhóm groupID bằng userIDs (cùng nhật ký, trong một giao dịch).
        /// </summary>
        public static bool SaveUsersOfGroup(Guid groupID, IList<Guid> userIDs)
        {
            DBAccess.BeginTrans();
            // All existing members are deleted first, then each ID is inserted, so the result is
            // exactly userIDs. An empty list leaves the group with no users.
            bool ok = GroupDT.DeleteUsersOfGroup(groupID.ToString());
            foreach (Guid userID in userIDs)
                ok = ok && GroupDT.InsertUserOfGroup(groupID.ToString(), userID.ToString());
            // The audit detail lists the new member IDs joined by ", ". For example, two users
            // give "\r\nUsers: id1, id2", and an empty list gives "\r\nUsers: " with nothing after
            // it.
            if (ok && SecurityManager.Audit(ObjectCommand.Update, "Group", groupID, "\r\nUsers: " + string.Join(", ", userIDs)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }

        /// <summary>
        /// true khi người dùng userID thuộc nhóm có mã groupCode.
        /// </summary>
        public static bool IsUserInGroup(Guid userID, string groupCode)
        {
            string[][] table;
            // The result is true only when the query succeeds, returns at least one row, and the
            // first cell holds a count above zero. A count of 0, a null table or an empty table
            // all give false.
            return GroupDT.CountGroupsOfUserByCode(userID.ToString(), groupCode, out table) && table != null && table.Length > 0
                && DBToVarConverter.ToInt32(table[0][0]) > 0;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với nhóm người dùng khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            GroupDTO other = GetGroupByCode(_obj.Code);
            // When the found group has the caller's own ID, it is the record being edited and
            // passes. Any other group holding the same code causes rejection.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã nhóm người dùng đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
