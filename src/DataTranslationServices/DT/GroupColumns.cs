/*
 * Group column members ID, Code, Name and Description, then All with value 4.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum GroupColumns {
    ID,
    Code,
    Name,
    Description,
    All
    }
}
