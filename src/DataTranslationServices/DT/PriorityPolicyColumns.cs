/*
 * Priority policy column members, in the same order as PriceColumns; All has value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PriorityPolicyColumns {
    ID,
    Code,
    Name,
    Status,
    Description,
    All
    }
}
