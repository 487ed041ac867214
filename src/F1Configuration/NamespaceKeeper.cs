namespace F1Configuration
{
    /// <summary>
    /// Keeps the namespace F1Configuration, which MainFrm imports; the configuration lives in
    /// TVAMS.Configurations.
    /// </summary>
    internal static class NamespaceKeeper
    {
    }
}
