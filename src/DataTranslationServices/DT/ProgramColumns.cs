/*
 * Program column members, with one member per weekday from Mo (7) to Su (13); All has value 14.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum ProgramColumns {
    ID,
    Code,
    Name,
    StartTime,
    EndTime,
    Description,
    BlockID,
    Mo,
    Tu,
    We,
    Th,
    Fr,
    Sa,
    Su,
    All
    }
}
