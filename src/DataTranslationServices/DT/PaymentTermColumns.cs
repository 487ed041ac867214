/*
 * Payment term column members ID through Currency; All has value 5.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PaymentTermColumns {
    ID,
    SectionID,
    PaymentDate,
    Amount,
    Currency,
    All
    }
}
