/*
 * Job code column members; All, following four columns, has value 4.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum JobCodeColumns {
    ID,
    Code,
    Name,
    Description,
    All
    }
}
