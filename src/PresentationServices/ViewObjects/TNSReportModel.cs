/*
 * Plain data classes for broadcast reports. Each one only stores its values through get/set pairs,
 * with no validation, conversion or defaults beyond the C# zero values.
 */
namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// One broadcast log entry. The time is kept as text in BroadcastTime and StartEndTime and,
    /// separately, as HTime, MTime and STime integers.
    /// </summary>
    public class EventlogModel
    {
        string _broadcastTime;
        string _tapeCode;
        string _tapeName;
        string _dur;
        /// <summary>
        /// Hour, minute and second parts. Setting one of them does not update BroadcastTime or
        /// StartEndTime; callers must keep them consistent.
        /// </summary>
        int _hTime;
        int _mTime;
        int _sTime;
        string _Start_end_Time;
        /// <summary>
        /// FlagOk and BroadcastStatus are plain integers with no range enforced by this class.
        /// </summary>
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
    /// One booking line for display. All four values are strings, including SpotNumber, so numeric
    /// comparison needs parsing by the caller.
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

    /// <summary>
    /// Một dòng của báo cáo giám sát phát sóng (TNS), cùng kết quả so với lịch phát sóng.
    /// </summary>
    public class TNSReportModel
    {
        /// <summary>Kênh</summary>
        public string TV { get; set; }
        /// <summary>Giờ phát "HH:mm:ss"</summary>
        public string StartTime { get; set; }
        /// <summary>Thời lượng (giây)</summary>
        public int Dur { get; set; }
        /// <summary>Chiến dịch mã hóa trên băng</summary>
        public string Campaign { get; set; }
        /// <summary>Tên TVC</summary>
        public string TVCName { get; set; }
        /// <summary>Nhãn hiệu</summary>
        public string BrandName { get; set; }
        /// <summary>Mã quảng cáo (CUT)</summary>
        public string AdCode { get; set; }
        /// <summary>Vị trí trong break "vị trí/số spot"</summary>
        public string PIB { get; set; }
        /// <summary>Kết quả so sánh (BROADCASTSTATUS)</summary>
        public int BroadcastStatus { get; set; }
        /// <summary>Đã khớp với một spot của lịch</summary>
        public bool Matched { get; set; }
    }
}
