/*
 * Drives the booking grid for one book schedule and checks every new spot against the booking
 * limits. The constructor loads the schedule, its contract section, contract, customer, channel,
 * customer quotas, tape and configured limits. ConstructSlot must run before the grid queries: it
 * fills the static tables of bookable cells, slots per sub-block and this schedule's spots per
 * sub-block. BookASpot, DeleteSpot and UpdateSpot check the channel lock, write through Spot, then
 * call InValidateSubBlock to reload that sub-block's spots and refresh its count. IsOverBookTime
 * runs the limit checks in a fixed order and returns the first failure as a message; its static
 * tables are shared by every instance.
 */
using System;
using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;

using TVAMS.BusinessServices.BusinessRuleServices;

using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;

namespace TVAMS.BusinessServices.UCController
{
    public class UCBookCtrl
    {
        # region member

        private const int FIXED_COLS = 4;

        /// <summary>
        /// One row per booking row, rebuilt by each ConstructSlot; the empty start value makes the
        /// row/column overload of CanThisBeBooked answer false before any construction.
        /// </summary>
        private static bool[][] _bookedSlots = new bool[0][];
        /// <summary>
        /// Slots of each sub-block keyed by sub-block name; filled with Add, so a name repeated in
        /// one bookingVOs list throws ArgumentException.
        /// </summary>
        private static IDictionary<string, IList<SlotDTO>> _slotDict = new Dictionary<string, IList<SlotDTO>>();
        /// <summary>
        /// This schedule's spots per sub-block name, built in ConstructSlot and replaced per name
        /// by InValidateSubBlock; GetBookedSpotsInSlot reads only this cache, not the store.
        /// </summary>
        private static IDictionary<string, IList<SpotDTO>> _spotsOfCUT = new Dictionary<string, IList<SpotDTO>>();

        private BookSchedulerDTO _bookSch;
        private ContractSectionDTO _section;
        private ContractDTO _contract;
        private CustomerDTO _cus;
        private ChanelDTO _chanel;

        private int _maxTimeADay;
        private int _maxSpotOfTape;
        private int _range1;
        private int _range2;
        private int _nextSpot1;
        private int _nextSpot2;
        private TapeDTO _tape;

        /// <summary>
        /// Rows kept from the last ConstructSlot so InValidateSubBlock can update SpotNumber of the
        /// row at RowHandle.
        /// </summary>
        private static IList<BookingModel> _bookingVOs;
        private Guid bookSchID;
        private IList<QuotaDTO> _quotas;

        public BookSchedulerDTO BookSch
        {
            get
            {
                return _bookSch;
            }
        }

        public ContractSectionDTO Section
        {
            get
            {
                return _section;
            }
        }

        /// <summary>
        /// Shared across instances; InValidateSubBlock sets it to the active-spot figure of the
        /// sub-block it last refreshed.
        /// </summary>
        public static string GetSpotNumber = "";

        /// <summary>
        /// Used only to look up sub-blocks by name while ConstructSlot builds the rows.
        /// </summary>
        private SubBlock subBlock = new SubBlock();
        private IList<Guid> _subBlocks = new List<Guid>();
        /// <summary>
        /// Overwritten by each call of CanThisBeBooked(string, DateTime) with the slots of the
        /// sub-block being checked.
        /// </summary>
        private IList<SlotDTO> _slotDTOs = new List<SlotDTO>();

        # endregion

        # region Constructor

        /// <summary>
        /// Each lookup needs an ID from the one before it: schedule, then section and contract,
        /// then customer, then quotas; the tape gives the ad style.
        /// </summary>
        public UCBookCtrl(Guid bookSchID)
        {
            this.bookSchID = bookSchID;
            _bookSch = BookScheduler.GetBookSchByID(bookSchID);
            _section = ContractSection.GetContractSectionByID(_bookSch.ContractSectionID);
            _contract = Contract.GetContractByID(BookSch.ContractID);
            _cus = Customer.GetCustomerByID(_contract.CustomerID);

            
            _subBlocks.Clear();
            _slotDTOs.Clear();
            _chanel = Chanel.GetChanelByID(_bookSch.ChanelID);
            _quotas = Quota.GetQuotaByCus(_cus.ID);

            _tape = Tape.GetTapeByID(BookSch.TapeID);
            AdTypeDTO adType = AdType.GetAdTypeByID(_tape.AddTypeID);
            // AdStyle decides later whether IsOverBookTime applies the GAT count check.
            AdStyle = adType.Style;
            // Limits are copied once here, so a controller keeps the values it was built with;
            // IsOverBookTime and CheckBookInPeriod read these copies.
            _maxTimeADay = TVAMS.Configurations.BookRules.Settings.MaxTimeOfADay;
            _maxSpotOfTape = TVAMS.Configurations.BookRules.Settings.MaxSpotsOfATapeInADay;
            _range1 = TVAMS.Configurations.BookRules.Settings.Range1;
            _range2 = TVAMS.Configurations.BookRules.Settings.Range2;
            _nextSpot1 = TVAMS.Configurations.BookRules.Settings.NextSpot1;
            _nextSpot2 = TVAMS.Configurations.BookRules.Settings.NextSpot2;
        }
        # endregion

        #region Model

