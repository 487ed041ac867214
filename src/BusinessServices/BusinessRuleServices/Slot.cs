using System;
using System.Collections.Generic;
using System.Linq;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ slot (CUT phát vào một thứ trong một khoảng ngày): kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một
    /// giao dịch), tra cứu, giá và các spot đã đặt trong slot.
    /// </summary>
    public class Slot : global::BusinessObjects.BusinessObject
    {
        #region Fields
        SlotDTO _obj;
        #endregion

        #region Constructors
        public Slot()
        {
        }

        public Slot(ObjectDTO dto)
        {
            _obj = (SlotDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("SubBlockID", "Block con"));
            AddRule(new ValidateRequired("PriceID", "Bảng giá"));
            AddRule(new ValidateRange("WeekDay", "Thứ", 0, 6, ValidationOperator.GreaterThanEqual, ValidationDataType.Integer));
            AddRule(new ValidateCompare("StartDate", "EndDate", "Ngày áp dụng từ phải nhỏ hơn hoặc bằng ngày áp dụng đến",
                ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        private static IList<SlotDTO> UnPack(string[][] table)
        {
            IList<SlotDTO> lst = new List<SlotDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                SlotDTO obj = new SlotDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.SubBlockID = DBToVarConverter.ToGuid(table[i][1]);
                obj.PriceID = DBToVarConverter.ToGuid(table[i][2]);
                obj.PriorityPolicyID = DBToVarConverter.ToGuid(table[i][3]);
                obj.WeekDay = DBToVarConverter.ToInt16(table[i][4]);
                obj.StartDate = DBToVarConverter.ToDateTime(table[i][5]);
                obj.EndDate = DBToVarConverter.ToDateTime(table[i][6]);
                obj.IssueDate = DBToVarConverter.ToDateTime(table[i][7]);
                obj.Description = DBToVarConverter.ToString(table[i][8]);
                obj.ProgramID = DBToVarConverter.ToGuid(table[i][9]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 10 giá trị theo thứ tự SlotColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(SlotDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.SubBlockID.ToString(), obj.PriceID.ToString(), obj.PriorityPolicyID.ToString(), obj.WeekDay.ToString(), obj.StartDate.ToString(), obj.EndDate.ToString(), obj.IssueDate.ToString(), obj.Description, obj.ProgramID.ToString() };
        }
        #endregion

        #region CommonFunctions
        private static IList<SlotDTO> GetSlotsByCol(SlotColumns col, string value)
        {
            if (value == null && col != SlotColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            SlotDT.GetSlotsByCol(col, value, out table);
            return UnPack(table);
        }

        private static SlotDTO First(IList<SlotDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static SlotDTO GetSlotByID(Guid id)
        {
            return First(GetSlotsByCol(SlotColumns.ID, id.ToString()));
        }

        public static IList<ObjectDTO> GetSlotList()
        {
            return new List<ObjectDTO>(GetSlotsByCol(SlotColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            SlotDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        public static IList<SlotDTO> GetSlotsBySubBlockID(Guid subBlockID)
        {
            return GetSlotsByCol(SlotColumns.SubBlockID, subBlockID.ToString());
        }

        /// <summary>
        /// Như GetSlotsBySubBlockID.
        /// </summary>
        public static IList<SlotDTO> GetSlotOfSubBlock(Guid subBlockID)
        {
            return GetSlotsBySubBlockID(subBlockID);
        }

        /// <summary>
        /// Slot của block con tên cutName áp dụng vào ngày date (cùng thứ, trong khoảng ngày; slot ban hành sau
        /// cùng khi có nhiều); null khi không có.
        /// </summary>
        internal static Slot GetSlotOfCUT(string cutName, DateTime date)
        {
            string[][] table;
            SlotDT.GetSlotsOfCUTOnDate(cutName ?? "", ((short)date.DayOfWeek).ToString(), date.Date.ToString(), out table);
            SlotDTO dto = First(UnPack(table));
            return dto == null ? null : new Slot(dto);
        }

        /// <summary>
        /// true khi block con tên cutName có slot áp dụng vào ngày date.
        /// </summary>
        public static bool ExistThisSlot(string cutName, DateTime date)
        {
            return GetSlotOfCUT(cutName, date) != null;
        }

        /// <summary>
        /// Các spot của lịch book bookID trong slot này ngày date, theo Ord.
        /// </summary>
        public IList<SpotDTO> GetBookedSpotsInSlotByDate(DateTime date, Guid bookID)
        {
            string[][] table;
            SpotDT.GetSpotBySlotIDAndDate(_obj.ID.ToString(), date.ToString(), bookID.ToString(), out table);
            return Spot.UnPack<SpotDTO>(table).OrderBy(s => s.Ord).ToList();
        }

        /// <summary>
        /// Các spot của slot slotID ngày date, theo Ord.
        /// </summary>
        public static IList<SpotDTO> GetBookedSpotsInSlotByDateOrder(Guid slotID, DateTime date)
        {
            string[][] table;
            SpotDT.GetBookedSpotsInSlotByDateOrder(slotID.ToString(), date.ToString(), out table);
            return Spot.UnPack<SpotDTO>(table);
        }

        /// <summary>
        /// Mã bảng giá của slot; "" khi không có.
        /// </summary>
        public string GetPriceCode()
        {
            PriceDTO price = Price.GetPriceByID(_obj.PriceID);
            return price == null ? "" : price.Code;
        }

        /// <summary>
        /// Mã chính sách giá ưu tiên của slot; "" khi không có.
        /// </summary>
        public string GetPriorityCode()
        {
            PriorityPolicyDTO policy = PriorityPolicy.GetPriorityPolicyByID(_obj.PriorityPolicyID);
            return policy == null ? "" : policy.Code;
        }

        /// <summary>
        /// Giá và giá ưu tiên của một spot băng tapeID ở vị trí pos, theo bảng giá và chính sách ưu tiên của slot.
        /// </summary>
        public void GetPriceOfSpot(Guid tapeID, char pos, out decimal price, out decimal priorityPrice)
        {
            new Price(_obj.PriceID).GetPriceOfSpot(tapeID, pos, out price, out priorityPrice, _obj.PriorityPolicyID);
        }

        /// <summary>
        /// Thời lượng (giây) còn lại ngày date của block con của slot: maxDur, thời lượng tối đa của block con,
        /// trừ thời lượng các băng đã đặt trong block con ngày đó.
        /// </summary>
        public int GetRemainDur(DateTime date, out int maxDur)
        {
            SubBlockDTO sub = SubBlock.GetSubBlockByID(_obj.SubBlockID);
            maxDur = sub == null ? 0 : sub.MaxDuration;
            return maxDur - SubBlock.GetBookedDur(SubBlockColumns.ID, _obj.SubBlockID, Guid.Empty, date, date, false);
        }

        /// <summary>
        /// Spot mới trong slot này: ID mới, vị trí 'A', ghi chú rỗng, giá 0, Policty và Priority 0; người gọi điền
        /// phần còn lại.
        /// </summary>
        public SpotDTO CreateSpot()
        {
            SpotDTO spot = new SpotDTO();
            spot.ID = Guid.NewGuid();
            spot.SlotID = _obj.ID;
            spot.Position = 'A';
            spot.Note = "";
            return spot;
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
            if (SlotDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Slot", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm slot không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            SlotDTO old = GetSlotByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy slot");
                return false;
            }
            DBAccess.BeginTrans();
            if (SlotDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Slot", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật slot không thành công");
            return false;
        }

        /// <summary>
        /// Xóa slot; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            if (SlotDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa slot vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (SlotDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Slot", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa slot không thành công";
            return false;
        }
        #endregion
    }
}
