/*
 * Price detail column members, from Unit to AdType_PriceID; All has value 7.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PriceDetailColumns {
    ID,
    Unit,
    PriceType,
    MinDur,
    MaxDur,
    Amount,
    AdType_PriceID,
    All
    }
}
