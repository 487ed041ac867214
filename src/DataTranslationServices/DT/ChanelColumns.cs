namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a channel row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum ChanelColumns {
    ID,
    Code,
    Name,
    All
    }
}
