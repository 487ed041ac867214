/*
 * Priority policy detail column members, with PriorityPolicyID at 1; All has value 9.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PriorityPolicyDetailColumns {
    ID,
    PriorityPolicyID,
    Name,
    SpotPos,
    Unit,
    PolicyType,
    AddedPercent,
    AddedValue,
    Description,
    All
    }
}
