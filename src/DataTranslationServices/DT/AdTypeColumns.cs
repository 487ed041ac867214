namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of an ad type row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum AdTypeColumns {
    ID,
    Code,
    Name,
    Style,
    Description,
    All
    }
}
