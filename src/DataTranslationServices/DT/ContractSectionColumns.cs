/*
 * Enum of contract section column members whose integer values run from zero in declaration order,
 * so inserting or reordering a member renumbers every later one.
 */
using System;
using System.Data.SqlClient;

using TVAMS.DataTranslationServices.DT;

namespace TVAMS.DataTranslationServices.DT
{
public enum ContractSectionColumns {
    ID,
    Code,
    Name,
    ContractID,
    Status,
    Discount,
    Currency,
    Value,
    ExcludeValue,
    ValidFrom,
    ValidTo,
    Type,
    BookPolicy,
    IncomePolicy,
    InvoicePolicy,
    PriorityPolicy,
    InvoiceDay,
    PaymentDay,
    MaxBookSpot,
    MaxBookValue,
    MaxBookPriority,
    MaxPriorityValue,
    MaxPriorityPercent,
    MaxGoldenValue,
    MaxGoldenPercent,
    Description,
    ContractTypeID,
    MaxPrioritySpot,
    MaxGoldenSpot,
    CType,
    RequestRating,
    CPRP,
    MaxGRP,
    MaxPercent,
    BonusDiscount,
    PriorityDiscount,
    /// <summary>
    /// All has value 36, one past the last column member.
    /// </summary>
    All
    }
}
