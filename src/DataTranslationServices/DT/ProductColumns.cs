/*
 * Product column members; ProductCategoryID sits at 1 and All at 6.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum ProductColumns {
    ID,
    ProductCategoryID,
    Code,
    Description,
    BrandName,
    Name,
    All
    }
}
