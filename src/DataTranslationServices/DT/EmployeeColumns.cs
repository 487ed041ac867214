/*
 * Employee column members ID through Description; the trailing All has value 6.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum EmployeeColumns {
    ID,
    Code,
    Name,
    Address,
    Phone,
    Description,
    All
    }
}
