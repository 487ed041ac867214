namespace BusinessObjects.BusinessRules
{
    /// <summary>
    /// Operators of the compare and range rules.
    /// </summary>
    public enum ValidationOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanEqual,
        LessThan,
        LessThanEqual
    }
}
