/*
 * Column members for a daily schedule order, from StartTime (0) to Program (29); unlike most of
 * these enums it has no All member.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum DailySchOrdColumns {
    StartTime,
    EndTime,
    Product,
    BrandName,
    AdType,
    ProductCat,
    DaySession,
    Block,
    SubBlock,
    Contract,
    Section,
    Book,
    SpotID,
    Pending,
    Position,
    IsBroadcast,
    SpotNote,
    ScheduleTime,
    BroadcastTime,
    Duration,
    SpotOrd,
    TapeCode,
    BookNote,
    PrintedName,
    Amount,
    PriorityAmount,
    SlotID,
    IntAdStyle,
    TapeName,
    Program
    }
}
