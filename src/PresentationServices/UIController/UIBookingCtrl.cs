/*
 * Gives the booking screen one facade over UCBookCtrl. Most members forward to that business
 * controller, adding only key-to-position mapping, status and policy decoding, and a text summary
 * of booked spots. Only the constructors taking a booking schedule ID or a spot ID create the
 * business controller; after the parameterless one it stays null, so forwarding members need one
 * of the other two. SubBlockName and Date hold the current slot and must be set before the members
 * that read them. The loaded booking rows live in one static list shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.BusinessContext;
using System.Windows.Forms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.Context;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    class UIBookingCtrl
    {
        private UCBookCtrl _uCBookCtrl;

        private string _subBlockName;

        public string SubBlockName
        {
            get { return _subBlockName; }
            set { _subBlockName = value; }
        }

        private DateTime _date;

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        private IList<DaySessionDTO> _daySessions = new List<DaySessionDTO>();

        private IList<SlotDTO> _slots = new List<SlotDTO>();

        private DetailFrmState _state;

        private IList<SubBlockBC> _cuts = new List<SubBlockBC>();

        /// <summary>
        /// Static, so every instance shares one list. Each construction runs Initialize, which
        /// replaces it, and Booking on earlier instances then returns the new list too.
        /// </summary>
        private static IList<BookingModel> _bookingVOs = new List<BookingModel>();

        public IList<BookingModel> Booking
        {
            get { return _bookingVOs; }
        }

        public DetailFrmState State
        {
            get { return _state; }
        }

        private SlotDTO _slot;

        public DateTime StartDate
        {
            get { return _uCBookCtrl.StartDate; }
        }

        public DateTime EndDate
        {
            get { return _uCBookCtrl.EndDate; }
        }

        private BookingModel _selectedBVO = new BookingModel();

        public BookingModel SelectedBVO
        {
            get { return _selectedBVO; }
            set { _selectedBVO = value; }
        }

        private BookSchedulerDTO _bookScheduler;

        private IList<BookSchedulerModel> _bookSchs = new List<BookSchedulerModel>();

        private Guid bookSchID;

        public UIBookingCtrl()
        {
            Initialize();
        }

        /// <summary>
        /// Loads the CUT rows; their slots are built only when a constructor has assigned
        /// _uCBookCtrl for a booking schedule.
        /// </summary>
        private void Initialize()
        {
            _bookingVOs = BookingCUT.GetList();
            if (_uCBookCtrl != null)
                _uCBookCtrl.ConstructSlot(_bookingVOs);
        }

        public UIBookingCtrl(Guid bookSchID)
        {
            this.bookSchID = bookSchID;
            _uCBookCtrl = new UCBookCtrl(bookSchID);
            Initialize();
        }

        /// <summary>
        /// Resolves the spot by ID, then builds the business controller for the booking schedule
        /// named by its BookScheudlerID.
        /// </summary>
        public UIBookingCtrl(Guid spotID, bool showSpot)
        {
            Spot spot = new Spot();
            SpotDTO spotDTO = spot.GetSpotByID(spotID);
            _uCBookCtrl = new UCBookCtrl(spotDTO.BookScheudlerID);
            Initialize();
        }

        public IList<SlotDTO> Slots
        {
            get { return _slots; }
        }

        public IList<DaySessionDTO> GetDaySessionList()
        {
            // Caches after the first non-empty load. A null or empty result is fetched again on
            // the next call.
            if (_daySessions == null || _daySessions.Count <= 0)
            {
                _daySessions = _uCBookCtrl.GetDaySessionList();
            }
            return _daySessions;
        }

        public int GetRemainingDurationOfSlot(string subBlockName, DateTime date, out int maxDur)
        {
            return _uCBookCtrl.GetRemainingDurationOfSlot(subBlockName, date, out maxDur);
        }

        public bool CanThisBeBooked(int row, int col)
        {
            return _uCBookCtrl.CanThisBeBooked(row, col);
        }

        /// <summary>
        /// Maps the pressed key to a spot position and books it in the given slot. A, D, E and F
        /// map to lettered positions and D1 to D3 to numbered ones; Delete removes instead of
        /// booking.
        /// </summary>
        public bool BookSpot(Keys key, bool shift, bool ctrl, string subBlockName, DateTime date, string note, ref decimal nPrice, ref decimal pPrice, out decimal finalPrice, string strStatus, DateTime scheduleTime)
        {
            SpotPos position = SpotPos.PosA;
            switch (key)
            {
                case Keys.A:
                    position = SpotPos.PosA;
                    break;
                case Keys.D1:
                    position = SpotPos.Pos1;
                    break;
                case Keys.D2:
                    position = SpotPos.Pos2;
                    break;
                case Keys.D3:
                    position = SpotPos.Pos3;
                    break;
                case Keys.D:
                    position = SpotPos.PosD;
                    break;
                case Keys.E:
                    position = SpotPos.PosE;
                    break;
                case Keys.F:
                    position = SpotPos.PosF;
                    break;
                // Delete zeroes all three prices and removes spot number 0 of the slot.
                case Keys.Delete:
                    nPrice = 0;
                    pPrice = 0;
                    finalPrice = 0;
                    return _uCBookCtrl.DeleteSpot(subBlockName, date, 0);                                 
                // Any other key books nothing: prices are zeroed and false is returned.
                default:
                    nPrice = 0;
                    pPrice = 0;
                    finalPrice = 0;
                    return false;
            }
            // Reads the status from the first character of strStatus as a digit, e.g. "2..." gives
            // 50 - 48 = 2. strStatus must be non-empty.
            Int16 status = (Int16)((strStatus[0]) - 48);
            // Shift adds 1 and Ctrl adds 2, so none, Shift, Ctrl and both give 0, 1, 2 and 3.
            int policy = 0;
            if (shift) policy++;
            if (ctrl) policy += 2;
            return _uCBookCtrl.BookASpot(subBlockName, date, position, note, ref nPrice, ref pPrice, out finalPrice, status, scheduleTime, policy);
        }

        public decimal GetPriceOfSpot(out decimal nPrice, out decimal pPrice, int num, out int status, out decimal priorityDiscount)
        {
            // Uses the stored SubBlockName and Date rather than parameters, so both must be set
            // first.
            return _uCBookCtrl.GetPriceOfSpot(_subBlockName, _date,'1',out nPrice, out pPrice, num, out status, out priorityDiscount);
        }

        /// <summary>
        /// Bien nay duoc dung de lap lich chi 1 spot, and aspot is on focus, ie focused
        /// </summary>
        public int BookAmount { set; get; }

        /// <summary>
        /// Read together with BookAmount by IsOverBookTime.
        /// </summary>
        public int PriorityAmount { set; get; }

        public SpotDTO GetFocusedSpot(int num)
        {
            return _uCBookCtrl.GetFocusedSpot(_subBlockName, _date, num);
        }

        /// <summary>
        /// Returns every booked spot in the slot given by the stored SubBlockName and Date.
        /// </summary>
        public IList<SpotDTO> GetFocusedSpots()
        {
            return _uCBookCtrl.GetBookedSpotsInSlot(_subBlockName, _date);
        }

        /// <summary>
        /// Summarises one slot. strSpots gets one character per booked spot, whose character code
        /// is its Position plus 10, followed by '+' when that spot is pending. spotID, policy and
        /// the returned status come from the first spot only. An empty slot gives an empty string,
        /// Guid.Empty, policy 0 and status 0.
        /// </summary>
        public int BookedSpots(string subBlockName, DateTime date, out string strSpots, out Guid spotID, out int policy)
        {
            IList<SpotDTO> spotDTOs = _uCBookCtrl.GetBookedSpotsInSlot(subBlockName, date);
            strSpots = "";
            for (int i = 0; i < spotDTOs.Count; i++)
            {
                strSpots += (char)(spotDTOs[i].Position + 10); // Chr(65) is A. 
                if (spotDTOs[i].Pending) strSpots += '+';
            }
            policy = 0;
            if (spotDTOs.Count > 0)
            {
                spotID = spotDTOs[0].ID;
                policy = spotDTOs[0].Policty;
                return spotDTOs[0].Status;
            }
            else
            {
                spotID = Guid.Empty;
                return 0;
            }
        }

        public BookSchedulerDTO BookSchedulerObj
        {
            get
            {
                // Re-reads the schedule from the business controller on every get.
                _bookScheduler = _uCBookCtrl.BookSch;
                return _bookScheduler;
            }
        }

        public string Chanel
        {
            get { return _uCBookCtrl.ChanelName; }
        }

        public string Contract
        {
            get { return _uCBookCtrl.ContractName; }
        }

        public string ContractSection
        {
            get { return _uCBookCtrl.ContractSectionName; }
        }

        public string TapeCode
        {
            get { return _uCBookCtrl.TapeCode; }
        }

        public bool DeleteSpot(string subBlockName, DateTime date, int num)
        {
            return _uCBookCtrl.DeleteSpot(subBlockName, date, num);
        }

        /// <summary>
        /// Held only here for callers; it is never passed to UCBookCtrl.
        /// </summary>
        public IList<BookSchedulerModel> BookSchs
        {
            get
            {
                return _bookSchs;
            }
            set
            {
                _bookSchs = value;
            }
        }

        internal string PriceCode()
        {
            return _uCBookCtrl.GetPriceCode(_subBlockName,_date);
        }

        internal string PriorityCode()
        {
            return _uCBookCtrl.GetPriorityCode(_subBlockName,_date);
        }

        internal bool UpdateSpot(SpotDTO spot, String SubBlockName, DateTime Date, int num)
        {
            return _uCBookCtrl.UpdateSpot(spot,SubBlockName,Date,num);
        }

        /// <summary>
        /// Checks the stored slot against BookAmount and PriorityAmount, passing msg by reference
        /// to the business controller.
        /// </summary>
        internal bool IsOverBookTime(ref string msg)
        {
            return _uCBookCtrl.IsOverBookTime(SubBlockName,Date, BookAmount, PriorityAmount, ref msg);
        }

        public void SetRowHandle(int row)
        {
            // Passes the grid row handle to the business controller as its RowHandle.
            _uCBookCtrl.RowHandle = row;
        }

        public decimal BookValue
        {
            get { return _uCBookCtrl.BookValue; }
        }

        public int PrioritySpots
        {
            get { return _uCBookCtrl.PrioritySpots; }
        }

        public decimal PriorityValue
        {
            get { return _uCBookCtrl.PriorityValue; }
        }

        public int SpotsCount
        {
            get { return _uCBookCtrl.SpotsCount; }
        }

        public double PriorityPercentInDate(string subBlock, DateTime date)
        {
            return _uCBookCtrl.PriorityPercentInDate(subBlock, date);
        }

        internal void InvalidateRow(string subBlock)
        {
            // Invalidates the named sub-block in the business controller, always passing 1 as the
            // second argument.
            _uCBookCtrl.InValidateSubBlock(subBlock, 1);
        }

        public int AdType
        {
            get
            {
                return _uCBookCtrl.AdStyle;
            }
        }

        public decimal SectionDiscount
        {
            get
            {
                // Converts the section discount to decimal; SectionPriorityDiscount returns its
                // value without a cast.
                return (decimal)_uCBookCtrl.Section.Discount;
            }
        }

        public decimal SectionPriorityDiscount
        {
            get
            {
                return _uCBookCtrl.Section.PriorityDiscount;
            }
        }
    }
}