        /// <summary>
        /// Tạo một slot include source book, dictionary of cut-slot & dictionary of CUT-spots
        /// </summary>
        /// <param name="bookingVOs"></param>
        internal void ConstructSlot(IList<BookingModel> bookingVOs)
        {
            // Rows are allocated but stay null until the Array.Resize below gives each its width.
            _bookedSlots = new bool[bookingVOs.Count][];
            // Clearing first keeps names from a previous construction from colliding with the Add
            // calls in the loop.
            _slotDict.Clear();
            _spotsOfCUT.Clear();
            // All spots of the schedule are fetched once and then shared out to the sub-blocks
            // whose slots they belong to.
            IList<SpotDTO> spots = Spot.GetSpotsOfBookSch(BookSch.ID);
            
            // Counts spots handed out so far; once it reaches spots.Count, later rows skip the
            // matching loop and get an empty list. For example, with 3 spots all in the first
            // row's slots, s becomes 3 and no later row searches.
            int s = 0;  
            for (int i = 0; i < bookingVOs.Count; i++)
            {
                SubBlockDTO subBlockDTO = subBlock.GetByName(bookingVOs[i].SubBlockName);

                IList<SlotDTO> slotList = Slot.GetSlotOfSubBlock(subBlockDTO.ID);

                _slotDict.Add(bookingVOs[i].SubBlockName, slotList);

                // Each row holds FIXED_COLS leading cells, then one cell per day from StartDate,
                // so the cell for a date sits at FIXED_COLS plus its day offset. The width comes
                // from the days between the dates: a schedule running from the 3rd to the 7th gives
                // 4 + (7 - 3 + 1) = 9 cells, also across the end of a month. Array.Resize on the
                // still-null row allocates it fresh.
                Array.Resize(ref _bookedSlots[i], FIXED_COLS + (EndDate - StartDate).Days + 1);
                // j is the day offset from StartDate; a cell is set only when a slot of the
                // sub-block covers that weekday and date.
                int j = 0;
                for (DateTime date = StartDate; date <= EndDate; date = date.AddDays(1))
                {
                    if (CanThisBeBooked(bookingVOs[i].SubBlockName, date))
                        _bookedSlots[i][j + FIXED_COLS] = true;
                    j++;
                }

                IList<SpotDTO> spotOfCUT = new List<SpotDTO>();

                // Matches each slot of the sub-block against every spot by SlotID, so a spot lands
                // in the list of the sub-block owning its slot.
                if (s < spots.Count)
                    for (int k = 0; k < _slotDict[bookingVOs[i].SubBlockName].Count; k++)
                        for (int l = 0; l < spots.Count; l++)
                        {
                            if (_slotDict[bookingVOs[i].SubBlockName][k].ID == spots[l].SlotID)
                            {
                                spotOfCUT.Add(spots[l]);
                                s++;
                            }
                        }
                bookingVOs[i].SpotNumber = Spot.GetNumOfActive(spotOfCUT);

                
                _spotsOfCUT.Add(bookingVOs[i].SubBlockName, spotOfCUT);
            }
            _bookingVOs = bookingVOs;
            // Resets the shared context flag once the rows have been rebuilt.
            TVAMS.Context.Action.InValidateBookingVOs = false;
        }

        /// <summary>
        /// Bounds-checked lookup: a row or column outside the table, including any call before
        /// ConstructSlot, returns false instead of throwing. Columns below FIXED_COLS are never
        /// set, so they read false.
        /// </summary>
        internal bool CanThisBeBooked(int row, int col)
        {
            if (row < 0 || row >= _bookedSlots.Length)
                return false;
            if (col < 0 || col >= _bookedSlots[row].Length)
                return false;
            return _bookedSlots[row][col];
        }

