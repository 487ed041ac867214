using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a user group and its users, backed by UCManageGroupCtrl.
    /// </summary>
    internal class UIGroupCtrl : UIDetailCtrl
    {
        public UIGroupCtrl()
        {
            _uCCtrl = new UCManageGroupCtrl();
        }

        /// <summary>
        /// Users of the group, saved with it.
        /// </summary>
        public IList<Guid> UserIDs { get; set; }

        /// <summary>
        /// Every user, with whether he is in the loaded group.
        /// </summary>
        public IList<KeyValuePair<AppUserDTO, bool>> GetUsers()
        {
            IList<AppUserDTO> members = IsNew ? new List<AppUserDTO>() : ((UCManageGroupCtrl)_uCCtrl).GetUsersOfGroup(_objID);
            return new UCManageAppUserCtrl().GetDTOList().Cast<AppUserDTO>()
                .Select(u => new KeyValuePair<AppUserDTO, bool>(u, members.Any(m => m.ID == u.ID))).ToList();
        }

        /// <summary>
        /// Saves the group, then its users.
        /// </summary>
        public override bool Save()
        {
            return base.Save() && ((UCManageGroupCtrl)_uCCtrl).SaveUsersOfGroup(_objID, UserIDs);
        }
    }
}
