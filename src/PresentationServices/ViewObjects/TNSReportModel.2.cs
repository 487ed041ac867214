namespace TVAMS.PresentationServices.ViewObjects
{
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
