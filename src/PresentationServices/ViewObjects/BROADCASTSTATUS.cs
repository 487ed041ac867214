namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Kết quả so sánh lịch phát sóng với báo cáo / event log (giá trị của các BroadcastStatus).
    /// </summary>
    public class BROADCASTSTATUS
    {
        /// <summary>Chưa phát</summary>
        public const int NOTBROADCAST = 0;
        /// <summary>Phát đúng</summary>
        public const int OK = 1;
        /// <summary>Phát sai vị trí hoặc sai thời lượng</summary>
        public const int WRONG_POSITION = 2;
        /// <summary>Phát thêm, không có trong lịch</summary>
        public const int ADDED = 3;
        /// <summary>Thừa so với bên kia</summary>
        public const int OUT_BROADCAST = 4;
        /// <summary>Thiếu so với bên kia</summary>
        public const int MISSING_BROADCAST = 5;
        /// <summary>Có phát nhưng không đúng thứ tự</summary>
        public const int NOT_IN_POSITION = 6;
        /// <summary>Thừa quảng cáo</summary>
        public const int ADDED_BROADCAST = 7;
        /// <summary>Đúng vị trí</summary>
        public const int OUT_PUT = 8;
    }
}
