/*
 * Tests logging in, rights reached through a user's group, and the licence check, against the
 * database shared by the "db" collection. The tests rely on the admin being the current user and
 * leave it so. The group test builds a user, a group, the membership and a Read plus Update grant
 * on Customer through the program's controllers, then logs in as that user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Launcher;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// Login, rights looked up through the user's group, and the licence check.
    /// </summary>
    [Collection("db")]
    public class SecurityTests
    {
        private static readonly Credential Admin = new Credential(DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword);

        [Fact]
        public void WrongPasswordLeavesTheCurrentUser()
        {
            // A wrong password must return false and keep the earlier login, checked both by name
            // and by the context's user object.
            Assert.False(TVAMSContext.SetCurrentUser(new Credential(DatabaseFixture.AdminLogin, "sai mật khẩu")));
            Assert.Equal(DatabaseFixture.AdminLogin, TVAMSContext.GetCurrentUsername());
            Assert.Equal(DatabaseFixture.AdminLogin, TVAMSContext.User.UserName);
            // Logs the admin in again so that later tests start from a known user.
            Assert.True(TVAMSContext.SetCurrentUser(Admin));
        }

        [Fact]
        public void UserGetsOnlyTheRightsGrantedToHisGroup()
        {
            string k = TestData.NewKey();
            AppUserDTO user = TestData.Add(new UCManageAppUserCtrl(), new AppUserDTO { UserName = "nv" + k, Password = "mk" + k, EmployeeID = TVAMSContext.User.EmployeeID });
            GroupDTO group = TestData.Add(new UCManageGroupCtrl(), new GroupDTO { Code = "NH" + k, Name = "Nhóm " + k });
            Assert.True(new UCManageGroupCtrl().SaveUsersOfGroup(group.ID, new List<Guid> { user.ID }));
            // The grant holds only Read and Update and runs from yesterday to tomorrow, so it is
            // in force today.
            PermissionDTO grant = new PermissionDTO { PermissionType = (int)(PermissionTypeEnum.Read | PermissionTypeEnum.Update),
                ResourceID = Resource.GetResourceByCode("Customer").ID, GroupID = group.ID, ValidFrom = DateTime.Today.AddDays(-1), ValidTo = DateTime.Today.AddDays(1) };
            Assert.True(new BusinessServices.BusinessRuleServices.Permission(grant).Save());
            try
            {
                Assert.True(TVAMSContext.SetCurrentUser(new Credential(user.UserName, "mk" + k)));
                Assert.Equal(user.UserName, TVAMSContext.GetCurrentUsername());
                Security.Permission rights = SecurityManager.GetPermission("Customer");
                Assert.True(rights.CanRead && rights.CanUpdate);
                // Rights left out of the grant stay false, and the group has no grant on "Chanel".
                Assert.False(rights.CanCreate || rights.CanDelete || rights.CanPrintReport);
                Assert.False(SecurityManager.GetPermission("Chanel").CanRead);
                Assert.False(SecurityManager.IsAdminAuthorizated());
            }
            finally
            {
                // Runs even when an assertion fails, so the new user never stays logged in.
                Assert.True(TVAMSContext.SetCurrentUser(Admin));
            }
        }

        [Fact]
        public void LicenceIsRefusedWithoutALicenceFile()
        {
            // The result depends on there being no licence file beside the program.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "TVAMS.lic")));
            SecurityManager.LoadLicense();
            Assert.False(SecurityManager.ValidateLicense());
        }
    }
}
