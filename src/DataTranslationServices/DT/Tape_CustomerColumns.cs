/*
 * Tape_Customer column members ID, TapeID, CustomerID, FromDate and ToDate; All has value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum Tape_CustomerColumns {
    ID,
    TapeID,
    CustomerID,
    FromDate,
    ToDate,
    All
    }
}
