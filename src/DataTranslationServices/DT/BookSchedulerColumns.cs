namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a booking schedule row; All follows the last real column, so its value equals the column
/// count.
/// </summary>
public enum BookSchedulerColumns {
    ID,
    Code,
    Name,
    BookNumber,
    TapeID,
    ChanelID,
    ContractID,
    ContractSectionID,
    JobCodeID,
    UserID,
    RegisterDate,
    ValidFrom,
    ValidToDate,
    Status,
    Note,
    SpotCount,
    Adjusted,
    PrintedCNPS,
    CreateTime,
    ModifiedTime,
    UserRegister,
    GPRP,
    All
    }
}
