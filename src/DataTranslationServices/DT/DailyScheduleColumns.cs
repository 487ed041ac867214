/*
 * Daily schedule column members ID through Description, followed by All (5).
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum DailyScheduleColumns {
    ID,
    ChanelID,
    Date,
    Status,
    Description,
    All
    }
}
