/*
 * Manages daily broadcast schedules and their spots: the standard list, search and edit calls are
 * passed to DailySchedule, and spot edits are saved through Spot. Prices are looked up again from
 * the slot's Price when UpdateSpot changes a position or when the six-argument SwapSpots moves two
 * spots between slots. Reordering within a subblock (SortAutomated, SortGat) goes through
 * SwapSpots, which writes the new Ord values in a transaction, and SwapRows then makes the same
 * swap in the caller's list so that later steps see the new order. Aired output is checked in two
 * ways: Compare pairs schedule rows with report rows by ad code and campaign, while
 * CompareEventlog first groups both the schedule and an event log into blocks and subblock groups
 * with GetDailyBlock and GetEventLogBlock, then compares tape codes. Both write BroadcastStatus
 * onto the caller's rows, and SaveSpotBroadcastStatus can then store the IsBroadcasted flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.BusinessServices.DataAccessServices;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using DevExpress.XtraEditors;


namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Extends UCManageInfoCtrl with the standard overrides for daily schedules, and adds spot
    /// ordering and broadcast checking that work on DailySchedulerOrderModel rows held by the
    /// caller. It has no instance fields of its own; Update and Add use only the inherited
    /// _validationErrors.
    /// </summary>
    public class UCManageDailyScheduleCtrl : UCManageInfoCtrl
    {
        /// <summary>
        /// Upper limit used by SortGat for GAT spots placed at the edges of one subblock.
        /// </summary>
        private const int MAX_GAT = 2;//Số quảng cáo GAT tối đa trong subblock
        public UCManageDailyScheduleCtrl()
        {
        }

        /// <summary>
        /// Resolves the channel by its code and asks Chanel whether the date is locked.
        /// IsThisDateLocked answers a similar question from the daily schedule's Status field
        /// instead.
        /// </summary>
        public bool IsLockedDate(String chanel, DateTime date)
        {
            ChanelDTO c = Chanel.GetChanelByCode(chanel);
            return Chanel.IsLocked(c, date);
        }

        #region Standard things
        /// <summary>
        /// Wraps the DTO in a DailySchedule business object, which validates and writes it. On
        /// failure the object's ValidationErrors are copied into the inherited _validationErrors so
        /// that the caller can show them. On success _validationErrors is left unchanged.
        /// </summary>
        public override bool Update(ObjectDTO obj)
        {
            DailySchedule dailySchedule = new DailySchedule(obj);
            if (dailySchedule.Update())
            {
                return true;

            }
            else
            {
                _validationErrors = dailySchedule.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as Update, but goes through Save for a new schedule.
        /// </summary>
        public override bool Add(ObjectDTO obj)
        {
            DailySchedule dailySchedule = new DailySchedule(obj);
            if (dailySchedule.Save())
            {
                return true;

            }
            else
            {
                _validationErrors = dailySchedule.ValidationErrors;
                return false;
            }
        }

        /// <summary>
        /// Deletion, listing and lookup by ID go straight to the static DailySchedule methods, with
        /// no validation step here.
        /// </summary>
        public override bool Delete(Guid SelectedID)
        {
            return DailySchedule.DeleteByID(SelectedID);
        }

        public override IList<ObjectDTO> GetDTOList()
        {
            return DailySchedule.GetDailyScheduleList();
        }

        public override ObjectDTO GetByID(Guid objID)
        {
            return DailySchedule.GetDailyScheduleByID(objID);

        }

        public override Type GetDTOType()
        {
            return typeof(DailyScheduleDTO);
        }
        #endregion

        /// <summary>
        /// Lookup by code is not offered by this controller; any call throws
        /// NotImplementedException.
        /// </summary>
        public override ObjectDTO GetByCode(string objCode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The filters are passed unchanged to DailySchedule.Search.
        /// </summary>
        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            return DailySchedule.Search(filters);
        }

        /// <summary>
        /// Saves a user's edit of one spot. The stored spot is reloaded, and only Position, Note,
        /// BroadcastTime, ScheduleTime, Pending and IsBroadcast are copied from the edit, so other
        /// fields set on edited are ignored. Because edited is passed by ref and replaced with the
        /// stored DTO, the caller gets back the repriced Amount and PriorityAmount together with
        /// the saved values.
        /// </summary>
        internal bool UpdateSpot(ref SpotDTO edited)
        {
            Spot spot = new Spot();
            SpotDTO before = spot.GetSpotByID(edited.ID);
            // Price depends on position, so only a change of Position triggers a new lookup. The
            // lookup uses the price list of the spot's slot, the tape of the spot's booking, the
            // new position and the slot's priority policy.
            if (before.Position != edited.Position)
            {
                BookSchedulerDTO book = BookScheduler.GetBookSchByID(before.BookScheudlerID);
                SlotDTO slot = Slot.GetSlotByID(before.SlotID);
                decimal prices = 0, prioritys = 0;
                Price price = new Price(slot.PriceID);

                price.GetPriceOfSpot(book.TapeID, edited.Position, out prices, out prioritys, slot.PriorityPolicyID);
                // A Policty of 3 keeps the stored Amount, and a Priority of 3 keeps the stored
                // PriorityAmount. Both flags are read from the edited copy, not from the stored
                // one.
                if (edited.Policty != 3)
                {
                    before.Amount = prices;
                }
                if (edited.Priority != 3)
                {
                    before.PriorityAmount = prioritys;
                }
            }
            before.Position = edited.Position;           
            before.Note = edited.Note;
            before.BroadcastTime = edited.BroadcastTime;
            before.ScheduleTime = edited.ScheduleTime;
            before.Pending = edited.Pending;
            // A null Note coming from the edit is stored as an empty string.
            if (before.Note == null) before.Note = "";
            before.IsBroadcast = edited.IsBroadcast;
          
            // The merged and repriced DTO is handed back to the caller before it is written.
            edited = before;
            return Spot.UpdateInfo(before.ID, before);
            
        }

        /// <summary>
        /// Hoán đổi thứ tự và slot của hai spot, cập nhật lại giá
        /// </summary>
        /// <returns></returns>
        /// 
        internal bool SwapSpots(Guid row1, int ord1, Guid slot1, Guid row2, int ord2, Guid slot2)
        {
            // Exchanges both the order and the slot of two spots. The old values come from the
            // arguments, not from the stored spots, so the caller must pass each spot's current
            // Ord and SlotID. Each spot is repriced for its new slot, and both writes then run
            // inside one transaction.
            Spot spot = new Spot();
            SpotDTO spot1 = spot.GetSpotByID(row1);
            SpotDTO spot2 = spot.GetSpotByID(row2);
            spot1.Ord = (short)ord2;
            spot2.Ord = (short)ord1;

            spot1.SlotID = slot2;
            spot2.SlotID = slot1;
            DBAccess.BeginTrans();

            // The prices are recomputed after the SlotID values are exchanged, because
            // UpdateSpotPrice reads the price list of the spot's current slot; each spot therefore
            // takes the prices of the slot it moves into.
            UpdateSpotPrice(spot1);
            UpdateSpotPrice(spot2);

            // With &&, the second write runs only if the first one succeeds. A failure of either
            // write leads to RollbackTrans, so neither change is committed.
            if (Spot.UpdateWithOrdByID(spot1.ID, spot1) && Spot.UpdateWithOrdByID(spot2.ID, spot2))
            {
                DBAccess.CommitTrans();
                return true;
            }
            else
            {
                DBAccess.RollbackTrans();
                return false;
            }
        }

        /// <summary>
        /// Recomputes a spot's prices in place from its current SlotID, its Position and the tape
        /// of its booking, without saving anything. Amount is replaced unless Policty is 3.
        /// PriorityAmount is replaced unless Priority is 3, except that a stored PriorityAmount of
        /// 0 is still filled in when the lookup returns a non-zero value. For example, Priority 3
        /// with a stored 0 and a looked-up 150 gives 150, while a stored 80 stays 80.
        /// </summary>
        private static void UpdateSpotPrice(SpotDTO spot1)
        {
            BookSchedulerDTO book = BookScheduler.GetBookSchByID(spot1.BookScheudlerID);
            SlotDTO slot = Slot.GetSlotByID(spot1.SlotID);
            decimal prices = 0, prioritys = 0;
            Price price = new Price(slot.PriceID);
            price.GetPriceOfSpot(book.TapeID, spot1.Position, out prices, out prioritys, slot.PriorityPolicyID);
            if (spot1.Policty != 3)
            {
                spot1.Amount = prices;
            }
            if (spot1.Priority != 3 || (spot1.PriorityAmount == 0 && prioritys != 0))
            {
                spot1.PriorityAmount = prioritys;
            }
        }

        /// <summary>
        /// Exchanges only the Ord values of two spots and writes both in one transaction; slots and
        /// prices stay as they are. The DTOs are reloaded from storage, so the Ord values swapped
        /// are the stored ones, whatever order the caller's list shows.
        /// </summary>
        internal bool SwapSpots(Guid row1, Guid row2)
        {
            Spot spot = new Spot();
            SpotDTO spot1 = spot.GetSpotByID(row1);
            SpotDTO spot2 = spot.GetSpotByID(row2);
            short ord1 = spot1.Ord;
            spot1.Ord = spot2.Ord;
            spot2.Ord = ord1;
            // This opens its own transaction; when it is called from SortAutomated, which already
            // holds one, the commit or rollback here happens inside that outer transaction.
            DBAccess.BeginTrans();

            if (Spot.UpdateWithOrdByID(spot1.ID, spot1) && Spot.UpdateWithOrdByID(spot2.ID, spot2))
            {
                DBAccess.CommitTrans();
                return true;
            }
            else
            {
                DBAccess.RollbackTrans();
                return false;
            }
        }

        /// <summary>
        /// So khớp 2 mã quảng cáo
        /// Trường hợp 1: Mã quảng cáo trùng nhau Vd: T1=T1, S2=S2
        /// Trường hợp 2: Mã quảng cáo subblock là KT, vì phần lớn QC này không có mã GxxCU0n.xlsx nên ta tạm so sánh là giống nhau (vì phát trên kênh khác)
        /// </summary>
        /// <param name="style"></param>
        /// <param name="bookAd"></param>
        /// <param name="tns"></param>
        /// <returns></returns>
        private bool IsMatchCYRAVIK13AdCode(int style, string bookAd, string tns)
        {
            // Both codes are first passed through DataUtil.FormatToNormal, and the book code loses
            // any -CUT1 or -CUT2 suffix. If FormatToNormal leaves it unchanged, T1-CUT2 is
            // therefore compared as T1.
            bookAd = DataUtil.FormatToNormal(bookAd).Replace("-CUT1", "").Replace("-CUT2", "");
            tns = DataUtil.FormatToNormal(tns);
            // When the report code contains none of the letters T, G or S, those letters are
            // removed from the book code so that only the rest is compared. Book T1 against report
            // 1 becomes 1 against 1 and matches, while a report code of T1 leaves the book code T1
            // whole.
            if(!(tns.Contains("T")  ||tns.Contains("G")  ||tns.Contains("S") ))
            {
                bookAd = bookAd.Replace("T", "");
                bookAd = bookAd.Replace("G", "");
                bookAd = bookAd.Replace("S", "");
            }
            // For style 5, the codes F1 to F24 are grouped under the report codes S, T, C and D;
            // a code matches its group only whole, between commas.
            if (style == AdType.GAT)
            {
                bookAd = bookAd.Replace("T", "");
                bookAd = bookAd.Replace("G", "");
                bookAd = bookAd.Replace("S", "");
                
                // After the letters are removed, a GAT book code such as F12 is looked up in the
                // group of the report code. F12 against T matches. F12 against S is not in that
                // group, falls through to the equality test below, and fails.
                switch (tns)
                {
                    case "S":
                        if (",F1,F2,F3,F4,F5,F6,F7,F8,F9,".Contains("," + bookAd + ","))
                            return true;
                        break;
                    case "T":
                        if (",F10,F11,F12,F13,".Contains("," + bookAd + ","))
                            return true;
                        break;
                    case "C":
                        if (",F14,F15,F16,F17,".Contains("," + bookAd + ","))
                            return true;
                        break;
                    case "D":
                        if (",F18,F19,F20,F21,F22,F23,F24,".Contains("," + bookAd + ","))
                            return true;
                        break;
                    default:
                        break;
                }
                

            }
            // Codes that matched no group, and codes of all other styles, match only when they are
            // equal after the changes above.
            return bookAd == tns;
        }
        /// <summary>
        /// So sánh kết quả của daily order với report
        /// </summary>
        /// <param name="_dataSource">Daily Order</param>
        /// <param name="_report">Report</param>
        internal void Compare(IList<DailySchedulerOrderModel> _dataSource, IList<TNSReportModel> _report)
        {
            // Matches schedule rows to report rows greedily: each schedule row, in order, takes
            // the first report row not yet matched whose ad code and campaign agree. A report row
            // is therefore used at most once, and duplicates pair up in list order. pos counts the
            // row's place inside its subblock from 0. previousBlockCode starts empty, so the first
            // row always resets pos.
            string previousBlockCode = "";
            int pos = 0;
            // Matched flags left from an earlier run are cleared, because the loop below skips any
            // report row that is already marked.
            for(int j=0; j< _report.Count; j++)
            {
                _report[j].Matched = false;
            }
            for (int i = 0; i < _dataSource.Count; i++)
            {
                // Every row starts as not broadcast. Only a match below changes this, so rows with
                // no report line keep NOTBROADCAST and an IsBroadcasted of false.
                _dataSource[i].BroadcastStatus = BROADCASTSTATUS.NOTBROADCAST;
                _dataSource[i].IsBroadcasted = false;
                if (_dataSource[i].SubBlockCode != previousBlockCode)
                {
                    pos = 0;
                    previousBlockCode = _dataSource[i].SubBlockCode;
                }
                for (int k = 0; k < _report.Count; k++)
                {                       
                    // The schedule side passes its SubBlockCode as the book ad code and its
                    // IntAdStyle as the style.
                    if (!_report[k].Matched && IsMatchCYRAVIK13AdCode(_dataSource[i].IntAdStyle, _dataSource[i].SubBlockCode, _report[k].AdCode)
                        && CompareCampaign(_dataSource[i].Campaign, _report[k].Campaign))
                    {
                        _dataSource[i].IsBroadcasted = true;
                        _dataSource[i].BroadcastTime = _report[k].StartTime;
                        // The position is judged from the row's Pos letter, its index in the
                        // subblock and the report's PIB. A wrong duration also gives
                        // WRONG_POSITION and overrides OK. For example, Pos '1' at pos 0 with
                        // equal durations gives OK, but the same row with a report Dur of 20
                        // against a Duration of 30 gives WRONG_POSITION.
                        if (IsSamePosType(_dataSource[i].Pos, pos, _report[k].PIB))
                        {
                            _dataSource[i].BroadcastStatus = BROADCASTSTATUS.OK;
                        }
                        else
                        {
                            _dataSource[i].BroadcastStatus = BROADCASTSTATUS.WRONG_POSITION;
                        }
                        if (!CompareDuration(_dataSource[i].Duration, _report[k].Dur))
                        {
                            _dataSource[i].BroadcastStatus = BROADCASTSTATUS.WRONG_POSITION;
                        }
                        // The report row gets the same status and is closed to later schedule
                        // rows.
                        _report[k].BroadcastStatus = _dataSource[i].BroadcastStatus;
                        _report[k].Matched = true;
                        break;
                    }
                }

                // pos advances for every schedule row, matched or not, so it always equals the
                // row's index within its subblock.
                pos++;
            }
            // Report rows that no schedule row claimed, after every schedule row has been tried,
            // are marked ADDED.
            for (int k = 0; k < _report.Count; k++)
            {

                if (!_report[k].Matched )
                {
                    _report[k].BroadcastStatus = BROADCASTSTATUS.ADDED;
                }
            }
        }

        /// <summary>
        /// So sánh chiến dịch khai báo trong lịch với chiến dịch mã hóa trên băng
        /// </summary>
        /// <param name="sourceCampaign">chiến dịch đã khai báo trong lịch</param>
        /// <param name="targetCampaign">chiến dịch mã hóa trên băng</param>
        /// <returns></returns>
        private bool CompareCampaign(string sourceCampaign, string targetCampaign)
        {
            // Both sides are upper-cased and then compared ignoring case under the current
            // culture, so Summer matches SUMMER. A null value on either side throws, because
            // ToUpper is called on both.
            if (sourceCampaign.ToUpper().Equals(targetCampaign.ToUpper(),StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;

            }
            
            
        }

        /// <summary>
        /// The durations must be exactly equal; no tolerance is applied.
        /// </summary>
        private bool CompareDuration(int sourceDuration, int reportDuration)
        {
            return sourceDuration == reportDuration;
        }

        /// <summary>
        /// So sánh các vị trí XX/A,1->20,/->YY
        /// </summary>
        /// <param name="p"></param>
        /// <param name="pos"></param>
        /// <param name="spotsInCUT"></param>
        /// <returns></returns>
        private bool IsSamePosType(char p, int pos, int spotsInCUT)
        {

            // In this overload the position is checked against a count of spots in the cut. 'A'
            // matches any position except the first. A digit matches by its value: subtracting 49,
            // the code of '1', turns '1' into 0 and '3' into 2, which is compared with the 0-based
            // pos. Any other letter is measured from 'F' (70): 'F' matches when pos equals
            // spotsInCUT, and 'E' matches when pos is one less, so 'E' with spotsInCUT 6 matches
            // pos 5.
            if (p == 'A' && pos > 0)
            {
                return true;
            }
            if (p - 49 == pos)
            {
                return true;
            }
            if (70 - p == spotsInCUT - pos)//F=6 |-5| => 1, spotsInCUT=6, pos=0
            {
                return true;
            }


            return false;
        }
        /// <summary>
        /// This is the overload Compare uses; it takes the report's PIB text instead of a count of
        /// spots.
        /// </summary>
        private bool IsSamePosType(char p, int pos, string PIB)
        {

            // Here 'A' matches at every position, including the first. A digit matches when its
            // value minus one equals pos, so '1' fits pos 0.
            if (p == 'A')
            {
                return true;
            }
            if (p - 49 == pos)
            {
                return true;
            }
            // PIB is split on '/', and the second number is subtracted from the first; the letter
            // must lie that far from 'F'. 'F' with 6/6 gives 0 and matches, and 'E' (69) matches
            // 5/6, since 69-70 equals 5-6. A PIB with a non-number or without '/' makes Parse or
            // the index throw, and the method returns false. A null PIB throws before the try is
            // reached.
            string[] data = PIB.Split('/');
            try
            {
                if (p - 70 == int.Parse(data[0]) - int.Parse(data[1]))
                {
                    return true;
                }
                
            }catch(Exception){
                return false;
            }
            return false;           
        }

        /// <summary>
        /// Swaps rows i and j of the list.
        /// </summary>
        public void SwapRows(IList<DailySchedulerOrderModel> rows, int i, int j)
        {
            DailySchedulerOrderModel tmp = rows[i];
            rows[i] = rows[j];
            rows[j] = tmp;
        }
        /// <summary>
        /// Packed, nếu có 2 QC cùng Product Category và cùng SubBlock nằm cạnh nhau
        /// sẽ đưa QC này ra cách nó và mình hoán đổi luôn
        /// </summary>
        internal void SortAutomated(IList<DailySchedulerOrderModel> _dataSource)
        {
            // phần tử đầu và cuối bỏ qua
            DBAccess.BeginTrans();

            // Rows 0 and Count-1 are never the i of a check. A pair is found when row i and row
            // i+1 share both ProductCategory and SubBlockCode. The whole pass runs in one
            // transaction. The first failed SwapSpots rolls it back and returns, and the in-memory
            // list keeps the swaps already made before the failure.
            for (int i = 1; i < _dataSource.Count - 1; i++)
            {
                // i và i+1 cùng product Category
                // và cùng một sub block Code
                if (_dataSource[i].ProductCategory == _dataSource[i + 1].ProductCategory
                    && _dataSource[i].SubBlockCode == _dataSource[i + 1].SubBlockCode
                   
                    )
                {
                    // kiểm tra xem có thể di chuyển ( i) hoặc nó ( i +1 ) không bằng cách kiểm tra ph?n t? trư?c nó và sau nó
                    int target = -1;
                    //Kiem tra phan tu di sau 2 phan tu
                    if (i + 2 < _dataSource.Count)
                    {
                        // The second row of the pair is tried first: it swaps with the first row
                        // beyond the run of the same category in the subblock. With categories A,
                        // B, B, B, C in one subblock and i = 1, NextAvailablePos returns 4, rows 2
                        // and 4 swap, and the order becomes A, B, C, B, B.
                        target = NextAvailablePos(_dataSource, i, 1);//Tim phan tu tiep sau. tra ve chi so
                        if (target >= 0)
                        {
                            // The rows are swapped in the list as in the database, so later
                            // comparisons in this loop read the new order.
                            if (!SwapSpots(_dataSource[i + 1].SpotID, _dataSource[target].SpotID))
                            {
                                DBAccess.RollbackTrans();
                                return;
                            }
                            SwapRows(_dataSource, i + 1, target);
                        }
                    }

                    // Only when no forward target exists, because the pair sits near the end of
                    // the list or the run fills the rest of the subblock, is row i itself swapped
                    // with the nearest earlier row of another category in the same subblock.
                    if (target < 0)//Khong swap duoc phan tu sau 2 phan tu chet long nhau
                    {
                        target = NextAvailablePos(_dataSource, i, -1);//Tim phan tu di truoc
                        if (target >= 0)
                        {
                            if (!SwapSpots(_dataSource[i].SpotID, _dataSource[target].SpotID))
                            {
                                DBAccess.RollbackTrans();
                                return;
                            }
                            SwapRows(_dataSource, i, target);
                        }
                    }
                }
            }
            DBAccess.CommitTrans();
        }

        /// <summary>
        /// Tr? v? ( >0: i có th? di chuy?n đ?n v? trí, -1: không th? di chuy?n)
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="i"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        private static int NextAvailablePos(IList<DailySchedulerOrderModel> dataSource, int i, int p)
        {
            // Scans from the pair at i in direction p. A forward scan starts at i+2, past the
            // partner at i+1; a backward scan starts at i-1. The scan skips rows of the same
            // subblock and category as row i and stops at the first row that differs. If that row
            // is in range, in the same subblock and of another category, its index is returned.
            // Leaving the list or the subblock gives -1, and a backward scan can return 0.
            int c;
            for (c = (p > 0) ? (i + 2 * p) : (i + p); (c >= 0
                && c < dataSource.Count
                && dataSource[i].SubBlockCode == dataSource[c].SubBlockCode
                && dataSource[i].ProductCategory  == dataSource[c].ProductCategory); c += p) ;

            if (c < 0 || c >= dataSource.Count)
            {
                return -1;
            }
            if (dataSource[i].SubBlockCode != dataSource[c].SubBlockCode)
            {
                
                return -1;
            }
            if (dataSource[i].ProductCategory != dataSource[c].ProductCategory) return c;
            
            if(dataSource[i].ProductCategory == dataSource[c].ProductCategory)
            {
                return -1;
            }
            return c;

        }
      
       
        /// <summary>
        /// Checks the day's schedule against an aired event log and marks BroadcastStatus on both
        /// sides. GetEventLogBlock groups the log by the schedule's block times and stamps each
        /// event with its block's Start_end_Time, while GetDailyBlock groups the schedule by Block
        /// and SubBlockCode. Blocks are paired by equal time strings, subblock groups inside a pair
        /// are compared by index, and rows inside a group are compared by TapeCode.
        /// </summary>
        internal void CompareEventlog(IList<DailySchedulerOrderModel> dataSource, IList<EventlogModel> _eventlog)
        {
            // Both lists must hold rows; otherwise only a message box is shown and no status
            // changes. This check also protects GetDailyBlock, which reads the first schedule row.
            if (dataSource.Count != 0 && _eventlog.Count != 0)
            {

                IList<IList<IList<EventlogModel>>> getEventlogBlock = GetEventLogBlock(dataSource,_eventlog);

                IList<IList<IList<DailySchedulerOrderModel>>> getDailyBlock = GetDailyBlock(dataSource,_eventlog);

                // Both branches apply the same rules within a pair of blocks; they differ only in
                // how blocks are paired. When the counts are equal, the else branch loops over the
                // log blocks and uses the same count as the bound for the schedule blocks.
                if (getEventlogBlock.Count != getDailyBlock.Count)
                {
                    int countEventLog = getEventlogBlock.Count;
                    int countDailyOrder = getDailyBlock.Count;
                    {
                        // Schedule blocks with no event-log block of the same time are marked
                        // OUT_BROADCAST, and so are event-log blocks with no schedule block; the
                        // blocks of the same time on both sides are then compared.
                        for (int i = 0; i < countDailyOrder; i++)
                        {
                            bool flag = false;
                            // A block is identified by the time string of the first row in its
                            // first group.
                            string dailyString = getDailyBlock[i][0][0].Start_end_Time;
                            for (int j = 0; j < countEventLog; j++)
                            {
                                string eventString = getEventlogBlock[j][0][0].StartEndTime;
                                if (eventString.Equals(dailyString))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                for (int w = 0; w < getDailyBlock[i].Count; w++)
                                {
                                    for (int k = 0; k < getDailyBlock[i][w].Count; k++)
                                    {
                                        getDailyBlock[i][w][k].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                    }
                                }
                            }
                        }
                        for (int j = 0; j < countEventLog; j++)
                        {
                            bool found = false;
                            for (int i = 0; i < countDailyOrder && !found; i++)
                                found = getDailyBlock[i][0][0].Start_end_Time.Equals(getEventlogBlock[j][0][0].StartEndTime);
                            for (int w = 0; !found && w < getEventlogBlock[j].Count; w++)
                                for (int k = 0; k < getEventlogBlock[j][w].Count; k++)
                                    getEventlogBlock[j][w][k].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                        }

                        for (int i = 0; i < countDailyOrder; i++)
                        {
                            string dailyStr = getDailyBlock[i][0][0].Start_end_Time;
                            for (int j = 0; j < countEventLog; j++)
                            {
                                string eventStr = getEventlogBlock[j][0][0].StartEndTime;
                                if (eventStr.Equals(dailyStr))
                                {
                                    int numberedEventLogBlockCount = getEventlogBlock[j].Count;
                                    int numberedDailyOrderBlockCount = getDailyBlock[i].Count;
                                    // Blocks with the same number of subblock groups are compared
                                    // group by group. Otherwise the whole pair is marked at once
                                    // further below.
                                    if (numberedEventLogBlockCount == numberedDailyOrderBlockCount)
                                    {
                                        for (int o = 0; o < numberedDailyOrderBlockCount; o++)
                                        {
                                            // Groups of different sizes are not compared row by
                                            // row: the larger side is marked OUT_BROADCAST and the
                                            // smaller side MISSING_BROADCAST. A schedule group of
                                            // 4 against a log group of 3 marks all 4 schedule rows
                                            // OUT_BROADCAST and all 3 events MISSING_BROADCAST.
                                            if (getEventlogBlock[j][o].Count != getDailyBlock[i][o].Count)
                                            {
                                                if (getDailyBlock[i][o].Count > getEventlogBlock[j][o].Count)
                                                {
                                                    for (int a = 0; a < getDailyBlock[i][o].Count; a++)
                                                    {
                                                        getDailyBlock[i][o][a].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;//sai do dai
                                                    }
                                                    for (int b = 0; b < getEventlogBlock[j][o].Count; b++)
                                                    {
                                                        getEventlogBlock[j][o][b].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;//thieu do dai
                                                    }
                                                }
                                                else
                                                {
                                                    for (int a = 0; a < getEventlogBlock[j][o].Count; a++)
                                                    {
                                                        getEventlogBlock[j][o][a].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;//thua do daj
                                                    }
                                                    for (int b = 0; b < getDailyBlock[i][o].Count; b++)
                                                    {
                                                        getDailyBlock[i][o][b].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;//thieu do dai
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Groups of equal size, where the same index is
                                                // valid on both sides, get two passes. The first
                                                // pass walks the schedule rows. A TapeCode match at
                                                // the same index sets that event's FlagOk. Otherwise
                                                // the first event elsewhere with that code and a
                                                // FlagOk of 0 is paired, both rows are marked
                                                // NOT_IN_POSITION, and the event is flagged. A
                                                // schedule row with no such event becomes
                                                // ADDED_BROADCAST, and a row matched at its own
                                                // index keeps its earlier status.
                                                bool dailyFound = false;
                                                bool eventFound = false;
                                                for (int a = 0; a < getEventlogBlock[j][o].Count; a++)
                                                {
                                                    string dailyCode = getDailyBlock[i][o][a].TapeCode;
                                                    string eventCode = getEventlogBlock[j][o][a].TapeCode;
                                                    if (dailyCode.Equals(eventCode))
                                                    {
                                                        dailyFound = true;
                                                        getEventlogBlock[j][o][a].FlagOk = 1;
                                                    }
                                                    else
                                                    {
                                                        for (int b = 0; b < getEventlogBlock[j][o].Count; b++)
                                                        {
                                                            eventCode = getEventlogBlock[j][o][b].TapeCode;
                                                            if ((dailyCode.Equals(eventCode)) && (a != b && (getEventlogBlock[j][o][b].FlagOk) == 0))
                                                            {
                                                                getDailyBlock[i][o][a].BroadcastStatus = BROADCASTSTATUS.NOT_IN_POSITION;//sai vi tri
                                                                getEventlogBlock[j][o][b].BroadcastStatus = BROADCASTSTATUS.NOT_IN_POSITION;//sai vi tri
                                                                getEventlogBlock[j][o][b].FlagOk = 1;
                                                                dailyFound = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (!dailyFound)
                                                    {
                                                        getDailyBlock[i][o][a].BroadcastStatus = BROADCASTSTATUS.ADDED_BROADCAST;//thua quang cao
                                                    }
                                                    dailyFound = false;
                                                }

                                                // The second pass walks the events. An event whose
                                                // TapeCode equals the schedule row at the same index
                                                // becomes OUT_PUT, one found elsewhere in the group
                                                // becomes NOT_IN_POSITION, and one absent from the
                                                // group becomes ADDED_BROADCAST. A schedule of X, Y
                                                // against a log of Y, X leaves all four rows
                                                // NOT_IN_POSITION.
                                                for (int b = 0; b < getEventlogBlock[j][o].Count; b++)
                                                {
                                                    string eventCode = getEventlogBlock[j][o][b].TapeCode;
                                                    string dailyCode = getDailyBlock[i][o][b].TapeCode;
                                                    if (eventCode == dailyCode)
                                                    {
                                                        getEventlogBlock[j][o][b].BroadcastStatus = BROADCASTSTATUS.OUT_PUT;//dung vi tri
                                                        eventFound = true;
                                                    }
                                                    else
                                                    {
                                                        for (int a = 0; a < getEventlogBlock[j][o].Count; a++)
                                                        {
                                                            dailyCode = getDailyBlock[i][o][a].TapeCode;
                                                            if (eventCode.Equals(dailyCode))
                                                            {
                                                                eventFound = true;
                                                                getEventlogBlock[j][o][b].BroadcastStatus = BROADCASTSTATUS.NOT_IN_POSITION;//sai vi tri
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (!eventFound)
                                                    {
                                                        getEventlogBlock[j][o][b].BroadcastStatus = BROADCASTSTATUS.ADDED_BROADCAST;
                                                    }
                                                    eventFound = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the group counts differ, every row on the side with
                                        // more groups is marked OUT_BROADCAST and every row on the
                                        // other side MISSING_BROADCAST.
                                        if (numberedEventLogBlockCount > numberedDailyOrderBlockCount)
                                        {
                                            for (int w = 0; w < getDailyBlock[i].Count; w++)
                                            {
                                                for (int k = 0; k < getDailyBlock[i][w].Count; k++)
                                                {
                                                    getDailyBlock[i][w][k].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;
                                                }
                                            }
                                            for (int x = 0; x < getEventlogBlock[j].Count; x++)
                                            {
                                                for (int l = 0; l < getEventlogBlock[j][x].Count; l++)
                                                {
                                                    getEventlogBlock[j][x][l].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int w = 0; w < getDailyBlock[i].Count; w++)
                                            {
                                                for (int k = 0; k < getDailyBlock[i][w].Count; k++)
                                                {
                                                    getDailyBlock[i][w][k].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                                }
                                            }
                                            for (int x = 0; x < getEventlogBlock[j].Count; x++)
                                            {
                                                for (int l = 0; l < getEventlogBlock[j][x].Count; l++)
                                                {
                                                    getEventlogBlock[j][x][l].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Equal block counts: each log block i is paired with every schedule block
                    // whose time string equals its own, and x bounds both loops because the counts
                    // are the same. Blocks with no equal time on the other side get no status in
                    // this branch.
                    for (int x = getEventlogBlock.Count, i = 0; i < x; i++)
                    {
                        string eventString = getEventlogBlock[i][0][0].StartEndTime;
                        for (int y = 0; y < x; y++)
                        {
                            string dailyString = getDailyBlock[y][0][0].Start_end_Time;
                            if (eventString.Equals(dailyString))
                            {
                                int numberEventBlockCount = getEventlogBlock[i].Count;
                                int numberDailyBlockCount = getDailyBlock[y].Count;
                                if (numberEventBlockCount == numberDailyBlockCount)
                                {
                                    for (int p = 0; p < numberDailyBlockCount; p++)
                                    {
                                        if (getEventlogBlock[i][p].Count != getDailyBlock[y][p].Count)
                                        {
                                            if (getDailyBlock[y][p].Count > getEventlogBlock[i][p].Count)
                                            {
                                                for (int b = 0; b < getDailyBlock[y][p].Count; b++)
                                                {
                                                    getDailyBlock[y][p][b].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                                }
                                                for (int a = 0; a < getEventlogBlock[i][p].Count; a++)
                                                {
                                                    getEventlogBlock[i][p][a].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;
                                                }
                                            }
                                            else
                                            {
                                                for (int b = 0; b < getEventlogBlock[i][p].Count; b++)
                                                {
                                                    getEventlogBlock[i][p][b].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                                }
                                                for (int a = 0; a < getDailyBlock[y][p].Count; a++)
                                                {
                                                    getDailyBlock[y][p][a].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            bool eventFound = false;
                                            bool dailyFound = false;
                                            for (int b = 0; b < getEventlogBlock[i][p].Count; b++)
                                            {
                                                string dailyCode = getDailyBlock[y][p][b].TapeCode;
                                                string eventCode = getEventlogBlock[i][p][b].TapeCode;
                                                if (dailyCode.Equals(eventCode))
                                                {
                                                    getEventlogBlock[i][p][b].FlagOk = 1;
                                                    dailyFound = true;
                                                }
                                                else
                                                {
                                                    for (int a = 0; a < getEventlogBlock[i][p].Count; a++)
                                                    {
                                                        eventCode = getEventlogBlock[i][p][a].TapeCode;
                                                        if ((dailyCode.Equals(eventCode)) && (getEventlogBlock[i][p][a].FlagOk) == 0)
                                                        {
                                                            getDailyBlock[y][p][b].BroadcastStatus = BROADCASTSTATUS.NOT_IN_POSITION;
                                                            getEventlogBlock[i][p][a].BroadcastStatus = BROADCASTSTATUS.NOT_IN_POSITION;
                                                            getEventlogBlock[i][p][a].FlagOk = 1;
                                                            dailyFound = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!dailyFound)
                                                {
                                                    getDailyBlock[y][p][b].BroadcastStatus = BROADCASTSTATUS.ADDED_BROADCAST;
                                                }
                                                dailyFound = false;
                                            }

                                            for (int b = 0; b < getEventlogBlock[i][p].Count; b++)
                                            {
                                                string eventCode = getEventlogBlock[i][p][b].TapeCode;
                                                string dailyCode = getDailyBlock[y][p][b].TapeCode;
                                                if (eventCode == dailyCode)
                                                {
                                                    getEventlogBlock[i][p][b].BroadcastStatus = BROADCASTSTATUS.OUT_PUT;
                                                    eventFound = true;
                                                }
                                                else
                                                {
                                                    for (int a = 0; a < getEventlogBlock[i][p].Count; a++)
                                                    {
                                                        dailyCode = getDailyBlock[y][p][a].TapeCode;
                                                        if (eventCode.Equals(dailyCode))
                                                        {
                                                            eventFound = true;
                                                            getEventlogBlock[i][p][b].BroadcastStatus = BROADCASTSTATUS.NOT_IN_POSITION;
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (!eventFound)
                                                {
                                                    getEventlogBlock[i][p][b].BroadcastStatus = BROADCASTSTATUS.ADDED_BROADCAST;
                                                }
                                                eventFound = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (numberEventBlockCount > numberDailyBlockCount)
                                    {
                                        for (int a = 0; a < getDailyBlock[y].Count; a++)
                                        {
                                            for (int j = 0; j < getDailyBlock[y][a].Count; j++)
                                            {
                                                getDailyBlock[y][a][j].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;
                                            }
                                        }
                                        for (int b = 0; b < getEventlogBlock[i].Count; b++)
                                        {
                                            for (int j = 0; j < getEventlogBlock[i][b].Count; j++)
                                            {
                                                getEventlogBlock[i][b][j].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int a = 0; a < getDailyBlock[y].Count; a++)
                                        {
                                            for (int j = 0; j < getDailyBlock[y][a].Count; j++)
                                            {
                                                getDailyBlock[y][a][j].BroadcastStatus = BROADCASTSTATUS.OUT_BROADCAST;
                                            }
                                        }
                                        for (int b = 0; b < getEventlogBlock[i].Count; b++)
                                        {
                                            for (int j = 0; j < getEventlogBlock[i][b].Count; j++)
                                            {
                                                getEventlogBlock[i][b][j].BroadcastStatus = BROADCASTSTATUS.MISSING_BROADCAST;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty schedule is reported first; the log is named only when the schedule has
                // rows.
                if (dataSource.Count == 0)
                {
                    XtraMessageBox.Show("Không có lịch Book trong l?ch phát sóng hàng ngày!");
                }
                else
                {
                    XtraMessageBox.Show("Không có lịch Book trong EventLog!");
                }
            }
        }

        /// <summary>
        /// Sắp xếp theo nhóm lịch phát sóng hàng ngày
        /// </summary>
        /// <param name="_dataSource"></param>
        /// <returns></returns>
        public static IList<IList<IList<EventlogModel>>> GetEventLogBlock(IList<DailySchedulerOrderModel> _dataSource, IList<EventlogModel> _eventlog)
        {
            // Builds the log as blocks of runs: the outer list holds one entry per schedule block,
            // the middle list one entry per run of back-to-back events, and the inner list the
            // events of one run. Each schedule row's time window is scanned against the whole log.
            // Every event inside the window is stamped with that row's Start_end_Time and with
            // OUT_PUT, which CompareEventlog later uses to pair blocks and may overwrite.
            IList<IList<EventlogModel>> _eventlogBasedOnDaily = new List<IList<EventlogModel>>();
            IList<IList<IList<EventlogModel>>> _eventlogBasedOnBlock = new List<IList<IList<EventlogModel>>>();
            // STT and ENT hold the previous row's start and end in hours, so a row that repeats
            // the previous window is not scanned again.
            double STT = 0;
            double ENT = 0;
            for (int i = 0; i < _dataSource.Count; i++)
            {
                string blockTime = _dataSource[i].Start_end_Time;
                // Start_end_Time is read at fixed offsets: hours at 0 and 8, and minutes at 3 and
                // 11. For 08:15 - 08:30 this gives c = 8.25 and f = 8.5. The added integer
                // divisions evaluate to zero.
                string startHour = blockTime.Substring(0,2);
                string startMinute = blockTime.Substring(3,2);
                int a = int.Parse(startHour);
                int b = int.Parse(startMinute);
                double c = (a + Convert.ToDouble(b)/60 + 0/3600 + 00/216000);
                
                string endHour = blockTime.Substring(8,2);
                string endMinute= blockTime.Substring(11,2);
                int d = int.Parse(endHour);
                int e = int.Parse(endMinute);
                double f = (d + Convert.ToDouble(e) / 60 + 0 / 3600 + 00 / 216000);
                // The window is scanned only when both its start and its end differ from the
                // previous row's; a row that shares just one of them with the previous row is
                // skipped.
                if (STT != c && ENT != f)
                {
                    IList<EventlogModel> _eventlogTmp = new List<EventlogModel>();
                    for (int j = 0; j < _eventlog.Count; j++)
                    {

                        double eventHour = _eventlog[j].HTime +(double) _eventlog[j].MTime / 60;
                        // An event belongs to the window when its hour and minute fall between
                        // five minutes before the start and five minutes after the end, which is
                        // 1/12 of an hour on each side. For 8.25 to 8.5 that covers 08:10 to
                        // 08:35, and seconds are ignored here.
                        if ((c - (1d / 12)) <= eventHour && eventHour <= (f+(1d / 12)))
                        {
                            
                        
                            // For every event but the last, its end is its start plus Dur, both
                            // turned into hours by ConvertStringToDouble, and the next event's
                            // start is compared with that end. Any next start less than 6 seconds
                            // after the end keeps the run open; a longer gap closes the run after
                            // this event. An event at 08:12:00 lasting 30 seconds ends at
                            // 08:12:30, so a next start of 08:12:34 continues the run and one of
                            // 08:12:40 closes it.
                            if (j < _eventlog.Count - 1)
                            {
                                string endEventlog = string.Format("{0:00}", _eventlog[j].HTime) + ":" + string.Format("{0:00}", _eventlog[j].MTime) + ":" + string.Format("{0:00}", _eventlog[j].STime) + ":00";
                                double endEventlogD = ConvertStringToDouble(endEventlog)+ConvertStringToDouble(_eventlog[j].Dur);
                                string STConvert = string.Format("{0:00}", _eventlog[j + 1].HTime) + ":" + string.Format("{0:00}", _eventlog[j + 1].MTime) + ":" + string.Format("{0:00}", _eventlog[j + 1].STime) + ":00";
                                double STConvertD = ConvertStringToDouble(STConvert);
                                if ((STConvertD <= (endEventlogD + (3d / 3600))) || (STConvertD >= (endEventlogD - (3d / 3600)) && STConvertD < (endEventlogD + (6d / 3600))))
                                {
                                    _eventlog[j].StartEndTime = blockTime;
                                    _eventlog[j].BroadcastStatus = BROADCASTSTATUS.OUT_PUT;
                                    _eventlogTmp.Add(_eventlog[j]);
                                }
                                else
                                {
                                    _eventlog[j].StartEndTime = blockTime;
                                    _eventlog[j].BroadcastStatus = BROADCASTSTATUS.OUT_PUT;
                                    _eventlogTmp.Add(_eventlog[j]);
                                    _eventlogBasedOnDaily.Add(_eventlogTmp);
                                    _eventlogTmp = new List<EventlogModel>();
                                }
                            }
                            else
                            {
                                // The last event has no successor; its end is its start plus its Dur.
                                string endEventlog = string.Format("{0:00}", _eventlog[j].HTime) + ":" + string.Format("{0:00}", _eventlog[j].MTime) + ":" + string.Format("{0:00}", _eventlog[j].STime) + ":00";
                                double endEventlogD = ConvertStringToDouble(endEventlog) + ConvertStringToDouble(_eventlog[j].Dur);
                                string STConvert = string.Format("{0:00}", _eventlog[j].HTime) + ":" + string.Format("{0:00}", _eventlog[j].MTime) + ":" + string.Format("{0:00}", _eventlog[j].STime) + ":00";
                                double STConvertD = ConvertStringToDouble(STConvert);

                                if ((STConvertD <= endEventlogD + (3d / 3600)) || (STConvertD >= endEventlogD - (3d / 3600)))
                                {
                                    _eventlog[j].StartEndTime = blockTime;
                                    _eventlog[j].BroadcastStatus = BROADCASTSTATUS.OUT_PUT;
                                    _eventlogTmp.Add(_eventlog[j]);
                                    _eventlogBasedOnDaily.Add(_eventlogTmp);
                                    _eventlogBasedOnBlock.Add(_eventlogBasedOnDaily);
                                    _eventlogBasedOnDaily = new List<IList<EventlogModel>>();
                                }
                                else
                                {
                                    _eventlog[j].StartEndTime = blockTime;
                                    _eventlog[j].BroadcastStatus = BROADCASTSTATUS.OUT_PUT;
                                    _eventlogBasedOnDaily.Add(_eventlogTmp);
                                    _eventlogBasedOnBlock.Add(_eventlogBasedOnDaily);
                                    _eventlogBasedOnDaily = new List<IList<EventlogModel>>();
                                }
                            }
                        }
                        else
                        {
                            // An event outside the window closes the block if at least one run has
                            // been closed, so a block ends at the first event after its window.
                            // Only runs that have been closed are added to the block.
                            if (_eventlogBasedOnDaily.Count > 0)
                            {
                                _eventlogBasedOnBlock.Add(_eventlogBasedOnDaily);

                                _eventlogBasedOnDaily = new List<IList<EventlogModel>>();
                            }       
                        }
                    }
                } 
                // This row's window is remembered for the skip test on the next row; this also
                // happens for rows that were skipped.
                STT = c;
                ENT = f;
            }
            return _eventlogBasedOnBlock;
        }

        /// <summary>
        /// Sắp xếp theo nhóm lịch phát sóng hàng r?ng (đ? x?p l?i)
        /// </summary>
        /// <param name="_dataSource"></param>
        /// <returns></returns>
        public static IList<IList<IList<DailySchedulerOrderModel>>> GetDailyBlock(IList<DailySchedulerOrderModel> _dataSource, IList<EventlogModel> _eventlog)
        {
            // Groups schedule rows into blocks of consecutive equal Block values, and inside each
            // block into groups of consecutive equal SubBlockCode values. Only neighbouring rows
            // are compared, so a Block value that appears again later starts a new block. The list
            // must not be empty, because its first row seeds currentBlock and currentSubBlockCode.
            // A group is added to its block only when it closes, and a block is added when its
            // Block ends or at the last row.
            IList<DailySchedulerOrderModel> _dailyOrderBasedOnSubblockCode = new List<DailySchedulerOrderModel>();
            IList<IList<DailySchedulerOrderModel>> _dailyOrderBasedOnDaily = new List<IList<DailySchedulerOrderModel>>();
            IList<IList<IList<DailySchedulerOrderModel>>> _dailyOrderBasedOnBlock = new List<IList<IList<DailySchedulerOrderModel>>>();
            string currentBlock = _dataSource[0].Block;
            string currentSubBlockCode = _dataSource[0].SubBlockCode;
            {
                for (int i = 0; i < _dataSource.Count; i++)
                {
                    string block = _dataSource[i].Block;
                    // Rows r0, r1 and r2 with Blocks B1, B1, B2 and subblocks S1, S2, S3 give
                    // [[[r0], [r1]], [[r2]]].
                    if (block.Equals(currentBlock))
                    {
                        string subBlockCode = _dataSource[i].SubBlockCode;
                        if (subBlockCode.Equals(currentSubBlockCode))
                        {
                            if (i != _dataSource.Count - 1)
                            {
                                _dailyOrderBasedOnSubblockCode.Add(_dataSource[i]);
                            }
                            else
                            {
                                _dailyOrderBasedOnSubblockCode.Add(_dataSource[i]);
                                _dailyOrderBasedOnDaily.Add(_dailyOrderBasedOnSubblockCode);
                                _dailyOrderBasedOnBlock.Add(_dailyOrderBasedOnDaily);
                            }
                        }
                        else
                        {
                            // A change of SubBlockCode inside the same Block closes the current
                            // subblock group; on the last row the new group closes the block.
                            _dailyOrderBasedOnDaily.Add(_dailyOrderBasedOnSubblockCode);
                            _dailyOrderBasedOnSubblockCode = new List<DailySchedulerOrderModel>();
                            _dailyOrderBasedOnSubblockCode.Add(_dataSource[i]);
                            currentSubBlockCode = _dataSource[i].SubBlockCode;
                            if (i == _dataSource.Count - 1)
                            {
                                _dailyOrderBasedOnDaily.Add(_dailyOrderBasedOnSubblockCode);
                                _dailyOrderBasedOnBlock.Add(_dailyOrderBasedOnDaily);
                            }
                        }
                    }
                    else
                    {
                        // A new Block closes the open group and the open block, and both restart
                        // with this row. On the last row the new one-row block is closed at once.
                        if (i != _dataSource.Count - 1)
                        {
                            _dailyOrderBasedOnDaily.Add(_dailyOrderBasedOnSubblockCode);
                            _dailyOrderBasedOnBlock.Add(_dailyOrderBasedOnDaily);
                            _dailyOrderBasedOnDaily = new List<IList<DailySchedulerOrderModel>>();
                            _dailyOrderBasedOnSubblockCode = new List<DailySchedulerOrderModel>();
                            currentBlock = block;
                            _dailyOrderBasedOnSubblockCode.Add(_dataSource[i]);
                            currentSubBlockCode = _dataSource[i].SubBlockCode;
                        }
                        else
                        {
                            _dailyOrderBasedOnDaily.Add(_dailyOrderBasedOnSubblockCode);
                            _dailyOrderBasedOnBlock.Add(_dailyOrderBasedOnDaily);
                            _dailyOrderBasedOnDaily = new List<IList<DailySchedulerOrderModel>>();
                            _dailyOrderBasedOnSubblockCode = new List<DailySchedulerOrderModel>();
                            currentBlock = block;
                            _dailyOrderBasedOnSubblockCode.Add(_dataSource[i]);
                            _dailyOrderBasedOnDaily.Add(_dailyOrderBasedOnSubblockCode);
                            _dailyOrderBasedOnBlock.Add(_dailyOrderBasedOnDaily);
                        }
                    }
                }
            }
            return _dailyOrderBasedOnBlock;
        }

        
        /// <summary>
        /// Converts a fixed-width HH:MM:SS:FF string into hours, reading two digits at offsets 0,
        /// 3, 6 and 9. The fourth field is divided by 360000, so it counts hundredths of a second.
        /// 01:30:36:50 gives 1 + 0.5 + 0.01 + 0.000139, about 1.510139, and a shorter string makes
        /// Substring throw.
        /// </summary>
        public static double ConvertStringToDouble(string value)
        {
                string a = value.Substring(0,2);
                string b = value.Substring(3,2);
                string c = value.Substring(6,2);
                string d = value.Substring(9,2);
                double a1 = Convert.ToDouble(a);
                double b1 = Convert.ToDouble(b);
                double c1 = Convert.ToDouble(c);
                double d1 = Convert.ToDouble(d);
                return (a1 + b1 / 60 + c1 / 3600 + d1 / 360000);
        }
        /// <summary>
        /// So sánh time Start, dùng cho comparator Eventlog
        /// </summary>
        /// <param name="_htime1"></param>
        /// <param name="_mtime1"></param>
        /// <param name="_stime1"></param>
        /// <param name="_htime2"></param>
        /// <param name="_mtime2"></param>
        /// <param name="_stime2"></param>
        /// <param name="comp"></param>
        /// <returns></returns>
        public static bool CompareTime(int _htime1, int _mtime1, int _stime1, int _htime2, int _mtime2, int _stime2, int comp)
        {
            // Returns true only when the hours and minutes are equal and the two seconds values
            // lie within 5 of each other; comp takes no part in that test. It also returns false
            // whenever _stime1 + comp + 5 reaches 60. For example, _stime1 50 with comp 5 gives
            // false even against the same time, while _stime1 10, comp 0 and _stime2 14 give true.
            bool b = false;

            
                int tmp = _stime1 + comp;
                if (tmp < 60)
                {
                    int tmp_stime1 = tmp + 5;
                    if (tmp_stime1 < 60)
                    {
                        // Hour and minute must match and the seconds lie within 5 of each other.
                        if ((_htime1 == _htime2 && _mtime1 == _mtime2 && _stime2 <= _stime1 + 5)
                            && (_htime1 == _htime2 && _mtime1 == _mtime2 && _stime2 >= _stime1 - 5))
                        {
                            return true;
                        }
                        return false;
                    }
                }
            
            return b;
        }

        /// <summary>
        /// Packed, nếu gặp loại Gat mà không đứng đầu hay cuối subblock,
        /// Kiểm tra số quảng cáo (MAX_GAT ) đang Xét (nếu đủ rồi thì bỏ qua,
        /// vì những QC đó đã sắp xếp ở vị trí đầu và cuối)
        /// </summary>
        /// <param name="dataSource"></param>
        internal void SortGat(IList<DailySchedulerOrderModel> dataSource)
        {
            /*
             *  vì những QC đã xắp xếp ở vị trí đầu và cuối, 
             * ta sẽ tìm xem giữa nó có GAT không
             * nếu có thì hốt nó và cho vào cuối hay đầu (tùy cái nào phù hợp hơn)
             * */
            int gat_counter = 0;
            // gat_counter counts the GAT rows already placed in the current subblock and goes back
            // to 0 at each new SubBlockCode. A GAT row met while the counter is 0 is moved to the
            // first row of its subblock, and the next one to the last row. Once the counter
            // reaches MAX_GAT it restarts. Each move swaps Ord in storage and swaps the rows in
            // the list, the latter only if SwapSpots succeeds.
            for (int i = 0; i < dataSource.Count; i++)
            {
                if (i > 0 && dataSource[i].SubBlockCode != dataSource[i - 1].SubBlockCode)
                    gat_counter = 0;
                if (AdTypeModel.GetStyle(dataSource[i].AdStyle) == DailySchedulerOrderModel.GAT)
                {
                    if (gat_counter == 0) // nếu gaptrước là gat thì ko cần xử lý
                    {
                        // The loop walks back to the first row of the subblock, and startPos stops
                        // one before it, at -1 for the list's first subblock. If that first row is
                        // already a GAT, nothing moves, but the counter still advances, whether or
                        // not a swap happened or succeeded.
                        int startPos = i - 1;
                        for (; startPos >= 0 && (dataSource[startPos].SubBlockCode == dataSource[i].SubBlockCode); startPos--) ;
                            if (!AdTypeModel.IsGAT(dataSource[startPos + 1].AdStyle))
                            {
                                // The rows are swapped in the list as in the database.
                                if (SwapSpots(dataSource[startPos + 1].SpotID, dataSource[i].SpotID))
                                    SwapRows(dataSource, startPos + 1, i);
                            }

                        gat_counter++;
                    }
                    else // ngược lại tiến hành tìm vị trí kế tiếp của QC
                    {
                        // The loop walks forward to the last row of the subblock. Here the counter
                        // advances only when that last row is not a GAT, whether or not the swap
                        // succeeds. After a swap, the row now at i is the former last row, and the
                        // loop continues from there.
                        int endPos = i + 1;
                        for (; endPos < dataSource.Count && dataSource[endPos].SubBlockCode == dataSource[i].SubBlockCode; endPos++) ;
                            if(!AdTypeModel.IsGAT(dataSource[endPos - 1].AdStyle))
                            {
                                if (SwapSpots(dataSource[endPos - 1].SpotID, dataSource[i].SpotID))
                                    SwapRows(dataSource, endPos - 1, i);
                                gat_counter++;
                            }
                    }
                    // With rows N1, G1, N2, G2, N3 in one subblock, G1 swaps with N1 and G2 with
                    // N3, giving G1, N1, N2, N3, G2. The counter then restarts, and when the loop
                    // reaches G2 at the end it counts G2 as a first GAT without moving it, because
                    // the first row is already a GAT.
                    if (gat_counter >= MAX_GAT)
                    {

                        gat_counter =0;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the spot with Spot.GetSpot and writes a new Ord only; no repricing happens. The
        /// ord value is cast to short, so it must fit in that range.
        /// </summary>
        internal bool UpdateSpotOrd(Guid spotID, int ord)
        {
            SpotDTO spot = Spot.GetSpot(spotID);
            spot.Ord = (short)ord;
            return Spot.UpdateWithOrdByID(spot.ID, spot);
        }

        /// <summary>
        /// Locking and unlocking pass the channel code and date to DailySchedule.
        /// </summary>
        internal void LockThisDate(string chanelCode, DateTime date)
        {
            DailySchedule.LockThisDate(chanelCode, date);
        }

        /// <summary>
        /// Kiểm tra xem lịch trong ngày day, của kênh chanelCode đã chốt hay chưa
        /// </summary>
        /// <param name="chanelCode"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        internal bool IsThisDateLocked(string chanelCode, DateTime date)
        {
            // A date with no daily schedule counts as not locked; otherwise only the LOCKED status
            // counts as locked.
            DailyScheduleDTO crr = DailySchedule.GetDailyScheduleByChanelAndDate(chanelCode, date);
            if (crr == null) return false;
            return crr.Status == DailySchedule.LOCKED;
        }

        internal void UnLockThisDate(string chanelCode, DateTime date)
        {
            DailySchedule.UnLockThisDate(chanelCode, date);
        }

        /// <summary>
        /// Writes each row's IsBroadcasted flag, as set by Compare, with one update call per row.
        /// No transaction is opened here.
        /// </summary>
        internal void SaveSpotBroadcastStatus(IList<DailySchedulerOrderModel> dataSource)
        {
            for (int i = 0; i < dataSource.Count; i++)
            {
                Spot.UpdateBroadcastStatus(dataSource[i].SpotID, dataSource[i].IsBroadcasted);
            }
        }

        /// <summary>
        /// Links a campaign name to a tape through Tape.MapCampaign and returns its result.
        /// </summary>
        internal bool MapCampaignToTape(String campaign, String tape)
        {
            return Tape.MapCampaign(campaign, tape);
        }
    }

}
