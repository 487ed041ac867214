/*
 * Permission column members, including ValidFrom and ValidTo; All has value 7.
 */
namespace TVAMS.DataTranslationServices.DT
{
public enum PermissionColumns {
    ID,
    PermissionType,
    ResourceID,
    GroupID,
    AppUserID,
    ValidFrom,
    ValidTo,
    All
    }
}
