using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a single resource and the permissions of each group on it, backed by
    /// UCManageResourceCtrl.
    /// </summary>
    internal class UIResourceCtrl : UIDetailCtrl
    {
        private IList<GroupPermissionModel> _groupPermissions = new List<GroupPermissionModel>();

        public UIResourceCtrl()
        {
            _uCCtrl = new UCManageResourceCtrl();
        }

        /// <summary>
        /// The permissions of each group on the loaded resource (none on a new one), saved with it.
        /// </summary>
        public IList<GroupPermissionModel> LoadGroupPermissions()
        {
            IList<PermissionDTO> grants = IsNew ? new List<PermissionDTO>() : ((UCManageResourceCtrl)_uCCtrl).GetGroupPermissions(_objID);
            _groupPermissions = new UCManageGroupCtrl().GetDTOList().Cast<GroupDTO>()
                .Select(g => new GroupPermissionModel(g, grants.Where(p => p.GroupID == g.ID).Select(p => p.PermissionType).FirstOrDefault())).ToList();
            return _groupPermissions;
        }

        /// <summary>
        /// Saves the resource, then the permissions of the groups on it.
        /// </summary>
        public override bool Save()
        {
            return base.Save() && ((UCManageResourceCtrl)_uCCtrl).SaveGroupPermissions(_objID, _groupPermissions.ToDictionary(p => p.GroupID, p => p.Flags));
        }
    }
}
