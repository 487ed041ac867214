/*
 * Drives the login, main window and administration forms against the shared test database:
 * controls are filled by field name and handlers are invoked by name through ScreenUtil, and the
 * outcome is checked through the context, security and data layers. Tests that log in as another
 * user put the administrator back with TVAMSContext.SetCurrentUser in a finally block, because the
 * other tests of the "db" collection run as that user. The booking-rule and database-configuration
 * tests restore the settings, files and working directory they change.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataAccessServices;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.UCController;
using TVAMS.Configurations;
using TVAMS.Configurations.BookRules;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// The start and the administration screens: login, main window, users, groups and their
    /// permissions, password, booking rules, licence and database configuration.
    /// </summary>
    [Collection("db")]
    public class ScreenAdminTests
    {
        /// <summary>
        /// Credential used to switch the context back to the administrator; SetCurrentUser must
        /// return true for it, or the finally block that restores it fails the test.
        /// </summary>
        private static readonly Credential Admin = new Credential(DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword);
        /// <summary>
        /// Shared fixture of the "db" collection; its Port and ConnectionString point the database
        /// configuration test at the same server and restore the configuration afterwards.
        /// </summary>
        private readonly DatabaseFixture _fixture;

        public ScreenAdminTests(DatabaseFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// Types the user name and password and runs the click handler directly, the path a press
        /// of the login button takes. Whether the form closes is left to the form, so callers check
        /// its visibility or dialog result afterwards.
        /// </summary>
        private static void Login(Form login, string user, string password)
        {
            ScreenUtil.Get<TextEdit>(login, "textEdit_UserName").Text = user;
            ScreenUtil.Get<TextEdit>(login, "textEdit_Password").Text = password;
            ScreenUtil.Call(login, "simpleButton_Login_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndAcceptsTheAdministrator()
        {
            DialogResult result = DialogResult.None;
            // The outer Modal shows the login dialog and hands it to the callback, which makes two
            // attempts on the same form.
            ScreenUtil.Modal(() => result = new LoginFrm().ShowDialog(), f =>
            {
                // A password different from the administrator's raises a message box, which the
                // inner Modal takes and dismisses with an empty callback; the form must stay
                // visible after it.
                ScreenUtil.Modal(() => Login(f, DatabaseFixture.AdminLogin, "sai"), box => { });
                Assert.True(f.Visible);
                // The right password closes the dialog with DialogResult.Yes and makes the
                // administrator the context's current user.
                Login(f, DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword);
            });
            Assert.Equal(DialogResult.Yes, result);
            Assert.Equal(DatabaseFixture.AdminLogin, TVAMSContext.GetCurrentUsername());
        }

        [Fact]
        public void UserOfTheUserFormGetsWhatHisGroupHasOnTheResourceForm()
        {
            // The key suffixes every code, name and password the test creates, so their lookups by
            // code find only these rows.
            string k = TestData.NewKey();
            GroupListFrm groups = new GroupListFrm();
            groups.Show();
            // The group is created through its list form's detail dialog, the same way a user
            // would add it.
            ScreenUtil.Modal(groups.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_Code").Text = "NH" + k;
                ScreenUtil.Get<TextEdit>(f, "textEdit_Name").Text = "Nhóm " + k;
                ScreenUtil.Call(f, "Save");
            });
            AppUserListFrm users = new AppUserListFrm();
            users.Show();
            ScreenUtil.Modal(users.Add, f =>
            {
                ScreenUtil.Get<TextEdit>(f, "textEdit_UserName").Text = "nv" + k;
                // The employee picker is filled by its text, the same way a typed code is.
                ScreenUtil.Get<PresentationServices.Forms.UserControls.ButtonEditUserCtrl>(f, "buttonEditUserCtrl_Employee").EditButtonText = "ADMIN";
                ScreenUtil.Get<TextEdit>(f, "textEdit_Password").Text = "mk" + k;
                CheckedListBox list = ScreenUtil.Get<CheckedListBox>(f, "checkedListBox_Groups");
                // The new group is found among the checklist's GroupDTO items by code. If it were
                // missing, FindIndex would return -1 and SetItemChecked would throw, failing the
                // test there.
                list.SetItemChecked(list.Items.Cast<GroupDTO>().ToList().FindIndex(g => g.Code == "NH" + k), true);
                ScreenUtil.Call(f, "Save");
            });
            groups.QuickSearch("NH" + k);
            // Reopening the group shows the membership from its side: exactly the new user is
            // checked in its user list.
            ScreenUtil.Modal(groups.Edit, f => Assert.Equal(new[] { "nv" + k },
                ScreenUtil.Get<CheckedListBox>(f, "checkedListBox_Users").CheckedItems.Cast<AppUserDTO>().Select(u => u.UserName)));
            ResourceListFrm resources = new ResourceListFrm();
            resources.Show();
            resources.QuickSearch("Customer");
            ScreenUtil.Modal(resources.Edit, f =>
            {
                DataGridView grid = ScreenUtil.Get<DataGridView>(f, "dataGridView_Groups");
                // Single fails unless exactly one group row on the Customer resource starts with
                // the new code; only Read and Update are ticked on it.
                GroupPermissionModel row = grid.Rows.Cast<DataGridViewRow>().Select(r => (GroupPermissionModel)r.DataBoundItem).Single(r => r.Group.StartsWith("NH" + k));
                row.Read = row.Update = true;
                ScreenUtil.Call(f, "Save");
            });
            // The list forms are closed before the current user changes.
            foreach (Form form in new Form[] { groups, users, resources })
                form.Close();
            try
            {
                // Logged in as the new user, SecurityManager answers for that user's groups. The
                // only rights are Read and Update on Customer, there is nothing on Chanel, and
                // there are no admin rights.
                Assert.True(TVAMSContext.SetCurrentUser(new Credential("nv" + k, "mk" + k)));
                Permission rights = SecurityManager.GetPermission("Customer");
                Assert.True(rights.CanRead && rights.CanUpdate);
                Assert.False(rights.CanCreate || rights.CanDelete || rights.CanPrintReport);
                Assert.False(SecurityManager.GetPermission("Chanel").CanRead);
                Assert.False(SecurityManager.IsAdminAuthorizated());
            }
            finally
            {
                // Restores the administrator even when an assertion above failed.
                Assert.True(TVAMSContext.SetCurrentUser(Admin));
            }
        }

        [Fact]
        public void ChangePasswordFormNeedsTheCurrentPassword()
        {
            string k = TestData.NewKey();
            // The user is added directly through its controller, with the administrator's
            // employee, so that only the password screen is exercised.
            TestData.Add(new UCManageAppUserCtrl(), new AppUserDTO { UserName = "nv" + k, Password = "cu" + k, EmployeeID = TVAMSContext.User.EmployeeID });
            // The form works on the current user, so the test logs in as the new user first.
            Assert.True(TVAMSContext.SetCurrentUser(new Credential("nv" + k, "cu" + k)));
            try
            {
                DialogResult result = DialogResult.None;
                ScreenUtil.Modal(() => result = new ChangePasswordFrm().ShowDialog(), f =>
                {
                    // A wrong current password, with a new password and a matching confirmation.
                    ScreenUtil.Get<TextEdit>(f, "textEdit_Current").Text = "sai";
                    ScreenUtil.Get<TextEdit>(f, "textEdit_New").Text = "moi" + k;
                    ScreenUtil.Get<TextEdit>(f, "textEdit_Confirm").Text = "moi" + k;
                    // The refusal comes as a message box, which is dismissed; the form must still
                    // be open afterwards.
                    ScreenUtil.Modal(() => ScreenUtil.Call(f, "simpleButton_Ok_Click", null, EventArgs.Empty), box => { });
                    Assert.True(f.Visible);
                    ScreenUtil.Get<TextEdit>(f, "textEdit_Current").Text = "cu" + k;
                    // With the right current password, the Ok handler closes the form with
                    // DialogResult.OK; its message box is dismissed as well.
                    ScreenUtil.Modal(() => ScreenUtil.Call(f, "simpleButton_Ok_Click", null, EventArgs.Empty), box => { });
                });
                Assert.Equal(DialogResult.OK, result);
                // The new password now logs in, which shows the change was stored and not only
                // accepted.
                Assert.True(TVAMSContext.SetCurrentUser(new Credential("nv" + k, "moi" + k)));
            }
            finally
            {
                Assert.True(TVAMSContext.SetCurrentUser(Admin));
            }
        }

        [Fact]
        public void BookingRulesAreSavedAndReadBack()
        {
            // Reads the stored rules so the values kept here are the saved ones and can be written
            // back at the end.
            ConfigurationController.LoadConfigs();
            int range1 = Settings.Range1, maxGat = Settings.MaxGATINCUT;
            ScreenUtil.Modal(() => new Form_AppConfigurationFrm().ShowDialog(), f =>
            {
                // The values are offset by 3 and by 2, so a read-back of the old values fails the
                // assertions.
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_Range1").Value = range1 + 3;
                ScreenUtil.Get<SpinEdit>(f, "spinEdit_MaxGATINCUT").Value = maxGat + 2;
                ScreenUtil.Call(f, "simpleButton_Save_Click", null, EventArgs.Empty);
            });
            // Zeroing the settings in memory ensures the asserted values come from LoadConfigs and
            // not from what the form left behind.
            Settings.Range1 = Settings.MaxGATINCUT = 0;
            ConfigurationController.LoadConfigs();
            Assert.Equal(range1 + 3, Settings.Range1);
            Assert.Equal(maxGat + 2, Settings.MaxGATINCUT);
            // Puts the original rules back and saves them for the other tests.
            Settings.Range1 = range1;
            Settings.MaxGATINCUT = maxGat;
            Assert.True(ConfigurationController.SaveConfigs());
        }

        [Fact]
        public void ManageLicenseRefusesAFileNotSignedByTheVendor()
        {
            // Temporary licence file named with the key, deleted after the form has read it.
            string file = Path.Combine(Path.GetTempPath(), "tvams-" + TestData.NewKey() + ".lic");
            // Two Base64 lines of fixed bytes; the test expects the form to reject them as a
            // licence.
            File.WriteAllLines(file, new[] { Convert.ToBase64String(new byte[] { 1, 2, 3 }), Convert.ToBase64String(new byte[256]) });
            ScreenUtil.Modal(() => new ManageLicenseFrm().ShowDialog(), f =>
            {
                // InstallLicense is called with the path and its message box is dismissed. The
                // status label must still start with the no-licence text.
                ScreenUtil.Modal(() => ScreenUtil.Call(f, "InstallLicense", file), box => { });
                Assert.StartsWith("Chưa có giấy phép", ScreenUtil.Get<Label>(f, "label_Status").Text);
            });
            File.Delete(file);
            // A rejected file must not be copied into the startup folder under LICENSE_FILE.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, SecurityManager.LICENSE_FILE)));
            // Reloading from disk confirms that no licence was installed.
            SecurityManager.LoadLicense();
            Assert.False(SecurityManager.ValidateLicense());
        }

        [Fact]
        public void DatabaseWrittenByConfigDatabaseFrmIsReadByDBAccess()
        {
            // The application folder holds the configuration files; the working directory is saved
            // so the finally block can restore it.
            string k = TestData.NewKey(), folder = Application.StartupPath, cwd = Environment.CurrentDirectory;
            // Removing config.xml and stopping the database make the form start with no channel
            // and no open connection.
            File.Delete(Path.Combine(folder, "config.xml"));
            DBAccess.StopDB();
            Environment.CurrentDirectory = folder;
            try
            {
                ScreenUtil.Modal(() => new ConfigDatabaseFrm().ShowDialog(), f =>
                {
                    ScreenUtil.Call(f, "simpleButton_Add_Click", null, EventArgs.Empty);
                    ScreenUtil.Get<TextEdit>(f, "textEdit_chanel").Text = "KÊNH " + k;
                    // Host and port joined by a comma, the form SQL Server connection strings
                    // take, aimed at the fixture's server.
                    ScreenUtil.Get<TextEdit>(f, "textEdit_Server").Text = "127.0.0.1," + _fixture.Port;
                    ScreenUtil.Get<TextEdit>(f, "textEdit_DatabaseName").Text = "CFG" + k;
                    ScreenUtil.Get<TextEdit>(f, "textEdit_UserID").Text = DatabaseFixture.Login;
                    ScreenUtil.Get<TextEdit>(f, "textEdit_Password").Text = DatabaseFixture.Password;
                    // The first channel is marked as the primary key one before it is saved.
                    ScreenUtil.Get<CheckBox>(f, "checkBox_primarykey").Checked = true;
                    ScreenUtil.Call(f, "button_save_Click", null, EventArgs.Empty);
                    // A second channel whose login fails: its file and lists still line up, with no ID.
                    ScreenUtil.Get<TextEdit>(f, "textEdit_chanel").Text = "PHỤ " + k;
                    ScreenUtil.Get<TextEdit>(f, "textEdit_DatabaseName").Text = "CFH" + k;
                    ScreenUtil.Get<TextEdit>(f, "textEdit_Password").Text = "sai=" + k;
                    ScreenUtil.Get<CheckBox>(f, "checkBox_primarykey").Checked = false;
                    // This save fails to log in and raises a message box, which is dismissed.
                    ScreenUtil.Modal(() => ScreenUtil.Call(f, "button_save_Click", null, EventArgs.Empty), box => { });
                    // Both static lists have grown to two entries, one per saved channel.
                    Assert.Equal(new[] { 2, 2 }, new[] { ConfigDatabaseFrm.ListConfigurationID.Count, ConfigDatabaseFrm.listDatabase.Count });
                    // Each list item's ImageKey is read as the path of that channel's XML file.
                    // The last file's root must have an empty Configuration attribute.
                    Assert.Equal("", ScreenUtil.Get<ListView>(f, "list_config").Items.Cast<ListViewItem>().Select(i => new System.Xml.XmlDocument { InnerXml = File.ReadAllText(i.ImageKey) })
                        .Last().DocumentElement.GetAttribute("Configuration"));
                    // Selected again, its password shows whole, '=' and all.
                    ScreenUtil.Get<ListView>(f, "list_config").Items[1].Selected = true;
                    // The selection handler reloads the fields from the chosen channel's file.
                    ScreenUtil.Call(f, "list_config_SelectedIndexChanged", null, EventArgs.Empty);
                    Assert.Equal("sai=" + k, ScreenUtil.Get<TextEdit>(f, "textEdit_Password").Text);
                    // Ok closes the form with the files written.
                    ScreenUtil.Call(f, "simpleButton_Ok_Click", null, EventArgs.Empty);
                });
                // Restarting makes DBAccess read the files the form wrote; the first channel's
                // name must appear exactly once among the configuration values.
                DBAccess.StartDB();
                string[][] table;
                ConfigurationDT.GetConfigurationsByCol(ConfigurationColumns.Value, "KÊNH " + k, out table);
                Assert.Single(table);
            }
            finally
            {
                // Stops the database, deletes every config*.xml file the form wrote, restores the
                // working directory, then rewrites the fixture's configuration and restarts, so
                // later tests connect as before.
                DBAccess.StopDB();
                foreach (string config in Directory.GetFiles(folder, "config*.xml"))
                    File.Delete(config);
                Environment.CurrentDirectory = cwd;
                DatabaseFixture.WriteConfig(folder, _fixture.ConnectionString);
                DBAccess.StartDB();
            }
        }

        [Fact]
        public void MainFrmLoggedOutDisablesItsFunctionsForgetsAClosedListAndShowsTheReportsAtTheLogin()
        {
            MainFrm main = null;
            // The constructor opens the login dialog; the callback enters nothing, so the main
            // form is built logged out.
            ScreenUtil.Modal(() => main = new MainFrm(), f => { });
            ToolStripMenuItem reports = ScreenUtil.Get<ToolStripMenuItem>(main, "báoCáoThốngKêToolStripMenuItem");
            // Without a login, the reports menu is hidden.
            Assert.False(reports.Available);
            // No item in the split button's menu that carries a Tag may be enabled.
            Assert.DoesNotContain(ScreenUtil.Get<ToolStripSplitButton>(main, "toolStripSplitButton6").DropDownItems.Cast<ToolStripItem>(), item => item.Tag != null && item.Enabled);
            main.Show();
            // Opening the booking list stores it in _listFrm; closing it must clear the field, so
            // the form does not keep a closed list.
            ScreenUtil.Call(main, "lịchBookToolStripMenuItem_Click", null, EventArgs.Empty);
            ScreenUtil.Get<ListObjectsFrm>(main, "_listFrm").Close();
            Assert.Null(ScreenUtil.Get<ListObjectsFrm>(main, "_listFrm"));
            // SetupSecurity shows the login again; after the administrator logs in, the reports
            // menu becomes available.
            ScreenUtil.Modal(() => ScreenUtil.Call(main, "SetupSecurity"), f => Login(f, DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword));
            Assert.True(reports.Available);
            // Pending messages are handled before the form is disposed.
            Application.DoEvents();
            main.Dispose();
        }

        [Fact]
        public void MainFrmClosesAfterTheLoginForWantOfALicence()
        {
            MainFrm main = null;
            // The administrator logs in while the main form is being constructed.
            ScreenUtil.Modal(() => main = new MainFrm(), f => Login(f, DatabaseFixture.AdminLogin, DatabaseFixture.AdminPassword));
            try
            {
                // Showing runs the load, which closes the form for lack of a licence.
                main.Show();
            }
            catch (ObjectDisposedException)
            {
                // Mono reports the window that MainFrm_Load closed while it was being shown.
            }
            // The login ended the thread's windows (ExitThread): its quit message is taken off the queue.
            Application.DoEvents();
            // The form is gone, but the login itself took effect in the context.
            Assert.True(main.IsDisposed);
            Assert.Equal(DatabaseFixture.AdminLogin, TVAMSContext.GetCurrentUsername());
        }
    }
}
