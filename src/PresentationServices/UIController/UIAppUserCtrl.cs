using System;
using System.Collections.Generic;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// Detail controller for a user and his groups, backed by UCManageAppUserCtrl.
    /// </summary>
    internal class UIAppUserCtrl : UIDetailCtrl
    {
        private readonly UCManageGroupCtrl _groups = new UCManageGroupCtrl();

        public UIAppUserCtrl()
        {
            _uCCtrl = new UCManageAppUserCtrl();
        }

        /// <summary>
        /// Groups of the user, saved with him.
        /// </summary>
        public IList<Guid> GroupIDs { get; set; }

        /// <summary>
        /// Every group, with whether the loaded user is in it.
        /// </summary>
        public IList<KeyValuePair<GroupDTO, bool>> GetGroups()
        {
            return _groups.GetDTOList().Cast<GroupDTO>()
                .Select(g => new KeyValuePair<GroupDTO, bool>(g, !IsNew && _groups.GetUsersOfGroup(g.ID).Any(u => u.ID == _objID))).ToList();
        }

        /// <summary>
        /// Saves the user, then puts him in the chosen groups and takes him out of the others.
        /// </summary>
        public override bool Save()
        {
            if (!base.Save())
                return false;
            foreach (GroupDTO group in _groups.GetDTOList())
            {
                List<Guid> users = _groups.GetUsersOfGroup(group.ID).Select(u => u.ID).ToList();
                bool member = GroupIDs.Contains(group.ID);
                if (member == users.Remove(_objID))
                    continue;
                if (member)
                    users.Add(_objID);
                if (!_groups.SaveUsersOfGroup(group.ID, users))
                {
                    ValidationErrors.Add(_groups.ValidationErrors[0]);
                    return false;
                }
            }
            return true;
        }
    }
}
