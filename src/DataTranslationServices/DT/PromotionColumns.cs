/*
 * Promotion column members from ID (0) through ProgramID (15); the closing All member has value
 * 16.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PromotionColumns {
    ID,
    Code,
    Name,
    ValidFrom,
    ValidTo,
    BlockID,
    CustomerID,
    Content,
    Style,
    Discount,
    Value,
    PriorityDiscount,
    AdStyle,
    ContractID,
    SectionID,
    ProgramID,
    All
    }
}
