/*
 * Business rules for one block group, following the same pattern as blocks: an instance wraps a
 * BlockGroupDTO, validates it against the required Code and Name plus code uniqueness, and saves
 * or updates it, while static members read, search and delete. BlockGroupDT returns string tables
 * that UnPack turns into DTOs, and Pack writes values back in the same order. Every write pairs
 * the data change with SecurityManager.Audit in one DBAccess transaction and commits only if both
 * succeed.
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
    /// Nghiệp vụ nhóm block: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class BlockGroup : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Same object as _dtoObj, typed. It stays null when the parameterless constructor is used,
        /// so Save, Update and Validate need the DTO constructor.
        /// </summary>
        BlockGroupDTO _obj;
        #endregion

        #region Constructors
        public BlockGroup()
        {
        }

        public BlockGroup(ObjectDTO dto)
        {
            // This cast throws InvalidCastException for any DTO that is not a BlockGroupDTO.
            _obj = (BlockGroupDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Column 1 is Name and column 2 is Code, the reverse of the block table's order, and Pack
        /// follows the same order. A null table gives an empty list.
        /// </summary>
        private static IList<BlockGroupDTO> UnPack(string[][] table)
        {
            IList<BlockGroupDTO> lst = new List<BlockGroupDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                BlockGroupDTO obj = new BlockGroupDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Name = DBToVarConverter.ToString(table[i][1]);
                obj.Code = DBToVarConverter.ToString(table[i][2]);
                obj.PrintedName = DBToVarConverter.ToString(table[i][3]);
                obj.Status = DBToVarConverter.ToInt16(table[i][4]);
                obj.Description = DBToVarConverter.ToString(table[i][5]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 6 giá trị theo thứ tự BlockGroupColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(BlockGroupDTO obj)
        {
            // Status goes out as its number text. Swapping Name and Code here would store each in
            // the other's column without an error.
            return new string[] { obj.ID.ToString(), obj.Name, obj.Code, obj.PrintedName, obj.Status.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<BlockGroupDTO> GetBlockGroupsByCol(BlockGroupColumns col, string value)
        {
            // Only BlockGroupColumns.All accepts a null value. Lookups by code pass code ?? "" to
            // avoid this exception.
            if (value == null && col != BlockGroupColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            BlockGroupDT.GetBlockGroupsByCol(col, value, out table);
            return UnPack(table);
        }

        private static BlockGroupDTO First(IList<BlockGroupDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static BlockGroupDTO GetBlockGroupByID(Guid id)
        {
            return First(GetBlockGroupsByCol(BlockGroupColumns.ID, id.ToString()));
        }

        public static BlockGroupDTO GetBlockGroupByCode(string code)
        {
            return First(GetBlockGroupsByCol(BlockGroupColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetBlockGroupList()
        {
            return new List<ObjectDTO>(GetBlockGroupsByCol(BlockGroupColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            BlockGroupDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Nhóm block có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì nhóm block duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static BlockGroupDTO Search(string txt)
        {
            // An empty code from the text returns null with no database call.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            BlockGroupDTO dto = GetBlockGroupByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            BlockGroupDT.SearchText(code, out table);
            IList<BlockGroupDTO> lst = UnPack(table);
            // Several partial matches give null just as none do, so an ambiguous fragment never
            // picks a group.
            return lst.Count == 1 ? lst[0] : null;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs before a new group gets its ID, so any stored group with the same code
            // counts as a clash.
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // Short-circuiting means a failed insert skips the audit, and either failure rolls
            // back.
            if (BlockGroupDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "BlockGroup", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm nhóm block không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction, to confirm the group exists and to
            // supply the old values for AuditDiff.
            BlockGroupDTO old = GetBlockGroupByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy nhóm block");
                return false;
            }
            DBAccess.BeginTrans();
            // The audit text holds one line per property whose string form changed, and it is
            // empty when nothing changed.
            if (BlockGroupDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "BlockGroup", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật nhóm block không thành công");
            return false;
        }

        /// <summary>
        /// Xóa nhóm block; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs before the transaction, so a group in use is refused with
            // nothing changed.
            if (BlockGroupDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa nhóm block vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (BlockGroupDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "BlockGroup", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa nhóm block không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với nhóm block khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            BlockGroupDTO other = GetBlockGroupByCode(_obj.Code);
            // Matching the group's own ID is not a clash, but a different group, or a new one,
            // with this code is.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã nhóm block đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
