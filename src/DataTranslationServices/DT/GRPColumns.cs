/*
 * GRP column members, from ID (0) through PurchaseGRP (10), then All (11).
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum GRPColumns {
    ID,
    TapeID,
    ContractSectionID,
    RequestGRP,
    GPRP,
    MaxGRP,
    MaxGRPPercent,
    CPRP,
    Note,
    BookMonth,
    PurchaseGRP,
    All
    }
}
