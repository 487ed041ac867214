/*
 * Tape column members from ID (0) through ModifiedTime (17), including code and user fields; All
 * has value 18.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum TapeColumns {
    ID,
    Code,
    Duration,
    Status,
    ValidFrom,
    ValidTo,
    ProductID,
    AddTypeID,
    Description,
    CustomerID,
    Name,
    CustomerCode,
    ProductCode,
    AdTypeCode,
    UserID,
    UserCode,
    Campaign,
    ModifiedTime,
    All
    }
}
