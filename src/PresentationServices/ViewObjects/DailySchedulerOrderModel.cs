using System;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Một spot của lịch phát sóng chi tiết trong ngày (một dòng DailySchOrdColumns), cùng kết quả so với báo cáo
    /// phát sóng.
    /// </summary>
    public class DailySchedulerOrderModel
    {
        /// <summary>
        /// Kiểu (AdType.Style) của hình thức quảng cáo GẠT.
        /// </summary>
        public const int GAT = AdType.GAT;

        /// <summary>Mã block</summary>
        public string Block { get; set; }
        /// <summary>Mã CUT (tên block con)</summary>
        public string SubBlockCode { get; set; }
        /// <summary>Giờ block "HH:mm - HH:mm"</summary>
        public string Start_end_Time { get; set; }
        /// <summary>Chiến dịch khai báo của băng</summary>
        public string Campaign { get; set; }
        /// <summary>Giờ phát sóng</summary>
        public string BroadcastTime { get; set; }
        /// <summary>Ngành hàng</summary>
        public string ProductCategory { get; set; }
        /// <summary>Mã băng</summary>
        public string TapeCode { get; set; }
        /// <summary>Mã hình thức quảng cáo</summary>
        public string AdStyle { get; set; }
        /// <summary>Kiểu của hình thức quảng cáo</summary>
        public int IntAdStyle { get; set; }
        /// <summary>Thời lượng (giây)</summary>
        public int Duration { get; set; }
        /// <summary>Vị trí spot</summary>
        public char Pos { get; set; }
        /// <summary>ID spot</summary>
        public Guid SpotID { get; set; }
        /// <summary>Đã phát</summary>
        public bool IsBroadcasted { get; set; }
        /// <summary>Kết quả so sánh (BROADCASTSTATUS)</summary>
        public int BroadcastStatus { get; set; }
    }
}
