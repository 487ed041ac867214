/*
 * Slot column members ID through ProgramID (0 to 9); All has value 10.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum SlotColumns {
    ID,
    SubBlockID,
    PriceID,
    PriorityPolicyID,
    WeekDay,
    StartDate,
    EndDate,
    IssueDate,
    Description,
    ProgramID,
    All
    }
}
