/*
 * Quota column members; GoldenPercentBL (14) and PriorityPercentBL (15) come after Discount, and
 * All has value 16.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum QuotaColumns {
    ID,
    Code,
    Name,
    CustomerID,
    BlockID,
    StartTime,
    EndTime,
    GoldenPercent,
    GoldenSpot,
    PriorityPercent,
    PrioritySpot,
    Description,
    Status,
    Discount,
    GoldenPercentBL,
    PriorityPercentBL,
    All
    }
}
