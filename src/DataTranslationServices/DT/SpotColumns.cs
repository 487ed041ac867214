/*
 * Spot column members from ID (0) through GPRP (16), including Pending and IsBroadcast; All has
 * value 17.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum SpotColumns {
    ID,
    BookScheudlerID,
    SlotID,
    BookDate,
    Position,
    Ord,
    Note,
    Amount,
    PriorityAmount,
    IsBroadcast,
    Status,
    ScheduleTime,
    BroadcastTime,
    Policty,
    Priority,
    Pending,
    GPRP,
    All
    }
}
