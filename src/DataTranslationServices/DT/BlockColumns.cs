namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a block row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum BlockColumns {
    ID,
    Code,
    Name,
    PrintedName,
    DaySessionID,
    BlockGroupID,
    PriceID,
    PriorityPolicyID,
    MaxBookDuration,
    ValidFrom,
    ValidTo,
    Status,
    Discount,
    Description,
    IsGolden,
    StartTime,
    EndTime,
    All
    }
}
