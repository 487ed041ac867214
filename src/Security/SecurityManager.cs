using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.Security
{
    /// <summary>
    /// Đăng nhập, quyền của người dùng hiện tại, nhật ký thay đổi và giấy phép sử dụng.
    /// </summary>
    public static class SecurityManager
    {
        #region Fields
        /// <summary>
        /// Tệp giấy phép trong thư mục chương trình: dòng 1 là nội dung giấy phép (Base64), dòng 2 là chữ
        /// ký RSA (SHA-256, PKCS#1 v1.5, Base64) của nội dung đó bằng khóa riêng của nhà cung cấp.
        /// </summary>
        public const string LICENSE_FILE = "TVAMS.lic";

        /// <summary>
        /// Khóa công khai của nhà cung cấp (modulus, exponent); khóa riêng không có trong chương trình.
        /// </summary>
        private const string LICENSE_KEY_MODULUS = "nC+/bYNGHnZfv+BsSsZ0oVzifGw6UDfMrntblQiymbq6fnbpKjPey549Ar1R+qP/gLJc2sECo/crlzISBEJQC9GzH/1HFb0RBHrzDi2w6+zOp3C2l1ZZCVl2Hnjb3iwappgHenyVK4D1OA8XGXDgu1hvm9mLjOZagK9btOJejq1/yGiAdK+z0MXatO2RKmZ3Fp1Kl/a6hoVr36V56oG3duq/2thzxLbLWpb/7VeDds7pnx+0BFbCZCwrlZk1DPyc0VVbUUJUXYqadqutTaleAUWEDnYowBvGvKmjZawA+gXCvlmQAhtKqOBd8TwJFjjvEJXwtVs3X4gpAeRAyhhpTw==";
        private const string LICENSE_KEY_EXPONENT = "AQAB";

        /// <summary>
        /// Mã nhóm của người quản trị.
        /// </summary>
        private const string ADMIN_GROUP = "ADMIN";

        /// <summary>
        /// Các dòng của tệp giấy phép lần đọc cuối; null khi không có tệp.
        /// </summary>
        private static string[] _license;
        #endregion

        #region Login
        /// <summary>
        /// Mật khẩu như được lưu: SHA-256 của chuỗi UTF-8, hệ 16 chữ hoa.
        /// </summary>
        public static string HashPassword(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// true khi có người dùng mang tên đăng nhập và mật khẩu của credential.
        /// </summary>
        public static bool Authenticate(Credential credential)
        {
            if (credential == null || string.IsNullOrEmpty(credential.Username))
                return false;
            AppUserDTO user = (AppUserDTO)AppUser.GetUserByUserName(credential.Username);
            return user != null && string.Equals(user.Password, HashPassword(credential.Password), StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region Rights
        /// <summary>
        /// Quyền của người dùng hiện tại trên tài nguyên có mã resourceKey (không quyền nào khi chưa
        /// đăng nhập hoặc không có mã).
        /// </summary>
        public static Permission GetPermission(string resourceKey)
        {
            int flags = 0;
            if (!string.IsNullOrEmpty(resourceKey))
                BusinessServices.BusinessRuleServices.Permission.GetRightsOfUser(TVAMSContext.User.ID).TryGetValue(resourceKey, out flags);
            return new Permission(flags);
        }

        /// <summary>
        /// true khi người dùng hiện tại thuộc nhóm quản trị (mã ADMIN).
        /// </summary>
        public static bool IsAdminAuthorizated()
        {
            return Group.IsUserInGroup(TVAMSContext.User.ID, ADMIN_GROUP);
        }
        #endregion

        #region Audit
        /// <summary>
        /// Ghi nhật ký (người dùng và thời gian hiện tại) trong giao dịch của nơi gọi; tài nguyên là
        /// tài nguyên có mã objectType nếu có.
        /// </summary>
        public static bool Audit(ObjectCommand command, string objectType, Guid objID, string diff)
        {
            AuditDTO dto = new AuditDTO();
            dto.ID = Guid.NewGuid();
            ResourceDTO resource = Resource.GetResourceByCode(objectType);
            dto.ResourceID = resource == null ? Guid.Empty : resource.ID;
            dto.UserName = TVAMSContext.GetCurrentUsername() ?? "";
            dto.Date = TVAMSContext.GetNow();
            dto.Command = (short)command;
            dto.ObjectType = objectType ?? "";
            dto.ObjectID = objID;
            dto.Changes = diff ?? "";
            return BusinessServices.BusinessRuleServices.Audit.Insert(dto);
        }
        #endregion

        #region License
        /// <summary>
        /// Đọc tệp giấy phép của thư mục chương trình (không có tệp thì không có giấy phép).
        /// </summary>
        public static void LoadLicense()
        {
            string file = Path.Combine(Application.StartupPath, LICENSE_FILE);
            _license = File.Exists(file) ? File.ReadAllLines(file) : null;
        }

        /// <summary>
        /// true chỉ khi giấy phép đã đọc mang chữ ký đúng của nhà cung cấp.
        /// </summary>
        public static bool ValidateLicense()
        {
            if (_license == null || _license.Length < 2)
                return false;
            try
            {
                byte[] data = Convert.FromBase64String(_license[0].Trim());
                byte[] signature = Convert.FromBase64String(_license[1].Trim());
                using (RSA rsa = RSA.Create())
                {
                    RSAParameters key = new RSAParameters();
                    key.Modulus = Convert.FromBase64String(LICENSE_KEY_MODULUS);
                    key.Exponent = Convert.FromBase64String(LICENSE_KEY_EXPONENT);
                    rsa.ImportParameters(key);
                    return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (FormatException)
            {
                return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
        #endregion
    }
}
