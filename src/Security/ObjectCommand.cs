namespace TVAMS.Security
{
    /// <summary>
    /// Change written to the audit log (stored as its number).
    /// </summary>
    public enum ObjectCommand
    {
        Create,
        Update,
        Delete
    }
}
