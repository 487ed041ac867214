namespace TVAMS.Security
{
    /// <summary>
    /// User name and password typed at the login.
    /// </summary>
    public class Credential
    {
        #region Constructors
        public Credential(string username, string password)
        {
            Username = username;
            Password = password;
        }
        #endregion

        #region Properties
        /// <summary>Tên đăng nhập</summary>
        public string Username { get; private set; }

        /// <summary>Mật khẩu (chưa mã hóa)</summary>
        public string Password { get; private set; }
        #endregion
    }
}
