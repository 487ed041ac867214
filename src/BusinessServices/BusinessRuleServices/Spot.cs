using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ spot (một lần phát của lịch book trong một slot, một ngày); câu lệnh SQL ở SpotDT.
    /// </summary>
    public class Spot : global::BusinessObjects.BusinessObject
    {
        #region Constructors
        public Spot()
        {
        }
        #endregion

        #region Convert
        /// <summary>
        /// Các dòng theo thứ tự SpotColumns (17 cột đầu); bảng null cho danh sách rỗng.
        /// </summary>
        internal static IList<T> UnPack<T>(string[][] table) where T : SpotDTO, new()
        {
            IList<T> lst = new List<T>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                T obj = new T();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.BookScheudlerID = DBToVarConverter.ToGuid(table[i][1]);
                obj.SlotID = DBToVarConverter.ToGuid(table[i][2]);
                obj.BookDate = DBToVarConverter.ToDateTime(table[i][3]);
                obj.Position = DBToVarConverter.ToString(table[i][4]).FirstOrDefault();
                obj.Ord = DBToVarConverter.ToInt16(table[i][5]);
                obj.Note = DBToVarConverter.ToString(table[i][6]);
                obj.Amount = DBToVarConverter.ToDecimal(table[i][7]);
                obj.PriorityAmount = DBToVarConverter.ToDecimal(table[i][8]);
                obj.IsBroadcast = DBToVarConverter.ToBoolean(table[i][9]);
                obj.Status = DBToVarConverter.ToInt16(table[i][10]);
                obj.ScheduleTime = DBToVarConverter.ToDateTime(table[i][11]);
                obj.BroadcastTime = DBToVarConverter.ToDateTime(table[i][12]);
                obj.Policty = DBToVarConverter.ToInt16(table[i][13]);
                obj.Priority = DBToVarConverter.ToInt16(table[i][14]);
                obj.Pending = DBToVarConverter.ToBoolean(table[i][15]);
                obj.GPRP = DBToVarConverter.ToDecimal(table[i][16]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 17 giá trị theo thứ tự SpotColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(SpotDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.BookScheudlerID.ToString(), obj.SlotID.ToString(), obj.BookDate.ToString(), obj.Position.ToString(),
                obj.Ord.ToString(), obj.Note, obj.Amount.ToString(), obj.PriorityAmount.ToString(), obj.IsBroadcast.ToString(), obj.Status.ToString(),
                obj.ScheduleTime.ToString(), obj.BroadcastTime.ToString(), obj.Policty.ToString(), obj.Priority.ToString(), obj.Pending.ToString(), obj.GPRP.ToString() };
        }
        #endregion

        #region Get Region
        /// <summary>
        /// Spot có ID id (trạng thái 0-5); null khi không có.
        /// </summary>
        public static SpotDTO GetSpot(Guid id)
        {
            string[][] table;
            SpotDT.GetSpotsByCol(SpotColumns.ID, id.ToString(), out table);
            return UnPack<SpotDTO>(table).FirstOrDefault();
        }

        /// <summary>
        /// Như GetSpot.
        /// </summary>
        public SpotDTO GetSpotByID(Guid id)
        {
            return GetSpot(id);
        }

        /// <summary>
        /// Mọi spot của lịch book, theo CUT, thứ, ngày và thứ tự.
        /// </summary>
        public static IList<SpotDTO> GetSpotsOfBookSch(Guid bookID)
        {
            string[][] table;
            SpotDT.GetSpotsOfBookSch(bookID.ToString(), out table);
            return UnPack<SpotDTO>(table);
        }

        /// <summary>
        /// Các spot (trạng thái 0-5) của lịch book trong CUT có tên subName, theo thứ tự.
        /// </summary>
        public static IList<SpotDTO> GetSpotBySubOfBook(string subName, Guid bookID)
        {
            string[][] table;
            SpotDT.GetSpotBySubOfBook(subName, bookID.ToString(), out table);
            return UnPack<SpotDTO>(table);
        }

        /// <summary>
        /// Các spot hợp lệ của hợp đồng GRP ngày date trong CUT cut, của băng có mã hoặc chiến dịch tapeCode.
        /// </summary>
        public static IList<SpotBookGRPDTO> FindSpotBookGRPInCUT(DateTime date, string cut, string tapeCode)
        {
            string[][] table;
            SpotDT.FindSpotBookGRPInCUT(date.ToString(), cut, tapeCode, out table);
            return UnPack<SpotBookGRPDTO>(table);
        }

        /// <summary>
        /// Các spot hợp lệ của hợp đồng GRP trong tháng của date.
        /// </summary>
        public static IList<SpotDTO> GetGRPSpotsOfMonth(DateTime date)
        {
            DateTime from = new DateTime(date.Year, date.Month, 1);
            string[][] table;
            SpotDT.GetGRPSpotsOfMonth(from.ToString(), from.AddMonths(1).AddSeconds(-1).ToString(), out table);
            return UnPack<SpotDTO>(table);
        }

        /// <summary>
        /// Spot còn hiệu lực (trạng thái 0-5, như các danh sách của SpotDT).
        /// </summary>
        public static bool IsActiveSpot(SpotDTO spot)
        {
            return spot.Status >= 0 && spot.Status <= 5;
        }

        /// <summary>
        /// Số spot còn hiệu lực trong spots, dạng chữ để hiện trên lưới book.
        /// </summary>
        public static string GetNumOfActive(IList<SpotDTO> spots)
        {
            return spots.Count(IsActiveSpot).ToString();
        }

        /// <summary>
        /// Ký tự lưu ở cột Position: 'A', 'P' (A chờ ưu tiên), '1'-'3', 'D'-'F'; ' ' khi chưa chọn.
        /// </summary>
        public static char PositionToChar(SpotPos pos)
        {
            switch (pos)
            {
                case SpotPos.PosA: return 'A';
                case SpotPos.PosAP: return 'P';
                case SpotPos.Pos1: return '1';
                case SpotPos.Pos2: return '2';
                case SpotPos.Pos3: return '3';
                case SpotPos.PosD: return 'D';
                case SpotPos.PosE: return 'E';
                case SpotPos.PosF: return 'F';
            }
            return ' ';
        }
        #endregion

        #region BusinessObject Members
        /// <summary>
        /// Thêm spot (thứ tự do nơi gọi chọn), cập nhật số spot của lịch book và ghi nhật ký, trong một giao dịch.
        /// </summary>
        public static bool AddSpot(SpotDTO spot)
        {
            if (spot.ID == Guid.Empty)
                spot.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            if (SpotDT.Insert(Pack(spot)) && BookSchedulerDT.UpdateSpotCount(spot.BookScheudlerID.ToString())
                && SecurityManager.Audit(ObjectCommand.Create, "Spot", spot.ID, string.Format("\r\nBookScheduler: {0}, BookDate: {1:dd/MM/yyyy}", spot.BookScheudlerID, spot.BookDate)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }

        /// <summary>
        /// Xóa spot spotID của lịch book bookID, cập nhật số spot của lịch book và ghi nhật ký, trong một giao dịch.
        /// </summary>
        public static bool DeleteByID(Guid spotID, Guid bookID)
        {
            DBAccess.BeginTrans();
            if (SpotDT.DeleteByID(spotID.ToString()) && BookSchedulerDT.UpdateSpotCount(bookID.ToString())
                && SecurityManager.Audit(ObjectCommand.Delete, "Spot", spotID, "\r\nBookScheduler: " + bookID))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }

        /// <summary>
        /// Ghi mọi cột của spot, kể cả thứ tự (trong giao dịch của nơi gọi nếu có).
        /// </summary>
        public static bool UpdateWithOrdByID(Guid id, SpotDTO spot)
        {
            return SpotDT.UpdateByID(id.ToString(), Pack(spot));
        }

        /// <summary>
        /// Ghi mọi cột của spot trừ thứ tự.
        /// </summary>
        public static bool UpdateInfo(Guid id, SpotDTO spot)
        {
            return SpotDT.UpdateSpotInfo(id.ToString(), Pack(spot));
        }

        /// <summary>
        /// Ghi mọi cột của spot rồi tính lại giá và giá ưu tiên của nó theo slot, băng hình và vị trí
        /// (dbo.calPriceSpot, dbo.calPriorityPriceSpot).
        /// </summary>
        public static bool UpdateInfoAndPrice(SpotDTO spot)
        {
            return SpotDT.UpdateSpotInfoAndPriceByID(spot.ID.ToString(), Pack(spot));
        }

        /// <summary>
        /// Ghi GPRP và giá gross của spot.
        /// </summary>
        public static bool UpdateGPRP(Guid id, decimal gprp, decimal gross)
        {
            return SpotDT.UpdateGPRP(id.ToString(), gprp.ToString(), gross.ToString());
        }

        /// <summary>
        /// Ghi trạng thái đã phát của spot.
        /// </summary>
        public static bool UpdateBroadcastStatus(Guid id, bool isBroadcast)
        {
            return SpotDT.UpdateBroadcastStatus(id.ToString(), isBroadcast.ToString());
        }
        #endregion
    }
}
