namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Spot của một hợp đồng GRP tìm thấy theo ngày, CUT và băng khi nhập GRP (ID, GPRP, Amount là các cột của Spot).
    /// </summary>
    public class SpotBookGRPDTO : SpotDTO
    {
    }
}
