namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Base of the data transfer objects that carry one row between the layers.
    /// </summary>
    public abstract class ObjectDTO
    {
    }
}
