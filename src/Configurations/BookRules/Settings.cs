namespace TVAMS.Configurations.BookRules
{
    /// <summary>
    /// Quy tắc book lịch, nạp từ bảng Configuration bởi ConfigurationController.LoadConfigs
    /// (0 là không giới hạn).
    /// </summary>
    public static class Settings
    {
        /// <summary>Thời lượng tối đa trong một ngày</summary>
        public static int MaxTimeOfADay { get; set; }
        /// <summary>Số spot tối đa của một băng hình trong một ngày</summary>
        public static int MaxSpotsOfATapeInADay { get; set; }
        /// <summary>Khoảng cách 1</summary>
        public static int Range1 { get; set; }
        /// <summary>Khoảng cách 2</summary>
        public static int Range2 { get; set; }
        /// <summary>Spot kế tiếp 1</summary>
        public static int NextSpot1 { get; set; }
        /// <summary>Spot kế tiếp 2</summary>
        public static int NextSpot2 { get; set; }
        /// <summary>Số quảng cáo GAT tối đa trong một CUT</summary>
        public static int MaxGATINCUT { get; set; }
        /// <summary>Hiện lịch phát ngày trên màn hình book</summary>
        public static bool ShowDailySchedule { get; set; }
    }
}
