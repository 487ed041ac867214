/*
 * Business rules for one block: an instance wraps a BlockDTO, validates it and writes it with Save
 * or Update, while static members read, search and delete blocks. Reads come back from BlockDT as
 * string tables that UnPack turns into DTOs, and writes go the other way through Pack, so the two
 * column orders must match. Each write opens a DBAccess transaction, makes the data change, then
 * calls SecurityManager.Audit, and commits only when both return true. Booked-duration totals are
 * handed to SubBlock.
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
    /// Nghiệp vụ block: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu và thời lượng khách hàng
    /// đã đặt trong block.
    /// </summary>
    public class Block : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Same object as _dtoObj, typed as BlockDTO. Save, Update and Validate dereference it, so
        /// they need the DTO constructor, because the parameterless one leaves it null.
        /// </summary>
        BlockDTO _obj;
        #endregion

        #region Constructors
        public Block()
        {
        }

        public Block(ObjectDTO dto)
        {
            // Any DTO that is not a BlockDTO makes this cast throw InvalidCastException.
            _obj = (BlockDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateRequired("DaySessionID", "Buổi"));
            AddRule(new ValidateRequired("BlockGroupID", "Nhóm block"));
            AddRule(new ValidateRange("MaxBookDuration", "Thời lượng tối đa", 1, 86400, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            // The two values are compared as dates with LessThanEqual, so a block valid from and
            // to the same day passes.
            AddRule(new ValidateCompare("ValidFrom", "ValidTo", "Ngày hiệu lực từ phải nhỏ hơn hoặc bằng ngày hiệu lực đến",
                ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Fields are read by fixed position, 0 to 16. A null table gives an empty list, never
        /// null, so callers can test Count directly.
        /// </summary>
        private static IList<BlockDTO> UnPack(string[][] table)
        {
            IList<BlockDTO> lst = new List<BlockDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                BlockDTO obj = new BlockDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.PrintedName = DBToVarConverter.ToString(table[i][3]);
                obj.DaySessionID = DBToVarConverter.ToGuid(table[i][4]);
                obj.BlockGroupID = DBToVarConverter.ToGuid(table[i][5]);
                obj.PriceID = DBToVarConverter.ToGuid(table[i][6]);
                obj.PriorityPolicyID = DBToVarConverter.ToGuid(table[i][7]);
                obj.MaxBookDuration = DBToVarConverter.ToInt32(table[i][8]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][9]);
                obj.ValidTo = DBToVarConverter.ToDateTime(table[i][10]);
                obj.Status = DBToVarConverter.ToInt16(table[i][11]);
                obj.Discount = DBToVarConverter.ToInt16(table[i][12]);
                obj.Description = DBToVarConverter.ToString(table[i][13]);
                obj.IsGolden = DBToVarConverter.ToBoolean(table[i][14]);
                obj.StartTime = DBToVarConverter.ToDateTime(table[i][15]);
                obj.EndTime = DBToVarConverter.ToDateTime(table[i][16]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 17 giá trị theo thứ tự BlockColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(BlockDTO obj)
        {
            // Numbers, dates and bools go out as their default ToString text, and dates use the
            // current culture's format. Swapping two entries would store a field in another
            // field's column without any error.
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.PrintedName, obj.DaySessionID.ToString(), obj.BlockGroupID.ToString(), obj.PriceID.ToString(), obj.PriorityPolicyID.ToString(), obj.MaxBookDuration.ToString(), obj.ValidFrom.ToString(), obj.ValidTo.ToString(), obj.Status.ToString(), obj.Discount.ToString(), obj.Description, obj.IsGolden.ToString(), obj.StartTime.ToString(), obj.EndTime.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<BlockDTO> GetBlocksByCol(BlockColumns col, string value)
        {
            // Only BlockColumns.All accepts a null value. Lookups by code pass code ?? "" so that
            // a null code becomes a query for the empty code instead of reaching this exception.
            if (value == null && col != BlockColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            BlockDT.GetBlocksByCol(col, value, out table);
            return UnPack(table);
        }

        private static BlockDTO First(IList<BlockDTO> lst)
        {
            // If several rows match, only the first is used.
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static BlockDTO GetBlockByID(Guid id)
        {
            return First(GetBlocksByCol(BlockColumns.ID, id.ToString()));
        }

        public static BlockDTO GetBlockByCode(string code)
        {
            return First(GetBlocksByCol(BlockColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetBlockList()
        {
            return new List<ObjectDTO>(GetBlocksByCol(BlockColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            BlockDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Block có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì block duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static BlockDTO Search(string txt)
        {
            // Text that yields an empty code returns null before any database call.
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            BlockDTO dto = GetBlockByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            BlockDT.SearchText(code, out table);
            IList<BlockDTO> lst = UnPack(table);
            // Zero or several partial matches both give null, so an ambiguous fragment never picks
            // a block at random. An exact code match above wins first.
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Các block của buổi daySessionID, theo giờ bắt đầu.
        /// </summary>
        public IList<BlockDTO> GetBlocksByDaySessionID(Guid daySessionID)
        {
            // The list is sorted in memory after the query. OrderBy is stable, so blocks with
            // equal StartTime keep the order the data layer returned.
            return GetBlocksByCol(BlockColumns.DaySessionID, daySessionID.ToString()).OrderBy(b => b.StartTime).ToList();
        }

        /// <summary>
        /// Số giây băng khách hàng customerID đã đặt (spot còn hiệu lực) trong block blockID từ ngày from đến
        /// hết ngày to.
        /// </summary>
        public static int GetBookTimeOfCusInTimeRange(Guid blockID, Guid customerID, DateTime from, DateTime to)
        {
            // This method and the next differ only in the last flag, false here and true there.
            return SubBlock.GetBookedDur(SubBlockColumns.BlockID, blockID, customerID, from, to, false);
        }

        /// <summary>
        /// Như GetBookTimeOfCusInTimeRange, chỉ tính các spot ưu tiên (vị trí khác 'A').
        /// </summary>
        public static int GetBookPriTimeOfCusInTimeRange(Guid blockID, Guid customerID, DateTime from, DateTime to)
        {
            return SubBlock.GetBookedDur(SubBlockColumns.BlockID, blockID, customerID, from, to, true);
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validate runs while a new block's ID may still be Guid.Empty, so any stored block
            // with the same code counts as a clash.
            if (!Validate())
                return false;
            // A caller-supplied ID is kept, and a new Guid is written into the caller's own DTO.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            // && short-circuits: a failed insert skips the audit, and either failure falls through
            // to the rollback.
            if (BlockDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Block", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // The failure is reported through the same ValidationErrors list that Validate fills.
            ValidationErrors.Add("Thêm block không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row is read before the transaction, both to confirm the block exists and
            // to give AuditDiff the stored values.
            BlockDTO old = GetBlockByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy block");
                return false;
            }
            DBAccess.BeginTrans();
            // An update that changes no property is still written and audited, with an empty diff.
            if (BlockDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Block", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật block không thành công");
            return false;
        }

        /// <summary>
        /// Xóa block; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // This check runs before the transaction, so a block in use returns false without
            // changing anything.
            if (BlockDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa block vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (BlockDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Block", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa block không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với block khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            BlockDTO other = GetBlockByCode(_obj.Code);
            // Finding the code on the block's own ID is no clash. Updating block X without
            // changing its code passes, while another block, or a new one, using X's code is
            // rejected.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã block đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
