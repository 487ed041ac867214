namespace TVAMS.BusinessObject
{
    /// <summary>
    /// Kiểu của hình thức quảng cáo (AdTypeDTO.Style) mà lịch phát sóng sắp riêng; 0 là quảng cáo thường
    /// (sắp cùng mọi kiểu), BusinessRuleServices.AdType.GAT là kiểu GẠT.
    /// </summary>
    public enum AdType
    {
        KeyLogo = 1,
        BangChu = 2,
        Poppup = 3,
        ChuongTrinh = 4
    }
}
