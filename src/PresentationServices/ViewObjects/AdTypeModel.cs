using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Hình thức quảng cáo trên màn hình.
    /// </summary>
    public class AdTypeModel
    {
        /// <summary>
        /// Kiểu (Style) của hình thức quảng cáo có mã adStyle; 0 khi không có.
        /// </summary>
        public static int GetStyle(string adStyle)
        {
            return AdType.GetStyle(adStyle);
        }

        /// <summary>
        /// true khi hình thức quảng cáo có mã adStyle là GẠT.
        /// </summary>
        public static bool IsGAT(string adStyle)
        {
            return AdType.IsGAT(adStyle);
        }
    }
}
