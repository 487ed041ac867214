/*
 * Day session column members, including StartTime and EndTime; All has value 7.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum DaySessionColumns {
    ID,
    Code,
    Name,
    StartTime,
    EndTime,
    Discount,
    Description,
    All
    }
}
