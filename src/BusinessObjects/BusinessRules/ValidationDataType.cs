namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// Types the compare and range rules read values as.
    /// </summary>
    public enum ValidationDataType
    {
        String,
        Integer,
        Double,
        Decimal,
        Date
    }
}
