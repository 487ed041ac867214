/*
 * Customer column members numbered from zero; All, after ERPCode, has value 13.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum CustomerColumns {
    ID,
    Code,
    Name,
    PrintedName,
    Address,
    Kind,
    Status,
    Phone,
    Fax,
    TaxCode,
    Description,
    CustomerGroupID,
    ERPCode,
    All
    }
}
