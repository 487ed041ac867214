using System;

namespace TVAMS.Launcher
{
    /// <summary>
    /// Permission flags of a resource (Resource.Type) and of a grant (Permission.PermissionType).
    /// </summary>
    [Flags]
    public enum PermissionTypeEnum
    {
        Create = 1,
        Read = 2,
        Update = 4,
        Delete = 8,
        Print = 16
    }
}
