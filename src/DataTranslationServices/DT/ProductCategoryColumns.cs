/*
 * Product category column members, with Desciption at 3 and All at 4.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum ProductCategoryColumns {
    ID,
    Code,
    Name,
    Desciption,
    All
    }
}
