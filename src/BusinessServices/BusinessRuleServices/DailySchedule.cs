using System;
using System.Collections.Generic;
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
    /// Nghiệp vụ lịch phát sóng ngày của kênh: thêm, sửa, xóa (cùng nhật ký trong một giao dịch), chốt/mở chốt
    /// ngày, số liệu spot đã đặt trong ngày và lịch phát sóng chi tiết.
    /// </summary>
    public class DailySchedule : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// Trạng thái của ngày đã chốt lịch: không được đặt, sửa, xóa spot ngày đó.
        /// </summary>
        public const short LOCKED = 1;
        /// <summary>
        /// Trạng thái của ngày chưa chốt.
        /// </summary>
        private const short UNLOCKED = 0;
        DailyScheduleDTO _obj;
        #endregion

        #region Constructors
        public DailySchedule()
        {
        }

        public DailySchedule(ObjectDTO dto)
        {
            _obj = (DailyScheduleDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("ChanelID", "Kênh"));
        }
        #endregion

        #region Convert
        private static IList<DailyScheduleDTO> UnPack(string[][] table)
        {
            IList<DailyScheduleDTO> lst = new List<DailyScheduleDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                DailyScheduleDTO obj = new DailyScheduleDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.ChanelID = DBToVarConverter.ToGuid(table[i][1]);
                obj.Date = DBToVarConverter.ToDateTime(table[i][2]);
                obj.Status = DBToVarConverter.ToInt16(table[i][3]);
                obj.Description = DBToVarConverter.ToString(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 5 giá trị theo thứ tự DailyScheduleColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(DailyScheduleDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.ChanelID.ToString(), obj.Date.ToString(), obj.Status.ToString(), obj.Description ?? "" };
        }
        #endregion

        #region CommonFunctions
        private static IList<DailyScheduleDTO> GetDailySchedulesByCol(DailyScheduleColumns col, string value)
        {
            if (value == null && col != DailyScheduleColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            DailyScheduleDT.GetDailySchedulesByCol(col, value, out table);
            return UnPack(table);
        }

        private static DailyScheduleDTO First(IList<DailyScheduleDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }

        /// <summary>
        /// Ô [0][col] của kết quả dạng số nguyên; 0 khi không có dòng hoặc ô rỗng.
        /// </summary>
        private static int Cell(string[][] table, int col)
        {
            return table == null || table.Length == 0 ? 0 : (int)DBToVarConverter.ToDecimal(table[0][col]);
        }
        #endregion

        #region Get Region
        public static DailyScheduleDTO GetDailyScheduleByID(Guid id)
        {
            return First(GetDailySchedulesByCol(DailyScheduleColumns.ID, id.ToString()));
        }

        public static IList<ObjectDTO> GetDailyScheduleList()
        {
            return new List<ObjectDTO>(GetDailySchedulesByCol(DailyScheduleColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            DailyScheduleDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Lịch phát sóng ngày date của kênh có mã chanelCode; null khi chưa có.
        /// </summary>
        public static DailyScheduleDTO GetDailyScheduleByChanelAndDate(string chanelCode, DateTime date)
        {
            string[][] table;
            DailyScheduleDT.GetByChanelCodeAndDate(chanelCode ?? "", date.ToString(), out table);
            return First(UnPack(table));
        }

        /// <summary>
        /// Số spot còn hiệu lực của băng hình tapeID trong ngày date.
        /// </summary>
        public static int GetNumOfSpotInDate(DateTime date, Guid tapeID)
        {
            string[][] table;
            DailyScheduleDT.GetBookedInDate(false, tapeID.ToString(), date.ToString(), out table);
            return Cell(table, 0);
        }

        /// <summary>
        /// Tổng thời lượng (giây) các spot còn hiệu lực của băng hình tapeID trong ngày date.
        /// </summary>
        public static int GetBookedDurInDate(DateTime date, Guid tapeID)
        {
            string[][] table;
            DailyScheduleDT.GetBookedInDate(false, tapeID.ToString(), date.ToString(), out table);
            return Cell(table, 1);
        }

        /// <summary>
        /// Tổng thời lượng (giây) các spot còn hiệu lực của khách hàng customerID trong ngày date.
        /// </summary>
        public static int GetBookedDurInDateOfCustomer(DateTime date, Guid customerID)
        {
            string[][] table;
            DailyScheduleDT.GetBookedInDate(true, customerID.ToString(), date.ToString(), out table);
            return Cell(table, 1);
        }

        /// <summary>
        /// Số spot GẠT (AdType.GAT) còn hiệu lực trong CUT subBlockID ngày date.
        /// </summary>
        public static int GetGATNumInDateOfCUT(DateTime date, Guid subBlockID)
        {
            string[][] table;
            DailyScheduleDT.GetStyleNumInDateOfCUT(subBlockID.ToString(), date.ToString(), AdType.GAT, out table);
            return Cell(table, 0);
        }

        /// <summary>
        /// Lịch phát sóng chi tiết ngày date của kênh chanelCode: mỗi spot một dòng, các ô theo thứ tự
        /// DailySchOrdColumns; mảng rỗng khi không có spot.
        /// </summary>
        public static string[][] GetDailySchOrd(string chanelCode, DateTime date)
        {
            string[][] table;
            DailyScheduleDT.GetDailySchOrd(chanelCode ?? "", date.ToString(), out table);
            return table ?? new string[0][];
        }
        #endregion

        #region Lock
        /// <summary>
        /// Chốt lịch ngày date của kênh chanelCode (tạo lịch ngày khi chưa có); false khi không có kênh đó hoặc
        /// không ghi được.
        /// </summary>
        public static bool LockThisDate(string chanelCode, DateTime date)
        {
            DailyScheduleDTO dto = GetDailyScheduleByChanelAndDate(chanelCode, date);
            if (dto != null)
                return SetStatus(dto, LOCKED);
            ChanelDTO chanel = Chanel.GetChanelByCode(chanelCode);
            if (chanel == null)
                return false;
            dto = new DailyScheduleDTO { ID = Guid.NewGuid(), ChanelID = chanel.ID, Date = date.Date, Status = LOCKED, Description = "" };
            return new DailySchedule(dto).Save();
        }

        /// <summary>
        /// Mở chốt lịch ngày date của kênh chanelCode; true khi ngày đó chưa có lịch (không có gì để mở).
        /// </summary>
        public static bool UnLockThisDate(string chanelCode, DateTime date)
        {
            DailyScheduleDTO dto = GetDailyScheduleByChanelAndDate(chanelCode, date);
            return dto == null || SetStatus(dto, UNLOCKED);
        }

        private static bool SetStatus(DailyScheduleDTO dto, short status)
        {
            if (dto.Status == status)
                return true;
            dto.Status = status;
            return new DailySchedule(dto).Update();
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
            if (DailyScheduleDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "DailySchedule", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm lịch phát sóng không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            DailyScheduleDTO old = GetDailyScheduleByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy lịch phát sóng");
                return false;
            }
            DBAccess.BeginTrans();
            if (DailyScheduleDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "DailySchedule", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật lịch phát sóng không thành công");
            return false;
        }

        /// <summary>
        /// Xóa lịch phát sóng ngày (không bảng nào tham chiếu tới nó) cùng nhật ký, trong một giao dịch.
        /// </summary>
        public static bool DeleteByID(Guid id)
        {
            DBAccess.BeginTrans();
            if (DailyScheduleDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "DailySchedule", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mỗi kênh chỉ có một lịch phát sóng trong một ngày.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            ChanelDTO chanel = Chanel.GetChanelByID(_obj.ChanelID);
            DailyScheduleDTO other = chanel == null ? null : GetDailyScheduleByChanelAndDate(chanel.Code, _obj.Date);
            if (chanel == null || (other != null && other.ID != _obj.ID))
            {
                ValidationErrors.Add(chanel == null ? "Không tìm thấy kênh" : "Kênh đã có lịch phát sóng trong ngày này");
                return false;
            }
            return true;
        }
        #endregion
    }
}
