/*
 * Resource column members, with Type after Description; All has value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum ResourceColumns {
    ID,
    Code,
    Name,
    Description,
    Type,
    All
    }
}
