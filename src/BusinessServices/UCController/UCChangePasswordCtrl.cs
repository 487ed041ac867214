using TVAMS.BusinessServices.BusinessObjects;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller đổi mật khẩu.
    /// </summary>
    public class UCChangePasswordCtrl
    {
        /// <summary>
        /// Đổi mật khẩu của username thành newPass khi currentPass đúng.
        /// </summary>
        public bool ChangePassword(string currentPass, string newPass, string username)
        {
            return AppUser.ChangePassword(username, currentPass, newPass);
        }
    }
}
