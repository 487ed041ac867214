namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a block group row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum BlockGroupColumns {
    ID,
    Name,
    Code,
    PrintedName,
    Status,
    Description,
    All
    }
}