        /// <summary>
        /// StartDate and EndDate are both inclusive and set the number of day cells in each grid
        /// row.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return _bookSch.ValidFrom;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return _bookSch.ValidToDate;
            }
        }

        public IList<DaySessionDTO> GetDaySessionList()
        {
            return DaySession.GetDaySessionListOrdByTime();
        }

        public IList<SubBlockDTO> GetSubBlockListInBlock(Guid blockID)
        {
            SubBlock subBlockBLL = new SubBlock();
            return subBlockBLL.GetSubBlocksInBlock(StartDate, EndDate, blockID);
        }

        public IList<BlockDTO> GetBlocksByDaySession(Guid daySSID)
        {
            Block blockBLL = new Block();
            return blockBLL.GetBlocksByDaySessionID(daySSID);
        }

        /// <summary>
        /// The name must have been added by ConstructSlot, or the dictionary indexer throws
        /// KeyNotFoundException. A date is bookable when any slot has WeekDay equal to the
        /// DayOfWeek number (Sunday 0 to Saturday 6) and a range containing it: Monday the 5th
        /// matches a slot with WeekDay 1 running from the 1st to the 31st.
        /// </summary>
        public bool CanThisBeBooked(string subBlockName, DateTime date)
        {
            if (subBlockName == null || subBlockName.Length <= 0)
                return false;
            
            _slotDTOs = _slotDict[subBlockName];

            if (_slotDTOs == null || _slotDTOs.Count <= 0)
                return false;

            for (int j = 0; j < _slotDTOs.Count; j++)
                if ((_slotDTOs[j].WeekDay == (short)date.DayOfWeek)
                    && (_slotDTOs[j].StartDate <= date) && (_slotDTOs[j].EndDate >= date))
                    return true;

            return false;
        }

        public bool ExistSlot(string CUT, DateTime date)
        {
        	return Slot.ExistThisSlot(CUT,date);
        }

        /// <summary>
        /// A missing slot for the name and date throws; otherwise the slot gives the remaining
        /// duration and its maximum through maxDur.
        /// </summary>
        public int GetRemainingDurationOfSlot(string subBlockName, DateTime date, out int maxDur)
        {
            Slot slot = SubBlock.GetSlot(subBlockName, date);
            if (slot == null)
                throw new Exception("Can't book spot on this slot");
            return slot.GetRemainDur(date, out maxDur);
        }

        /// <summary>
        /// When the schedule already has spots in that slot on the date, prices and status come
        /// from the spot at index num, which must be below their count. Otherwise the slot's list
        /// prices for the tape and position are used and scaled by (100 - d) / 100 twice; with d at
        /// 0 here, a price of 1,000,000 stays 1,000,000 and status is 0. The return value is always
        /// the section discount.
        /// </summary>
        public decimal GetPriceOfSpot(string subBlockName, DateTime date, char spotPos, out decimal nPrice, out decimal pPrice, int num, out int status, out decimal priorityDiscount)
        {
            decimal discount = new decimal(0);
            decimal giareBuyerDiscount = new decimal(0);
            priorityDiscount = _section.PriorityDiscount;
            Slot slot = SubBlock.GetSlot(subBlockName, date);
            IList<SpotDTO> spotOnDate = slot.GetBookedSpotsInSlotByDate(date, BookSch.ID);
            if (spotOnDate.Count > 0)
            {
                nPrice = spotOnDate[num].Amount;
                pPrice = spotOnDate[num].PriorityAmount;
                status = spotOnDate[num].Status;
            }
            else
            {
                slot.GetPriceOfSpot(_bookSch.TapeID, spotPos, out nPrice, out pPrice);
                nPrice = (new decimal(100) - discount) / new decimal(100) * nPrice;
                pPrice = (new decimal(100) - discount) / new decimal(100) * pPrice;

                nPrice = (new decimal(100) - giareBuyerDiscount) / new decimal(100) * nPrice;
                pPrice = (new decimal(100) - giareBuyerDiscount) / new decimal(100) * pPrice;
                status = 0;

            }
            return (decimal)_section.Discount;
        }

        /// <summary>
        /// Picks the first active quota that has no block, no customer, or the same block as the
        /// sub-block, and that covers the date; its Discount replaces blockDiscount. With no such
        /// quota, blockDiscount comes back as passed in.
        /// </summary>
        private static decimal GetDiscountOfQuota(DateTime date, IList<QuotaDTO> quotas, SubBlockDTO sub, decimal blockDiscount)
        {
            for (int i = 0; i < quotas.Count; i++)
            {
                if (Quota.IsActive(quotas[i]))
                {
                    if (quotas[i].BlockID == Guid.Empty || quotas[i].CustomerID == Guid.Empty || quotas[i].BlockID == sub.BlockID)
                    {
                        if (quotas[i].StartTime <= date && quotas[i].EndTime >= date)
                        {
                            blockDiscount = quotas[i].Discount;
                            break;
                        }
                    }
                }
            }
            return blockDiscount;
        }

        /// <summary>
        /// Reloads the sub-block's spots from the store so later cache reads see the change. Counts
        /// are written only when RowHandle indexes a current row; a nonzero flag (book, delete)
        /// also sets that row's SpotNumber, while flag 0 (update) sets only GetSpotNumber. Callers
        /// must set RowHandle to the row of subBlockName, or the figure lands on whatever row it
        /// names.
        /// </summary>
        public void InValidateSubBlock(string subBlockName, int flag)
        {

            if (_spotsOfCUT != null)
                _spotsOfCUT[subBlockName] = Spot.GetSpotBySubOfBook(subBlockName, BookSch.ID);
            if (_bookingVOs != null && RowHandle >= 0 && RowHandle < _bookingVOs.Count)
            {
                if (flag != 0)
                    _bookingVOs[RowHandle].SpotNumber = Spot.GetNumOfActive(_spotsOfCUT[subBlockName]);

                GetSpotNumber = Spot.GetNumOfActive(_spotsOfCUT[subBlockName]);
            }
        }

        /// <summary>
        /// Current grid row used by InValidateSubBlock; defaults to 0.
        /// </summary>
        public int RowHandle
        {
            get;
            set;
        }

        public int AdStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Book an spot
        /// </summary>
        /// <param name="subBlockName"></param>
        /// <param name="date"></param>
        /// <param name="spotPos"></param>
        /// <param name="note"></param>
        /// <param name="nPrice"></param>
        /// <param name="pPrice"></param>
        /// <param name="finalPrice"></param>
        /// <param name="status"></param>
        /// <param name="scheduleTime"></param>
        /// <param name="spotPolicy"></param>
        /// <returns></returns>
        public bool BookASpot(string subBlockName, DateTime date, SpotPos spotPos, string note, ref decimal nPrice, ref decimal pPrice, out decimal finalPrice, short status, DateTime scheduleTime, int spotPolicy)
        {
            finalPrice = new decimal(0);
            // A locked channel on the date refuses the booking with finalPrice left at 0.
            if (Chanel.IsLocked(_chanel, date))
                return false;

            Slot slot = SubBlock.GetSlot(subBlockName, date);

            // The slot overwrites pPrice with its priority price for this tape and position, while
            // nPrice keeps the caller's value; finalPrice is the sum of the two, and both go back
            // through ref.
            decimal giatri = nPrice;
            slot.GetPriceOfSpot(_bookSch.TapeID, Spot.PositionToChar(spotPos), out giatri, out pPrice);

            finalPrice = nPrice + pPrice;

            SpotDTO spot = slot.CreateSpot();
            spot.BookScheudlerID = _bookSch.ID;
            spot.BookDate = date;
            spot.Position = Spot.PositionToChar(spotPos);
            spot.Amount = nPrice;
            spot.Note = note;
            spot.IsBroadcast = false;
            spot.Status = 0; //SAU KHI BOOK THI SET TRANG THAI DE CHAY
            spot.ScheduleTime = scheduleTime;
            spot.BroadcastTime = DateTimeUtil.FixedDate;

            // Bit 0 of spotPolicy selects Policty and bit 1 selects Priority, each as 1 or 2: 3
            // gives Policty 2 and Priority 2, 2 gives Policty 1 and Priority 2, and 0 leaves the
            // created defaults.
            if (spotPolicy > 0)
            {
                spot.Policty = (short)((spotPolicy % 2) + 1);
                spot.Priority = (short)((spotPolicy / 2 % 2) + 1);
            }
            //Set priority permisions
            if (spot.Position != 'A')
            {
                // For any position other than 'A' the priority price is stored and Priority is
                // forced to 0, overriding the policy bit above; 'A' spots do not get
                // PriorityAmount set here.
                spot.PriorityAmount = pPrice;
                spot.Priority = 0;

                //spot priority cant change 
            }

            // PosAP is stored as 'A' only after the priority step above, which ran on the
            // character PositionToChar gave for it.
            if (spotPos == SpotPos.PosAP)
                spot.Position = 'A';

            // Pending is false only for plain 'A' spots; every other position, PosAP included, is
            // pending.
            spot.Pending = spot.Position != 'A' || spotPos == SpotPos.PosAP;
            // The order number is computed from the spots already booked in this spot's slot on
            // the date, across all schedules that the query returns.
            IList<SpotDTO> spots = Slot.GetBookedSpotsInSlotByDateOrder(spot.SlotID, date);

            spot.Ord = (short)GetNextAvailableOrd(spots);

            // A successful insert refreshes the sub-block with flag 1 so the row's spot count
            // changes too.
            if (Spot.AddSpot(spot))
            {
                InValidateSubBlock(subBlockName, 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty slot gets order 1. Otherwise it walks neighbouring pairs whose first spot is
        /// active: a gap of more than one between them returns one past the smaller order, so
        /// orders 1, 2, 4 give 3. With no gap found, the result is the largest order seen plus one,
        /// so 1, 2, 3 give 4; the last spot is always counted, active or not, and maxOrd starts
        /// from the first spot's order.
        /// </summary>
        private static int GetNextAvailableOrd(IList<SpotDTO> bookedSpots)
        {
            if (bookedSpots.Count <= 0)
                return 1;

            int maxOrd = bookedSpots[0].Ord;
            int minOrd = 1;
            for (int i = 0; i < bookedSpots.Count - 1; i++)
            {
                if (Spot.IsActiveSpot(bookedSpots[i]))
                {
                    if (bookedSpots[i].Ord - bookedSpots[i + 1].Ord > 1)
                    {
                        return bookedSpots[i + 1].Ord + 1;
                    }
                    else if (bookedSpots[i].Ord - bookedSpots[i + 1].Ord < -1)
                    {
                        return bookedSpots[i].Ord + 1;
                    }
                    else if (bookedSpots[i].Ord > maxOrd)
                    {
                        maxOrd = bookedSpots[i].Ord;
                    }
                    else if (bookedSpots[i].Ord < minOrd)
                    {
                        minOrd = bookedSpots[i].Ord;
                    }
                }
            }

            if (bookedSpots[bookedSpots.Count - 1].Ord > maxOrd)
                maxOrd = bookedSpots[bookedSpots.Count - 1].Ord;
            else if (bookedSpots[bookedSpots.Count - 1].Ord < minOrd)
                minOrd = bookedSpots[bookedSpots.Count - 1].Ord;

            if (minOrd > 1)
                return 1;

            return maxOrd + 1;
        }

        /// <summary>
        /// Get list spots of a Specify date
        /// </summary>
        /// <param name="subBlockName">Name of CUT</param>
        /// <param name="date">Date need to get list</param>
        /// <returns></returns>
        public IList<SpotDTO> GetBookedSpotsInSlot(string subBlockName, DateTime date)
        {
            // Filters the cached spots by exact BookDate equality, time of day included. An empty
            // name gives an empty list, and an unknown name throws. DeleteSpot and UpdateSpot
            // index this list with num, so num must come from the same list.
            IList<SpotDTO> result = new List<SpotDTO>();

            if (!string.IsNullOrEmpty(subBlockName))
            {
                IList<SpotDTO> DBResult = _spotsOfCUT[subBlockName];
                for (int i = 0; i < DBResult.Count; i++)
                {
                    if (DBResult[i].BookDate == date)
                    {
                        result.Add(DBResult[i]);
                    }
                }
            }
            return result;
        }

        public string ChanelName
        {
            get
            {
                // Fetches the channel again on each read instead of using the one loaded by the
                // constructor.
                return TVAMS.BusinessServices.BusinessRuleServices.Chanel.GetChanelByID(_bookSch.ChanelID).Name;
            }
        }

        public string ContractName
        {
            get
            {
                return _contract.Name;
            }
        }

        public string ContractSectionName
        {
            get
            {
                return _section.Name;
            }
        }

        public string TapeCode
        {
            get
            {
                // The tape is fetched again on each read, and its code and name are combined by
                // ObjectModel.ToCode.
                TapeDTO tape = TVAMS.BusinessServices.BusinessRuleServices.Tape.GetTapeByID(_bookSch.TapeID);
                return ObjectModel.ToCode(tape.Code, tape.Name);
            }
        }

        /// <summary>
        /// Refuses when the channel is locked or num is outside the cached list for the date;
        /// deletion goes by spot ID and its schedule ID, and success refreshes the row count with
        /// flag 1.
        /// </summary>
        public bool DeleteSpot(string subBlockName, DateTime date, int num)
        {
            if (Chanel.IsLocked(_chanel, date))
                return false;

            IList<SpotDTO> bookedSpots = GetBookedSpotsInSlot(subBlockName, date);
            if (num >= 0 && num < bookedSpots.Count)
            {
                if (Spot.DeleteByID(bookedSpots[num].ID, bookedSpots[num].BookScheudlerID))
                {
                    InValidateSubBlock(subBlockName, 1);
                    return true;
                }
                return false; // da bi xoa
            }
            else
            {
                return false; // khong lay duoc id cua spot can xoa
            }
        }

        #region bookSchedular

        internal IList<BookSchedulerDTO> GetBookSchedulerList()
        {
            return BookScheduler.GetBookSchedulerList();
        }

        internal string GetPriceCode(string subBlockName, DateTime date)
        {
            Slot slot = SubBlock.GetSlot(subBlockName, date);
            return slot.GetPriceCode();
        }

        internal string GetPriorityCode(string subBlockName, DateTime date)
        {
            Slot slot = SubBlock.GetSlot(subBlockName, date);
            return slot.GetPriorityCode();
        }

        /// <summary>
        /// Reads the store directly, not the cache; it returns null when there is no slot or num is
        /// past the end of the date's spots.
        /// </summary>
        internal SpotDTO GetFocusedSpot(string subBlockName, DateTime date, int num)
        {
            Slot slot = SubBlock.GetSlot(subBlockName, date);
            if (slot == null)
                return null;

            IList<SpotDTO> spotOfDate = slot.GetBookedSpotsInSlotByDate(date, BookSch.ID);
            if (num >= spotOfDate.Count)
                return null; 

            return spotOfDate[num];
        }

        internal IList<SpotDTO> GetFocusedSpots(string subBlockName, DateTime date)
        {
            Slot slot = SubBlock.GetSlot(subBlockName, date);
            if (slot == null)
                return null;

            IList<SpotDTO> spotOfDate = slot.GetBookedSpotsInSlotByDate(date, BookSch.ID);

            return spotOfDate;
        }

        /// <summary>
        /// Copies the editable fields onto the cached spot at num and saves it. Amounts change only
        /// when the user can update SpotPrice and the incoming Policty or Priority is 3. The cached
        /// object is modified before the store call, and on success the refresh with flag 0 leaves
        /// the row's spot count as it was.
        /// </summary>
        internal bool UpdateSpot(SpotDTO spot, string subBlockName, DateTime date, int num)
        {
            if (Chanel.IsLocked(_chanel, date))
                return false;

            IList<SpotDTO> spots = GetBookedSpotsInSlot(subBlockName, date);
            if (num >= spots.Count)
                return false;

            if (Security.SecurityManager.GetPermission("SpotPrice").CanUpdate)
            {
                if (spot.Policty == 3)
                {
                    spots[num].Amount = spot.Amount;
                }
                if (spot.Priority == 3)
                {
                    spots[num].PriorityAmount = spot.PriorityAmount;
                }
            }

            spots[num].Note = spot.Note;
            spots[num].Status = spot.Status;
            spots[num].ScheduleTime = spot.ScheduleTime;
            spots[num].Policty = spot.Policty;
            spots[num].Priority = spot.Priority;
            spots[num].GPRP = spot.GPRP;

            if (Spot.UpdateWithOrdByID(spots[num].ID, spots[num]))
            {
                InValidateSubBlock(subBlockName, 0);
                return true;
            }

            return false; // da bi xoa
        }

        /// <summary>
        /// These totals are queried from the store on each read; IsOverBookTime adds the new spot's
        /// figures to them before comparing.
        /// </summary>
        public decimal BookValue
        {
            get
            {
                return BookScheduler.GetValueOfBook(BookSch.ID);
            }
        }

        public int PrioritySpots
        {
            get
            {
                return BookScheduler.GetPrioritySpotNumber(BookSch.ID);
            }
        }

        public decimal PriorityValue
        {
            get
            {
                return BookScheduler.GetPriorityValueOfBook(BookSch.ID);
            }
        }

        public int SpotsCount
        {
            get
            {
                return BookScheduler.GetSpotNumber(BookSch.ID);
            }
        }

        public int SpotsInDate
        {
            get
            {
                return BookScheduler.GetSpotNumber(BookSch.ID);
            }
        }
        #endregion

        public double GetPriorityRemainADay(DateTime date)
        {
            // Returns the customer's booked duration on the date as DailySchedule computes it.
            return DailySchedule.GetBookedDurInDateOfCustomer(date,_cus.ID);
        }

        /// <summary>
        /// Uses the first quota for this block or for any block with status 1, covering the date
        /// and with a nonzero PriorityPercentBL. The result is that percent minus the customer's
        /// booked priority time as a share of MaxDuration: 30 - 60 / 600 * 100 = 20. With no such
        /// quota it returns 100; the 1.0 factor keeps the division in floating point.
        /// </summary>
        public double PriorityPercentInDate(string subBlock, DateTime date)
        {
            SubBlockDTO sub = SubBlock.GetSubBlockByName(subBlock);
            int time = 0; //total booked time in date
            int i = 0;
            while (i < _quotas.Count)
            {
                if (_quotas[i].BlockID == sub.BlockID || _quotas[i].BlockID == Guid.Empty)
                {//sort block

                    if (_quotas[i].Status == 1 && _quotas[i].StartTime <= date && _quotas[i].EndTime >= date && _quotas[i].PriorityPercentBL != 0)
                    {//sort quota
                        time = SubBlock.GetBookPriOfCus(_cus.ID, sub.ID, date);
                        break;
                    }
                }
                i++;
            }
            if (i == _quotas.Count)
                return 100.0;
            return ((double)_quotas[i].PriorityPercentBL - 1.0 * time / sub.MaxDuration * 100);

        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, returning true with msg filled;
        /// false means every check passed. GetRemainingDurationOfSlot throws when the slot does not
        /// exist.
        /// </summary>
        internal bool IsOverBookTime(string SubBlockName, DateTime Date, decimal nPrice, decimal pPrice, ref string msg)
        {
            int maxDur = 0;

            int remainingDurationInSpot = GetRemainingDurationOfSlot(SubBlockName, Date, out maxDur);
            if (_tape.Duration > remainingDurationInSpot)
            {
                msg = string.Format("CUT {0} hết thời lượng, còn lại {1}s, thời lượng của băng là {2}s !", SubBlockName, remainingDurationInSpot, _tape.Duration);
                return true;
            }

            //Kiểm tra tổng số spot nếu thêm 1 spot nữa vào bookscheduler

            int spotsCount = 0;
            // Shared by every IsOver call below; each failing call writes " (value/max)" into it
            // before it is appended to msg.
            string showError = "";

            spotsCount = SpotsCount;
            // Counts the schedule as if one more spot were booked; a section maximum of 0 or less
            // is not enforced by IsOver.
            if (IsOver(_section.MaxBookSpot, spotsCount + 1, ref showError))
            {
                msg = "Vượt số spot tối đa của điều khoản hợp đồng" + showError;
                return true;
            }

            //Kiểm tra tổng số spot ưu tiên nếu thêm 1 spot ưu tiên vào bookscheduler

            int priSpotsCount = 0;
            priSpotsCount = PrioritySpots;
            // The priority count is raised by one for every new spot, whatever pPrice is.
            if (IsOver(_section.MaxPrioritySpot, priSpotsCount + 1, ref showError))
            {
                msg = "Vượt số spot ưu tiên tối đa của điều khoản hợp đồng" + showError;
                return true;
            }

            //Kiểm tra tổng số giá trị của các spot nếu thêm 1 spot vào bookscheduler

            decimal bookValue = 0;
            bookValue = BookValue;
            bookValue = bookValue + nPrice;
            if (IsOver(_section.MaxBookValue, bookValue, ref showError))
            {
                msg = "Vượt giá trị book tối đa của điều khoản hợp đồng" + showError;
                return true;
            }

            //Kiểm tra tổng số giá trị ưu tiên của các spot nếu thêm 1 spot ưu tiên vào bookscheduler

            decimal priValue = 0;
            priValue = PriorityValue;
            priValue = priValue + pPrice;
            if (IsOver(_section.MaxPriorityValue, priValue, ref showError))
            {
                msg = "Vượt giá trị ưu tiên tối đa của điều khoản hợp đồng" + showError;
                return true;
            }


            //Kiểm tra tổng số spot nếu thêm 1 spot nữa vào cuộn trong 1 ngày nối tiếp mà không vượt quá quy định của số cuộn trong ngày

            BookScheduler.GetBookSchByTapeID(BookSch.TapeID);
            int numSpotOfTape = 0;
            int totalBookedTime = 0;

            // Per-tape figures for the date come from the daily schedule, so other schedules using
            // the same tape count too.
            numSpotOfTape = DailySchedule.GetNumOfSpotInDate(Date, BookSch.TapeID);
            totalBookedTime = DailySchedule.GetBookedDurInDate(Date, BookSch.TapeID);

            if (IsOver(_maxSpotOfTape, numSpotOfTape + 1, ref showError))
            {
                msg = "Vượt quá số spot tối đa trong ngày của băng hình " + showError;
                return true;
            }

            //Kiểm tra tổng số thời lượng đã book của cuộn đó nếu thêm thời lượng của cuộn vào

            if (IsOver(_maxTimeADay, totalBookedTime + _tape.Duration, ref showError))
            {
                msg = "Vượt thời lượng tối đa trong ngày " + showError;
                return true;
            }

            //Kiểm tra xem số cuộn đã được book có quá số lần cho phép không

            int range = _range1;
            int nextBook = _nextSpot1;

            // Only the first range and next-spot settings are used for the consecutive-day rule
            // here.
            if (CheckBookInPeriod(Date, ref msg, range, nextBook)) return true;

            SubBlockDTO sub = SubBlock.GetSubBlockByName(SubBlockName);

            //Kiểm tra số gạt của CUT

            if (TVAMS.BusinessServices.BusinessRuleServices.AdType.IsGATType(AdStyle))
            {
                int numGat = DailySchedule.GetGATNumInDateOfCUT(Date, sub.ID);
                if (IsOver(TVAMS.Configurations.BookRules.Settings.MaxGATINCUT, numGat + 1, ref showError))
                {
                    msg = "vượt số GẠT qui định trong 1 CUT " + showError;
                    return true;
                }
            }
            //Lấy số thời lượng spot đã đặt hàng của ngày đó

            int index = 0;

            // Unlike PriorityPercentInDate, every matching quota is checked, not just the first,
            // so any one of them can fail the booking.
            BlockDTO currentblock = Block.GetBlockByID(sub.BlockID);
            while (index < _quotas.Count)
            {
                if (_quotas[index].BlockID == sub.BlockID || _quotas[index].BlockID == Guid.Empty)
                {//sort block

                    if (_quotas[index].Status == 1 && _quotas[index].StartTime <= Date && _quotas[index].EndTime >= Date)
                    {//sort quota
                        if ((_quotas[index].GoldenPercentBL != 0) || ((_quotas[index].GoldenPercent != 0) && (currentblock.IsGolden == true)))
                        {
                            int totalDuration = SubBlock.GetBookDurOfCus(_cus.ID, sub.ID, Date);
                            totalDuration = totalDuration + _tape.Duration;

                            if (_quotas[index].GoldenPercentBL != 0)
                                if (IsOver(_quotas[index].GoldenPercentBL, totalDuration * 100 / sub.MaxDuration, ref showError))
                                {
                                    msg = string.Format("Vượt % thời lượng trong ngày của khách hàng {0} đối với CUT {1} ", _cus.Name, sub.Name) + showError;
                                    return true;
                                }

                            if ((_quotas[index].GoldenPercent != 0) && (currentblock.IsGolden == true))
                                if (IsOver(_quotas[index].GoldenPercent, totalDuration * 100 / sub.MaxDuration, ref showError))
                                {
                                    msg = string.Format("Vượt % thời lượng trong ngày của khách hàng {0} đối với block vàng {1} ", _cus.Name, currentblock.PrintedName) + showError;
                                    return true;
                                }
                        }

                        if ((_quotas[index].PriorityPercentBL != 0) || ((_quotas[index].PriorityPercent != 0) && (currentblock.IsGolden == true)))
                        {
                            int totalPriDuration = SubBlock.GetBookPriOfCus(_cus.ID, sub.ID, Date);
                            // The tape's duration counts toward the priority total only when the
                            // priority value, with pPrice added, is above 0.
                            if (priValue > 0)
                                totalPriDuration = totalPriDuration + _tape.Duration;

                            if ((_quotas[index].PriorityPercentBL != 0))
                                if (IsOver(_quotas[index].PriorityPercentBL, totalPriDuration * 100 / sub.MaxDuration, ref showError))
                                {
                                    msg = string.Format("Vượt % thời lượng ưu tiên qui định trong ngày của khách hàng {0} đối với CUT {1} ", _cus.Name, sub.Name) + showError;
                                    return true;
                                }

                            if ((_quotas[index].PriorityPercent != 0) && (currentblock.IsGolden == true))
                                if (IsOver(_quotas[index].PriorityPercent, totalPriDuration * 100 / sub.MaxDuration, ref showError))
                                {
                                    msg = string.Format("Vượt % thời lượng ưu tiên qui định trong ngày của khách hàng {0} đối với block vàng {1} ", _cus.Name, currentblock.PrintedName) + showError;
                                    return true;
                                }
                        }
                    }
                }

                index = index + 1;
            }
            return false;
        }

        /// <summary>
        /// Returns the first quota at or after index i that matches the block and is active on the
        /// date, leaving i on it, or null when none remains. maxTime adds bl.MaxBookDuration for
        /// each bookable day of the quota range when both golden and priority percents are set, or
        /// becomes int.MaxValue otherwise. time and timeBL include the tape's duration; priTimeBL
        /// does not.
        /// </summary>
        private QuotaDTO GetQuota(DateTime Date, TapeDTO tape, SubBlockDTO sub, ref int time, ref int timeBL, ref int priTimeBL, ref int maxTime, ref int i, BlockDTO bl)
        {
            while (i < _quotas.Count)
            {
                if (_quotas[i].BlockID == sub.BlockID || _quotas[i].BlockID == Guid.Empty)
                {//sort block

                    if (_quotas[i].Status == 1 && _quotas[i].StartTime <= Date && _quotas[i].EndTime >= Date)
                    {//sort quota
                        if (_quotas[i].GoldenPercent != 0 && _quotas[i].PriorityPercent != 0)
                        {
                            for (DateTime day = _quotas[i].StartTime; day <= _quotas[i].EndTime; day = day.AddDays(1))//for duyet tat ca cac ngay
                                if (CanThisBeBooked(sub.Name, day))
                                    maxTime = maxTime + bl.MaxBookDuration;//cong tatca cac gioi han book cua cac block con
                        }
                        else
                            maxTime = int.MaxValue;
                        time = Block.GetBookTimeOfCusInTimeRange(sub.BlockID, _cus.ID, _quotas[i].StartTime, _quotas[i].EndTime);
                        timeBL = Block.GetBookTimeOfCusInTimeRange(sub.BlockID, _cus.ID, Date, Date);
                        priTimeBL = Block.GetBookPriTimeOfCusInTimeRange(sub.BlockID, _cus.ID, Date, Date);
                        time = time + tape.Duration;
                        timeBL = timeBL + tape.Duration;
                        return _quotas[i];
                    }
                }
                i = i + 1;
            }
            return null;
        }

        /// <summary>
        /// Counts consecutive tape days backward from the day before Date, then forward from the
        /// day after. bookDays carries over between the two passes, so a run can span both sides.
        /// With a range of 3 and a next-spot setting of 2, spots on the two days before Date and
        /// the day after make 2 + 1 = 3, and the message is set.
        /// </summary>
        internal bool CheckBookInPeriod(DateTime Date, ref string msg, int LIMITED_DAYS, int LIMITED_NEXT_BOOK_DAYS)
        {
            int bookDays = 0; // number of days contiguous book before
            int nextBookDays = 0; // number of days contiguous if book on this day

            DateTime preDate = Date.AddDays(-1);
            DateTime nextDate = Date.AddDays(+1);
            if (BookInPeriod(ref msg, LIMITED_DAYS, LIMITED_NEXT_BOOK_DAYS, ref bookDays, ref nextBookDays, ref preDate, -1)) return true;
            if (BookInPeriod(ref msg, LIMITED_DAYS, LIMITED_NEXT_BOOK_DAYS, ref bookDays, ref nextBookDays, ref nextDate, +1)) return true;

            return false;
        }

        /// <summary>
        /// Skips up to NEXT_BOOK_DAYS empty days looking for a run and stops at the first one
        /// found. When the running total equals LIMITED_DAYS exactly, it searches the following
        /// days for more bookings; a nextBookDays of NEXT_BOOK_DAYS or less, 0 included, reports
        /// the rule as broken.
        /// </summary>
        private bool BookInPeriod(ref string msg, int LIMITED_DAYS, int NEXT_BOOK_DAYS, ref int bookDays, ref int nextBookDays, ref DateTime date, int p)
        {
            int dayToStop = 0;
            int i = 0; // the day of previous/next
            while (dayToStop == 0 && i < NEXT_BOOK_DAYS)
            {
                GetBookDaysConsecutively(LIMITED_DAYS, ref dayToStop, ref date, p);
                bookDays = bookDays + dayToStop;
                i = i + 1;
                date = date.AddDays(p);
            }
            if (bookDays == LIMITED_DAYS)// means OK before/after this date
            {// check next day 
                i = 0;// the day of for book next/previous 
                BookInAllowPeriod(NEXT_BOOK_DAYS, ref nextBookDays, ref date, p, ref i);
                if (nextBookDays <= NEXT_BOOK_DAYS) //it means this day is not suitbale because so soon to book next booked day
                {
                    msg = "Book liên tiếp trong " + LIMITED_DAYS + " ngày (phải book sau " + NEXT_BOOK_DAYS + " ngày)";
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// notBookDays counts the days stepped, and the loop ends at the first booked run or after
        /// NEXT_BOOK_DAYS steps; date moves with it.
        /// </summary>
        private void BookInAllowPeriod(int NEXT_BOOK_DAYS, ref int nextBookDays, ref DateTime date, int p, ref int notBookDays)
        {
            int bookedDays = 0;
            while (bookedDays == 0 && notBookDays < NEXT_BOOK_DAYS)
            {
                GetBookDaysConsecutively(NEXT_BOOK_DAYS, ref bookedDays, ref date, p);
                nextBookDays = nextBookDays + bookedDays;
                notBookDays = notBookDays + 1;
                date = date.AddDays(p);

            }
        }

        /// <summary>
        /// Moves preDate in direction p while the tape has spots on that day, stopping at the cap;
        /// because preDate is by ref, the caller resumes at the first unbooked day.
        /// </summary>
        private void GetBookDaysConsecutively(int LIMITED_DAYS, ref int bookDays, ref DateTime preDate, int p)
        {
            while (Tape.GetNumberSpotsInDate(BookSch.TapeID, preDate) > 0
                && bookDays < LIMITED_DAYS)
            {
                bookDays = bookDays + 1;
                //check the index of day booked continuous before this day
                preDate = preDate.AddDays(p);
            }
        }

        /// <summary>
        /// Only positive limits apply, and the value must be strictly greater: with max 10, a value
        /// of 10 passes and 11 fails with " (11/10)".
        /// </summary>
        private bool IsOver(decimal max, decimal value, ref string msg)
        {
            if (max > 0 && value > max)
            {
                msg = string.Format(" ({0}/{1})", value, max);
                return true;
            }
            return false;
        }

        # endregion

    }

}
