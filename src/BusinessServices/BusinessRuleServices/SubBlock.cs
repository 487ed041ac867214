using System;
using System.Collections.Generic;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ block con (CUT): kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu, slot theo
    /// ngày và thời lượng đã đặt.
    /// </summary>
    public class SubBlock : global::BusinessObjects.BusinessObject
    {
        #region Fields
        SubBlockDTO _obj;
        #endregion

        #region Constructors
        public SubBlock()
        {
        }

        public SubBlock(ObjectDTO dto)
        {
            _obj = (SubBlockDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateRequired("BlockID", "Block"));
            AddRule(new ValidateRange("MaxDuration", "Thời lượng tối đa", 1, 86400, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            AddRule(new ValidateCompare("StartDate", "EndDate", "Ngày bắt đầu phải nhỏ hơn hoặc bằng ngày kết thúc",
                ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        private static IList<SubBlockDTO> UnPack(string[][] table)
        {
            IList<SubBlockDTO> lst = new List<SubBlockDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                SubBlockDTO obj = new SubBlockDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.PrintedName = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.BlockID = DBToVarConverter.ToGuid(table[i][3]);
                obj.Order = DBToVarConverter.ToInt16(table[i][4]);
                obj.MaxDuration = DBToVarConverter.ToInt32(table[i][5]);
                obj.StartDate = DBToVarConverter.ToDateTime(table[i][6]);
                obj.EndDate = DBToVarConverter.ToDateTime(table[i][7]);
                obj.Status = DBToVarConverter.ToInt16(table[i][8]);
                obj.StartTime = DBToVarConverter.ToDateTime(table[i][9]);
                obj.EndTime = DBToVarConverter.ToDateTime(table[i][10]);
                obj.PriceID = DBToVarConverter.ToGuid(table[i][11]);
                obj.PriorityPolicyID = DBToVarConverter.ToGuid(table[i][12]);
                obj.Description = DBToVarConverter.ToString(table[i][13]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 14 giá trị theo thứ tự SubBlockColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(SubBlockDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.PrintedName, obj.Name, obj.BlockID.ToString(), obj.Order.ToString(), obj.MaxDuration.ToString(), obj.StartDate.ToString(), obj.EndDate.ToString(), obj.Status.ToString(), obj.StartTime.ToString(), obj.EndTime.ToString(), obj.PriceID.ToString(), obj.PriorityPolicyID.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<SubBlockDTO> GetSubBlocksByCol(SubBlockColumns col, string value)
        {
            if (value == null && col != SubBlockColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            SubBlockDT.GetSubBlocksByCol(col, value, out table);
            return UnPack(table);
        }

        private static SubBlockDTO First(IList<SubBlockDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static SubBlockDTO GetSubBlockByID(Guid id)
        {
            return First(GetSubBlocksByCol(SubBlockColumns.ID, id.ToString()));
        }

        /// <summary>
        /// Block con có tên name; null khi không có.
        /// </summary>
        public static SubBlockDTO GetSubBlockByName(string name)
        {
            return First(GetSubBlocksByCol(SubBlockColumns.Name, name ?? ""));
        }

        /// <summary>
        /// Như GetSubBlockByName.
        /// </summary>
        public SubBlockDTO GetByName(string name)
        {
            return GetSubBlockByName(name);
        }

        public static IList<SubBlockDTO> GetSubBlockByBlockID(Guid blockID)
        {
            return GetSubBlocksByCol(SubBlockColumns.BlockID, blockID.ToString());
        }

        /// <summary>
        /// Các block con của block blockID có hiệu lực giao với khoảng from–to, theo giờ bắt đầu, thứ tự và tên.
        /// </summary>
        public IList<SubBlockDTO> GetSubBlocksInBlock(DateTime from, DateTime to, Guid blockID)
        {
            string[][] table;
            SubBlockDT.GetSubBlocksInBlock(blockID.ToString(), from.ToString(), to.ToString(), out table);
            return UnPack(table);
        }

        /// <summary>
        /// Slot của block con tên cutName áp dụng vào ngày date; null khi không có.
        /// </summary>
        public static Slot GetSlot(string cutName, DateTime date)
        {
            return Slot.GetSlotOfCUT(cutName, date);
        }

        /// <summary>
        /// Số giây băng khách hàng customerID đã đặt (spot còn hiệu lực) trong block con subBlockID ngày date.
        /// </summary>
        public static int GetBookDurOfCus(Guid customerID, Guid subBlockID, DateTime date)
        {
            return GetBookedDur(SubBlockColumns.ID, subBlockID, customerID, date, date, false);
        }

        /// <summary>
        /// Như GetBookDurOfCus, chỉ tính các spot ưu tiên (vị trí khác 'A').
        /// </summary>
        public static int GetBookPriOfCus(Guid customerID, Guid subBlockID, DateTime date)
        {
            return GetBookedDur(SubBlockColumns.ID, subBlockID, customerID, date, date, true);
        }

        /// <summary>
        /// Tổng thời lượng băng (giây) của các spot còn hiệu lực (trạng thái 0, 1, 4) từ ngày from đến hết ngày to
        /// trong các block con có cột col (ID hoặc BlockID) bằng id; chỉ của khách hàng customerID khi khác
        /// Guid.Empty, chỉ các spot ưu tiên khi priorityOnly.
        /// </summary>
        internal static int GetBookedDur(SubBlockColumns col, Guid id, Guid customerID, DateTime from, DateTime to, bool priorityOnly)
        {
            string[][] table;
            SubBlockDT.GetBookedDur(col, id.ToString(), customerID == Guid.Empty ? null : customerID.ToString(),
                from.Date.ToString(), to.Date.AddDays(1).ToString(), priorityOnly, out table);
            return table != null && table.Length > 0 ? (int)DBToVarConverter.ToDecimal(table[0][0]) : 0;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            if (SubBlockDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "SubBlock", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm block con không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            SubBlockDTO old = GetSubBlockByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy block con");
                return false;
            }
            DBAccess.BeginTrans();
            if (SubBlockDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "SubBlock", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật block con không thành công");
            return false;
        }

        /// <summary>
        /// Xóa block con; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            if (SubBlockDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa block con vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (SubBlockDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "SubBlock", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa block con không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi tên không được trùng với block con khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            SubBlockDTO other = GetSubBlockByName(_obj.Name);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Tên block con đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
