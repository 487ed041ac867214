/*
 * Event log column members Date to Duration (0 to 5), with no All member.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum EventlogColumns {
    Date,
    BroadcastTime,
    TapeCode,
    Product,
    TapeName,
    Duration
    }
}
