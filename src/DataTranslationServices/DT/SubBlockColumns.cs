/*
 * SubBlock column members from ID (0) to Description (13); All has value 14.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum SubBlockColumns {
    ID,
    PrintedName,
    Name,
    BlockID,
    Order,
    MaxDuration,
    StartDate,
    EndDate,
    Status,
    StartTime,
    EndTime,
    PriceID,
    PriorityPolicyID,
    Description,
    All
    }
}
