namespace TVAMS.DataTranslationServices.DT
{
/// <summary>
/// Columns of a configuration row (channel databases and booking rules); All follows the last real
/// column, so its value equals the column count.
/// </summary>
public enum ConfigurationColumns {
    ID,
    Code,
    Description,
    Value,
    All
    }
}
