namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a contract row; All follows the last real column, so its value equals the column
/// count.
/// </summary>
public enum ContractColumns {
    ID,
    Code,
    Name,
    CustomerID,
    EmployeeID,
    BlockID,
    ContractTypeID,
    SignDate,
    ValidFrom,
    ValidTo,
    SignSource,
    Status,
    Content,
    Description,
    CType,
    All
    }
}
