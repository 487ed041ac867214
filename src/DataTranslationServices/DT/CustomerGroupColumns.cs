/*
 * Customer group column members, with Name before Code; All has value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum CustomerGroupColumns {
    ID,
    Name,
    Code,
    Status,
    Description,
    All
    }
}
