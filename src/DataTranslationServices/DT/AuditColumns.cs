namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of an audit row; All follows the last real column, so its value equals the column count.
/// </summary>
public enum AuditColumns {
    ID,
    ResourceID,
    UserName,
    Date,
    Command,
    ObjectType,
    ObjectID,
    Changes,
    All
    }
}
