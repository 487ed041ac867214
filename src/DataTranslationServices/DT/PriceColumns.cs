/*
 * Price column members ID through Description, then All with value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PriceColumns {
    ID,
    Code,
    Name,
    Status,
    Description,
    All
    }
}
