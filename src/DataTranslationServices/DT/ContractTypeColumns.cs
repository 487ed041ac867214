/*
 * Contract type column members, then All with value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum ContractTypeColumns {
    ID,
    Code,
    Name,
    ContractSectionID,
    Description,
    All
    }
}
