/*
 * Turns a group's permission flags into five checkboxes for one grid row, and turns the checked
 * boxes back into flags. The constructor tests each PermissionTypeEnum bit of the given int. Flags
 * ORs the bits of the checked boxes, so any input bits outside those five are dropped.
 */
using System;
using System.ComponentModel;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Launcher;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Quyền của một nhóm người dùng trên một tài nguyên: một dòng của màn hình tài nguyên.
    /// </summary>
    public class GroupPermissionModel
    {
        /// <param name="flags">cờ PermissionTypeEnum đã cấp cho nhóm</param>
        public GroupPermissionModel(GroupDTO group, int flags)
        {
            GroupID = group.ID;
            // Only the constructor sets Group, so the row's text stays fixed while the user edits
            // the checkboxes.
            Group = ObjectModel.ToCode(group.Code, group.Name);
            Create = (flags & (int)PermissionTypeEnum.Create) != 0;
            Read = (flags & (int)PermissionTypeEnum.Read) != 0;
            Update = (flags & (int)PermissionTypeEnum.Update) != 0;
            Delete = (flags & (int)PermissionTypeEnum.Delete) != 0;
            Print = (flags & (int)PermissionTypeEnum.Print) != 0;
        }

        /// <summary>
        /// This hides the ID from bound grid columns. UIResourceCtrl still uses it as the
        /// dictionary key when saving.
        /// </summary>
        [Browsable(false)]
        public Guid GroupID { get; private set; }
        [DisplayName("Nhóm")]
        public string Group { get; private set; }
        [DisplayName("Tạo mới")]
        public bool Create { get; set; }
        [DisplayName("Xem")]
        public bool Read { get; set; }
        [DisplayName("Sửa")]
        public bool Update { get; set; }
        [DisplayName("Xóa")]
        public bool Delete { get; set; }
        [DisplayName("In")]
        public bool Print { get; set; }

        /// <summary>
        /// Các quyền đã chọn, thành cờ PermissionTypeEnum.
        /// </summary>
        [Browsable(false)]
        public int Flags
        {
            get
            {
                // If only Create and Read are checked, the result is Create | Read. If none are
                // checked, it is 0.
                return (Create ? (int)PermissionTypeEnum.Create : 0) | (Read ? (int)PermissionTypeEnum.Read : 0) | (Update ? (int)PermissionTypeEnum.Update : 0)
                    | (Delete ? (int)PermissionTypeEnum.Delete : 0) | (Print ? (int)PermissionTypeEnum.Print : 0);
            }
        }
    }
}
