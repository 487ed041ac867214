namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a user row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum AppUserColumns {
    ID,
    UserName,
    Password,
    EmployeeID,
    All
    }
}
