namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// A plain row holder for the broadcast log. The hour, minute and second of the broadcast are
    /// kept as separate ints alongside the string fields.
    /// </summary>
    public class EventlogModel
    {
        string _broadcastTime;
        string _tapeCode;
        string _tapeName;
        string _dur;
        int _hTime;
        int _mTime;
        int _sTime;
        string _Start_end_Time;
        int _flagOk;
        int _broadcastStatus;

        public string BroadcastTime
        {
            get { return _broadcastTime; }
            set { _broadcastTime = value; }
        }

        public string TapeCode
        {
            get { return _tapeCode; }
            set { _tapeCode = value; }
        }

        public string TapeName
        {
            get { return _tapeName; }
            set { _tapeName = value; }
        }

        public string Dur
        {
            get { return _dur; }
            set { _dur = value; }
        }

        public int HTime
        {
            get { return _hTime; }
            set { _hTime = value; }
        }

        public int MTime
        {
            get { return _mTime; }
            set { _mTime = value; }
        }

        public int STime
        {
            get { return _sTime; }
            set { _sTime = value; }
        }

        public string StartEndTime
        {
            get { return _Start_end_Time; }
            set { _Start_end_Time = value; }
        }

        public int FlagOk
        {
            get { return _flagOk; }
            set { _flagOk = value; }
        }
        public int BroadcastStatus
        {
            get { return _broadcastStatus; }
            set { _broadcastStatus = value; }
        }
    }

    /// <summary>
    /// A plain row for a booking listing. The spot number is kept as text.
    /// </summary>
    public class BookingModel
    {
        string _daySessionName;
        string _printedName;
        string _subBlockName;
        string _spotNumber;
        public string DaySessionName
        {
            get { return _daySessionName; }
            set { _daySessionName = value; }
        }
        public string PrintedName
        {
            get { return _printedName; }
            set { _printedName = value; }
        }
        public string SubBlockName
        {
            get { return _subBlockName; }
            set { _subBlockName = value; }
        }
        public string SpotNumber
        {
            get { return _spotNumber; }
            set { _spotNumber = value; }
        }
    }
}
