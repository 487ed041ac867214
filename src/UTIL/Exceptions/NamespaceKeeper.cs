namespace TVAMS.UTIL.Exceptions
{
    /// <summary>
    /// Keeps the namespace TVAMS.UTIL.Exceptions, which UIEventLogCtrl imports; nothing else lives here.
    /// </summary>
    internal static class NamespaceKeeper
    {
    }
}
