namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a block name row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum BlockNamesColumns {
    ID,
    Name,
    Description,
    BlockID,
    StartDate,
    EndDate,
    StartTime,
    EndTime,
    All
    }
}
