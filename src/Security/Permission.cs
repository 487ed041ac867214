using TVAMS.Launcher;

namespace TVAMS.Security
{
    /// <summary>
    /// What the current user may do on one resource.
    /// </summary>
    public class Permission
    {
        #region Constructors
        /// <param name="flags">PermissionTypeEnum flags granted</param>
        public Permission(int flags)
        {
            CanCreate = (flags & (int)PermissionTypeEnum.Create) != 0;
            CanRead = (flags & (int)PermissionTypeEnum.Read) != 0;
            CanUpdate = (flags & (int)PermissionTypeEnum.Update) != 0;
            CanDelete = (flags & (int)PermissionTypeEnum.Delete) != 0;
            CanPrintReport = (flags & (int)PermissionTypeEnum.Print) != 0;
        }
        #endregion

        #region Properties
        /// <summary>Được thêm mới</summary>
        public bool CanCreate { get; private set; }
        /// <summary>Được xem</summary>
        public bool CanRead { get; private set; }
        /// <summary>Được sửa</summary>
        public bool CanUpdate { get; private set; }
        /// <summary>Được xóa</summary>
        public bool CanDelete { get; private set; }
        /// <summary>Được in báo cáo</summary>
        public bool CanPrintReport { get; private set; }
        #endregion
    }
}
