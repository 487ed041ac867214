/*
 * Runs the application's main MDI window. It gates the menus and tool strips on login, license and
 * per-item permissions, and opens list, report, import and settings windows from menu clicks. It
 * also routes the shared toolbar (add, edit, delete, print, search, barcode) to whichever list
 * window is active. List windows pass through the ListFrm setter, which keeps a registry with one
 * open instance per runtime type and reuses it on later requests. CloseMe removes registry
 * entries, and MdiChildActivate retargets the toolbar when the user switches tabs. SetupSecurity
 * first runs from the constructor and again from the login button or menu item, while Logout
 * reverses most of its effects and closes every child window.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Localization;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.Security;
using TVAMS.UTIL;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.MyControl;
using TVAMS.PresentationServices.Forms.NewStyle;
using TVAMS.PresentationServices.Forms.Reports;
using TVAMS.Launcher;
using TVAMS.Configurations;

namespace TVAMS
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Set true in the constructor before the first login and recomputed by SetupSecurity after
        /// each successful login; MainFrm_Load closes the window when it is false. Being static, it
        /// is shared by every MainFrm instance.
        /// </summary>
        private static bool _validLicense = false;
        /// <summary>
        /// Mirrors whether toolStrip_Functions is shown; SetView flips it. It starts true to match
        /// the checked state the designer gives the matching menu item.
        /// </summary>
        private bool viewMenuChucNang = true;
        /// <summary>
        /// Same as above for toolStrip_EditTools and its menu item.
        /// </summary>
        private bool viewMenuCongCu = true;
        /// <summary>
        /// The list window that the toolbar buttons, the search box and the column chooser act on.
        /// The ListFrm setter and MdiChildActivate set it, and CloseMe clears it when that window
        /// closes.
        /// </summary>
        private TVAMS.PresentationServices.Forms.ListObjectsFrm _listFrm;
        /// <summary>
        /// Static copies of the window's size and location, refreshed in MainFrm_Load,
        /// MainFrm_Resize and MainFrm_Move and exposed through MainSize and MainPoint. Before the
        /// first Load they hold default(Size) and default(Point).
        /// </summary>
        private static Size _size;
        private static Point _point;
        /// <summary>
        /// Created once in the constructor; the same instance is shown on every login and is asked
        /// to log out in Logout.
        /// </summary>
        private LoginFrm _loginFrm;
        /// <summary>
        /// Registry of list windows opened through the ListFrm setter, with at most one entry per
        /// runtime type; CloseMe removes entries.
        /// </summary>
        private IList<TVAMS.PresentationServices.Forms.ListObjectsFrm> _listFrms = new List<TVAMS.PresentationServices.Forms.ListObjectsFrm>();
        private FlashScreen flashScreen = new FlashScreen();

        public static Size MainSize
        {
            get
            {
                return _size;
            }
        }

        public static Point MainPoint
        {
            get
            {
                return _point;
            }
        }

        /// <summary>
        /// Assigning a list window either activates the registered window of the same runtime type
        /// or registers the new one and shows it maximized inside this MDI parent. The value must
        /// not be null, since its type is read. When a match is found, the instance passed in is
        /// never shown, so menu items that create the same list type share one window.
        /// </summary>
        private TVAMS.PresentationServices.Forms.ListObjectsFrm ListFrm
        {
            get
            {
                return _listFrm;
            }
            set
            {
                int i = 0;
                for (; i < _listFrms.Count; i++)
                {
                    // Exact runtime type comparison: a subclass does not match its base type or a
                    // sibling type.
                    if (_listFrms[i].GetType() == value.GetType())
                    {
                        _listFrm = _listFrms[i];
                        // A registered window that has since been disposed is dropped from the
                        // registry, and i is moved to the end so the check below treats the
                        // request as a new window.
                        if (_listFrm.IsDisposed)
                        {
                            _listFrms.RemoveAt(i);
                            i = _listFrms.Count;
                        }
                        _listFrm.Activate();
                        break;
                    }
                }

                // i equals Count either when no same-type entry exists or after a disposed one was
                // removed. Example: with registry [CustomerListFrm, BlockListFrm] and a new
                // BlockListFrm, the loop stops at i = 1, 1 != 2, and the existing Block window is
                // activated. With a new ProductListFrm, the loop ends at i = 2 and the window is
                // added as the third entry.
                if (i == _listFrms.Count)
                {
                    _listFrm = value;
                    _listFrms.Add(value);
                    _listFrm.MdiParent = this;
                    _listFrm.WindowState = FormWindowState.Maximized;
                    // Gives the list window a reference back to this form.
                    _listFrm.ParentFrm = this;
                    _listFrm.Show();
                }
            }
        }

        /// <summary>
        /// Order matters: the designer controls must exist before SetupSecurity toggles them, and
        /// the license is loaded before the login dialog appears. The login dialog is modal, so
        /// construction blocks until it closes.
        /// </summary>
        public MainFrm()
        {
            InitializeComponent();
            _loginFrm = new LoginFrm();
            Security.SecurityManager.LoadLicense();
            // Set true here regardless of the license; SetupSecurity validates the license again
            // only when the login succeeds.
            _validLicense = true;
            SetupSecurity();
        }

        private void MainFrm_Load(object sender, EventArgs e)
        {
            // The flag is false only when the constructor's login found the license invalid;
            // SetupSecurity has already called Application.ExitThread in that case, and Close is
            // requested here as well.
            if (!_validLicense)
            {
                Close();
            }

            // Switches DevExpress grid and editor UI strings to the Vietnamese localizers for
            // every grid and editor created afterwards.
            GridLocalizer.Active = new VietnameseGridLocalizer();
            Localizer.Active = new VietnameseEditorsLocalizer();
            string version;
            try
            {
                version = DeployedVersion();
            }
            catch (TypeLoadException)
            {
                // Mono's System.Deployment holds no ApplicationDeployment.
                version = Application.ProductVersion;
            }

            toolStripStatusLabel_Version.Text = string.Format("| Version: {0}", version);

            // Seeds the static geometry before any Resize or Move event fires.
            _size = this.Size;
            _point = this.Location;
            this.Text = Application.ProductName;
        }

        /// <summary>
        /// The ClickOnce version, or the assembly's product version.
        /// </summary>
        private static string DeployedVersion()
        {
            string version = "";
            // CurrentDeployment throws when the application is not network deployed, so it is read
            // only inside this branch.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                System.Deployment.Application.ApplicationDeployment ad = System.Deployment.Application.ApplicationDeployment.CurrentDeployment;
                
                Version v = ad.CurrentVersion;
                version = string.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);
            }
            else
            {
                version = Application.ProductVersion;
            }
            return version;
        }

        /// <summary>
        /// Flips the flag passed by reference and makes the strip's visibility follow it. The
        /// designer's CheckOnClick flips the menu item's check mark on the same click, and both
        /// start true.
        /// </summary>
        private void SetView(ref bool checkView, ToolStrip toolStrip)
        {
            if (checkView) { checkView = false; }
            else { checkView = true; }
            toolStrip.Visible = checkView;
        }

        private void menuCôngCụToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetView(ref viewMenuCongCu, this.toolStrip_EditTools);
        }

        private void menuChứcNăngToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SetView(ref viewMenuChucNang, this.toolStrip_Functions);
        }

        private void giớiThiệuTVAMSVersion202010ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutFrm _frm = new AboutFrm();
            _frm.ShowDialog();
        }

        private void lịchBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through the setter, so a second click activates the open scheduler list instead
            // of opening another.
            this.ListFrm = new BookSchedulerListFrm();
        }

        private void mruEdit1_Properties_Click(object sender, EventArgs e)
        {
            
        }

        private void mruEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Button 0 is left to the editor's own behaviour; button 1 opens the search of the
            // active list window. The button order comes from the resource entries read in
            // InitializeComponent.
            if (e.Button.Index == 0) { return; }

            if (e.Button.Index == 1 && ListFrm != null)
            {
                ListFrm.ShowSearch();
            }
        }

        private void mruEdit1_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
           
        }

        private void blockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new BlockListFrm();
        }

        private void toolStripButton_Delete_Click(object sender, EventArgs e)
        {
            // Add, Edit and Delete all forward to the active list window and do nothing when none
            // is active.
            if (ListFrm == null) { return; }
            ListFrm.Delete();
        }

        private void toolStripButton_Add_Click(object sender, EventArgs e)
        {
            if (ListFrm != null) { ListFrm.Add(); }
        }

        private void toolStripButton_Edit_Click(object sender, EventArgs e)
        {
            if (ListFrm != null) { ListFrm.Edit(); }
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TestFrm _frm = new TestFrm();
            _frm.ShowDialog();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.ListFrm = new DaySessionListFrm();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ChanelListFrm2();
        }

        private void kháchHàngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new CustomerListFrm();
        }

        private void nhómSảnPhẩmToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ProductCategoryListFrm();
        }

        private void sảnPhẩmToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ProductListFrm();
        }

        private void băngHìnhToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.ListFrm = new TapeListFrm2();
        }

        private void themesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CustomizeDetailFrm _frm = new CustomizeDetailFrm();
            _frm.ShowDialog();
        }

        private void loạiQuảngCáoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new AdTypeListFrm();
        }

        private void nhómBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new BlockGroupListFrm();
        }

        private void bảngGiáToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new PriceListFrm();
        }

        private void bảngGiáƯuTiênToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new PriorityPolicyListFrm();
        }

        private void loạiHợpĐồngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ContractTypeListFrm();
        }

        private void quảnLýToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // hợpĐồngToolStripMenuItem2 also opens ContractListFrm; both go through the setter and
            // so share one window.
            this.ListFrm = new ContractListFrm();
        }

        private void quảnLýNgườiDùngToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new AppUserListFrm();
        }

        private void jobCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new JobCodeListFrm();
        }

        private void băngHìnhToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new DailyScheduleListFrm();
        }

        private void lịchBookQuảngBáToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new BookSchedulerQuangBaListFrm();
        }

        private void hạnNgạchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new QuotaListFrm();
        }

        private void hợpĐồngToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ContractListFrm();
        }

        private void exportExcelERPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same modal export dialog is opened from exportExcelERPToolStripMenuItem1.
            ExportToERPFrm _frm = new ExportToERPFrm();
            _frm.ShowDialog();
        }

        private void cấuHìnhToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void quảnLýNhómNgườiDùngToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new GroupListFrm();
        }

        private void đăngNhậpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the login dialog again, on the same path as the toolbar login button.
            SetupSecurity();
        }

        /// <summary>
        /// Sets Enabled, not Visible, on each direct drop-down item of the split button, from the
        /// permission its Tag names. Untagged items, such as separators, stay enabled in every
        /// case. With forceVisible false, every tagged item is disabled without asking
        /// SecurityManager; with true, a tagged item is enabled only when its permission allows
        /// reading. Items nested one level deeper are not visited and are reachable only through
        /// their parent item.
        /// </summary>
        private void SetupToolStripSecurity(ToolStripSplitButton toolStrip, bool forceVisible)
        {
            for (int i = 0; i < toolStrip.DropDownItems.Count; i++)
            {
                bool visible = false;
                string tagId = null;
                if (toolStrip.DropDownItems[i].Tag != null)
                    tagId = toolStrip.DropDownItems[i].Tag.ToString();
                if (forceVisible == false)
                {
                    visible = forceVisible;
                    
                }
                else
                {
                    // Example: an item tagged "Customer" is enabled only if
                    // GetPermission("Customer").CanRead is true.
                    Permission p = SecurityManager.GetPermission(tagId);
                    visible = p.CanRead;
                }
                    
                
                // Example: in the logged-out call, an item tagged "Block" ends disabled while a
                // separator with no tag ends enabled.
                toolStrip.DropDownItems[i].Enabled = string.IsNullOrEmpty(tagId) ? true : visible;
            }                       
        }

        /// <summary>
        /// Shows the modal login dialog; only DialogResult.Yes counts as a successful login.
        /// Success checks the license again, reveals the tool strips and menus and applies
        /// permissions, while any other result puts the window in the logged-out state. Both paths
        /// end by syncing the System menu items with the toolbar buttons and hiding the barcode
        /// button.
        /// </summary>
        private void SetupSecurity()
        {
            if (_loginFrm.ShowDialog() == DialogResult.Yes)
            {
                SecurityManager.LoadLicense();

                // The license is reloaded and validated on every successful login; failure ends
                // the message loop through ExitThread below.
                if (!SecurityManager.ValidateLicense())
                {
                    _validLicense = false;
                }
                else
                {
                    _validLicense = true;
                }

                if (!_validLicense)
                {
                    Application.ExitThread();
                }
                toolStrip_Functions.Visible = true;
                this.toolStrip_EditTools.Visible = true;
                this.bảoMậtToolStripMenuItem1.Visible = true;
                this.hiểnThịToolStripMenuItem1.Visible = true;
                toolStripButton_Login.Enabled = false;
                toolStripButton_Logout.Enabled = true;
                // Admins get the administration menu and the application configuration item;
                // everyone else has both hidden, checked again on every login.
                if (SecurityManager.IsAdminAuthorizated())
                {

                    this.quảnTrijToolStripMenuItem.Visible = true;
                    this.cấuHìnhCủaỨngDụngToolStripMenuItem.Visible = true;
                }
                else
                {
                    this.quảnTrijToolStripMenuItem.Visible = false;
                    this.cấuHìnhCủaỨngDụngToolStripMenuItem.Visible = false;
                }

                // The status bar shows the logged-in user and the current date.
                toolStripStatusLabel1.Text = TVAMS.Context.TVAMSContext.GetCurrentUsername();
                toolStripStatusLabel2.Text = DateTimeUtil.GetCurrentVNDate();

                // These permission IDs must match the Tag strings set on the three report items in
                // InitializeComponent, including the "FinaceReports" spelling.
                Permission adminReports = SecurityManager.GetPermission("AdminReports");
                báoCáoThốngKêToolStripMenuItem.Enabled = adminReports.CanRead;
                Permission financeReports = SecurityManager.GetPermission("FinaceReports");
                this.kếToánToolStripMenuItem.Enabled = financeReports.CanRead;
                Permission advertisingReports = SecurityManager.GetPermission("AdvertisingReports");
                quảngCáoToolStripMenuItem.Enabled = advertisingReports.CanRead;
                // The logged-out state hides them.
                this.báoCáoThốngKêToolStripMenuItem.Visible = true;
                // Visible is set alongside Enabled because the logged-out branch hides these
                // items.
                this.kếToánToolStripMenuItem.Visible = true;
                this.quảngCáoToolStripMenuItem.Visible = true;

                // The reports split button is not passed here; its three report items get explicit
                // permissions above instead.
                SetupToolStripSecurity(this.toolStripSplitButton6, true);
                SetupToolStripSecurity(this.toolStripSplitButton2, true);
                SetupToolStripSecurity(this.toolStripSplitButton5, true);

                // Configuration is loaded only on the success path, after permissions are applied.
                ConfigurationController.LoadConfigs();
            }
            else
            {
                // Logged-out state: hides the tool strips and the security, admin, display and
                // report menus, clears the status labels, and disables every tagged function item.
                toolStrip_Functions.Visible = false;
                this.toolStrip_EditTools.Visible = false;
                bảoMậtToolStripMenuItem1.Visible = false;
                this.quảnTrijToolStripMenuItem.Visible = false;
                this.hiểnThịToolStripMenuItem1.Visible = false;
                toolStripButton_Login.Enabled = true;
                toolStripButton_Logout.Enabled = false;
                this.báoCáoThốngKêToolStripMenuItem.Visible = false;
                this.kếToánToolStripMenuItem.Visible = false;
                this.quảngCáoToolStripMenuItem.Visible = false;

                toolStripStatusLabel1.Text = "";
                toolStripStatusLabel2.Text = "";


                SetupToolStripSecurity(this.toolStripSplitButton6, false);
                SetupToolStripSecurity(this.toolStripSplitButton2, false);
                SetupToolStripSecurity(this.toolStripSplitButton5, false);

            }

            // The System menu's login and logout items follow the toolbar buttons, so both offer
            // the same action in either state.
            đăngNhậpToolStripMenuItem.Enabled = toolStripButton_Login.Enabled;
            đăngXuấtToolStripMenuItem.Enabled = toolStripButton_Logout.Enabled;

            // Barcode stays hidden until MdiChildActivate sees a scheduler list become active.
            toolStripButton_Barcode.Visible = false;
        }

        /// <summary>
        /// Retargets the shared toolbar when a different MDI child becomes active or the last one
        /// closes. With no child, or with a report window active, print, add, edit and delete are
        /// disabled.
        /// </summary>
        private void MainFrm_MdiChildActivate(object sender, EventArgs e)
        {
            if (this.ActiveMdiChild == null
                || 
                this.ActiveMdiChild.GetType() == typeof(ReportFilterFrm)
                ||
                this.ActiveMdiChild.GetType() == typeof(AdminReportFrm)
                )
            {
                toolStripButton_Print.Enabled = false;
                toolStripButton_Add.Enabled = false;
                toolStripButton_Edit.Enabled = false;
                toolStripButton_Delete.Enabled = false;
                toolStripButton_Barcode.Visible = false;
                return;
            }

            // Assigns the field directly, bypassing the setter, so switching tabs leaves the
            // registry untouched. The explicit cast requires every other MDI child type to derive
            // from ListObjectsFrm.
            _listFrm = (ListObjectsFrm)this.ActiveMdiChild;

            if (_listFrm == null)
            {
                toolStripButton_Print.Enabled = false;
                toolStripButton_Add.Enabled = false;
                toolStripButton_Edit.Enabled = false;
                toolStripButton_Delete.Enabled = false;
                toolStripButton_Barcode.Visible = false;
                return;
            }

            // Only these two exact scheduler list types offer the barcode button.
            if (ListFrm.GetType() == typeof(BookSchedulerListFrm) || ListFrm.GetType() == typeof(BookSchedulerQuangBaListFrm))
            {
                toolStripButton_Barcode.Visible = true;
            }else{
                toolStripButton_Barcode.Visible = false;
            }

            // Print and Add follow the list window's permission. Edit and Delete are not changed
            // here; they keep their earlier state or whatever ShowEditBt and ShowDelBt set.
            toolStripButton_Print.Enabled = ListFrm.Permission.CanPrintReport;
            toolStripButton_Add.Enabled = ListFrm.Permission.CanCreate;
        }

        /// <summary>
        /// Activates each ReportFilterFrm child in turn, so the last one in MdiChildren ends up in
        /// front.
        /// </summary>
        private void ActivateReportFrms()
        {
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i] is ReportFilterFrm)
                {
                    this.MdiChildren[i].Activate();
                }
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            SetupSecurity();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Logout();
        }

        /// <summary>
        /// Proceeds only when the user confirms with OK. It then tells the login form to log out,
        /// hides the tool strips and restricted menus, swaps the login and logout states and closes
        /// every MDI child.
        /// </summary>
        private void Logout()
        {
            if (XtraMessageBox.Show("Bạn có đồng ý đăng xuất khỏi hệ thống?", "Đăng xuất", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this._loginFrm.Logout();
                toolStrip_Functions.Visible = false;
                this.toolStrip_EditTools.Visible = false;
                this.quảnTrijToolStripMenuItem.Visible = false;
                this.hiểnThịToolStripMenuItem1.Visible = false;
                this.bảoMậtToolStripMenuItem1.Visible = false;
                toolStripButton_Login.Enabled = true;
                toolStripButton_Logout.Enabled = false;
                this.cấuHìnhCủaỨngDụngToolStripMenuItem.Visible = false;

                this.đăngNhậpToolStripMenuItem.Enabled = toolStripButton_Login.Enabled;
                this.đăngXuấtToolStripMenuItem.Enabled = toolStripButton_Logout.Enabled;

                // MdiChildren returns a new array, so closing children inside the loop does not
                // disturb the iteration.
                foreach (Form child in this.MdiChildren)
                {
                    child.Close();
                }

                toolStripStatusLabel1.Text = "";
                toolStripStatusLabel2.Text = "";

            }
        }

        private void mappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MappingFrm _frm = new MappingFrm();
            _frm.ShowDialog();
        }

        private void đốiChiếuThựcPhátToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EventLogFrm _frm = new EventLogFrm();
            _frm.ShowDialog();
        }

        private void chươngTrìnhToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ProgramListFrm();
        }

        private void báoCáoThốngKêToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keeps a single AdminReportFrm: an open one is activated, otherwise a new one is
            // created. MdiParent is set before Show so the new form opens inside this window.
            int i;
            for (i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i] is AdminReportFrm)
                {
                    this.MdiChildren[i].Activate();
                    return;
                }
            }

            AdminReportFrm frm = new AdminReportFrm();
            frm.MdiParent = this;
            frm.Show();

        }

        private void kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (ListFrm != null)
            { 
                // Prints through the active list window, if any.
                ListFrm.Print();
            }
            
        }

        private void chọnCộtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the column chooser of the active list window; the menu item is hidden while no
            // list window is registered.
            if (ListFrm != null) { ListFrm.SelectColumns(); }
        }

        private void phânQuyềnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ResourceListFrm();
        }

        public void ShowEditBt(bool show)
        {
            // Public setters that let other code enable or disable toolbar buttons.
            toolStripButton_Edit.Enabled = show;
        }

        public void ShowAddBt(bool show)
        {
            toolStripButton_Add.Enabled = show;
        }

        public void ShowDelBt(bool show)
        {
            toolStripButton_Delete.Enabled = show;
        }

        public void showPrintBt(bool show)
        {
            toolStripButton_Print.Enabled = show;
        }

        public void showBarcodeBt(bool show)
        {
            // Unlike the other setters, this one changes Visible rather than Enabled.
            toolStripButton_Barcode.Visible = show;
        }

        private void auditToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.ListFrm = new AuditListFrm();
        }

        private void quảnLýThôngTinKháchHàngToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void phiếuBổSungLịchPhátSóngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each report handler creates a fresh CNPSFiltersFrm and calls one Display method on
            // it. Several menu entries share a method; for example, toolStripMenuItem4 and
            // thôngTinHợpĐồngĐài both call DisplayThongTinHopDong.
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuBoSung();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.TongKetQuangCao();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayThongTinHopDong();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayBangKeChiTiet();
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuDKQC();
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayBangThongKeLichXoa();
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            // Passes -1, while the monthly schedule submenu items pass 0 through 7 to the same
            // method.
            f.DisplayLichPhatSongThang(-1);
        }

        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuHuyLichPhat();
        }

        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayBangKeGRP();
        }

        private void thôngTinHợpĐồngĐàiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayThongTinHopDong();
        }

        private void bảngKêChiTiếtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayBangKeChiTiet();
        }

        private void phiếuĐăngKýQuảngCáoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuDKQC();
        }

        private void bảngThốngKêLịchXóaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayBangThongKeLichXoa();
        }

        private void phiếuHủyLịchPhátToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuHuyLichPhat();
        }

        private void lịchPhátSóngThángToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(-1);
        }

        private void bảngTổngKếtQuảngCáoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.TongKetQuangCao();
        }

        private void chứngNhậnPhátSóngToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayCNPS();
        }

        private void eRPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void exportExcelERPToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ExportToERPFrm _frm = new ExportToERPFrm();
            _frm.ShowDialog();
        }

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ContractTypeListFrm();
        }

        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            // toolStripMenuItem15 also opens ContractTypeListFrm, and through the setter both
            // share one window.
            this.ListFrm = new ContractTypeListFrm();
        }

        private void jobCodeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // jobCodeToolStripMenuItem2 opens the same list type and so reaches the same window.
            this.ListFrm = new JobCodeListFrm();
        }

        private void jobCodeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.ListFrm = new JobCodeListFrm();
        }

        private void đổiMậtKhẩuToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ChangePasswordFrm _frm = new ChangePasswordFrm();
            _frm.ShowDialog();
        }

        private void kếToánToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < this.MdiChildren.Length; i++)
            {
                // Matches by type and by exact caption, so only a report filter window whose Text
                // is "Báo biểu kế toán" is reused; a ReportFilterFrm with any other caption is
                // skipped.
                if ((this.MdiChildren[i] is ReportFilterFrm) && this.MdiChildren[i].Text == "Báo biểu kế toán")
                {
                    this.MdiChildren[i].Activate();
                    return;
                }
            }

            // The new form gets its MdiParent before DisplayFinaceReports is called on it.
            ReportFilterFrm frm = new ReportFilterFrm();
            frm.MdiParent = this;
            frm.DisplayFinaceReports();
        }       

        private void MainFrm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this handler sees keys before the focused control does. Ctrl+O
            // runs the same confirmed logout as the toolbar button.
            if (e.KeyCode == Keys.O && e.Control)
            {
                Logout();
                return;
            }

            if (e.KeyCode == Keys.F1)
            {
                // F1 opens help here only while no list window is registered.
                if (_listFrms == null || (_listFrms != null && _listFrms.Count <= 0))
                {
                    TVAMS.UTIL.Util.CallHelpProvider("", "");
                }    
            }

        }

        private void thoátToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }



        private void chuyểnĐổiHợpĐồngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContractConvertFrm f = new ContractConvertFrm();
            f.ShowDialog();
        }

        private void quiĐịnhBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens QuotaListFrm through the setter, so repeated clicks reuse one window.
            this.ListFrm = new QuotaListFrm();
        }

        private void toolStripButton_Barcode_Click(object sender, EventArgs e)
        {
            // ListFrm must be set. MdiChildActivate makes the button visible only when one of
            // these two types is active, though showBarcodeBt can also show it. Dispatch uses
            // exact types.
            if (ListFrm.GetType() == typeof(BookSchedulerListFrm))
            {
                ((BookSchedulerListFrm)ListFrm).ShowBarcodeFrm();
            }

            if (ListFrm.GetType() == typeof(BookSchedulerQuangBaListFrm))
            {
                ((BookSchedulerQuangBaListFrm)ListFrm).ShowBarcodeFrm();
            }
        }

        private void phiếuBổSungLịchPhátToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuBoSung();
        }

        private void mruEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the active list window's quick search with the box's current text.
            if (e.KeyCode == Keys.Return && ListFrm != null)
            {
                ListFrm.QuickSearch(this.mruEdit1.Text);
            }
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called by a list form when it closes. It disposes the form and drops it from the
        /// registry and, when it is the active one, from ListFrm, so the setter opens a fresh
        /// instance next time and the search box no longer reaches it.
        /// </summary>
        internal void CloseMe(ListObjectsFrm listObjectsFrm)
        {
            // Compares by reference, and the setter keeps at most one entry per type, so only the
            // exact closing instance is disposed and removed.
            for (int i = 0; i < _listFrms.Count; i++)
            {
                if (_listFrms[i] == listObjectsFrm)
                {
                    if (_listFrm == listObjectsFrm)
                        _listFrm = null;
                    _listFrms[i].Dispose();
                    _listFrms.RemoveAt(i);
                }
            }

        }

        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the license management dialog modally.
            ManageLicenseFrm frm = new ManageLicenseFrm();
            frm.ShowDialog();
        }

        private void báoBiểuLướiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i;
            for (i = 0; i < this.MdiChildren.Length; i++)
            {
                // Same lookup pattern as the accounting reports, keyed on the caption "Báo biểu
                // quảng cáo".
                if ((this.MdiChildren[i] is ReportFilterFrm) && this.MdiChildren[i].Text == "Báo biểu quảng cáo")
                {
                    this.MdiChildren[i].Activate();
                    return;
                }
            }

            ReportFilterFrm frm = new ReportFilterFrm();
            frm.MdiParent = this;
            frm.DisplayAdvertisingReports();
        }

        private void gRPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // toolStripMenuItem13 and toolStripMenuItem11_Click_1 also open GRPListFrm and share
            // its window.
            this.ListFrm = new GRPListFrm();
        }

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            this.ListFrm = new GRPListFrm();
        }

        private void tVCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            // Monthly schedule submenu: every item calls the same method with a distinct integer,
            // from 0 here to 7 in trailerToolStripMenuItem_Click.
            f.DisplayLichPhatSongThang(0);
        }

        private void keyLogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(1);
        }

        private void bảngChữToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(2);    
        }

        private void popupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(3);   
        }

        private void gạtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(4);   
        }

        private void tựGiớiThiệuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(5);   
        }

        private void thôngTinCôngCộngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(6);   
        }

        private void trailerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayLichPhatSongThang(7);   
        }

        private void cơSởDữLiệuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the database connection settings dialog modally.
            ConfigDatabaseFrm _frm = new ConfigDatabaseFrm();
            _frm.ShowDialog();
        }

        private void cấuHìnhCủaỨngDụngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item behind this handler is visible only to admins, as set in SetupSecurity
            // and Logout.
            Form_AppConfigurationFrm _frm = new Form_AppConfigurationFrm();
            _frm.ShowDialog();
        }

        private void spot1Ngày1BăngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.CheckPhieuDKQC(rptPhieuDangKyQuangCao.ShowStyle.Tape);
        }

        private void bookLiênTụcCácNgàyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckPLQCFrm _frm = new CheckPLQCFrm();
            _frm.Show();
        }

        internal void UpdateRowCount(int rowCount)
        {
        }

        private void phiếuBổSungLịchPhátToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuBoSung();
        }

        private void phiếuĐăngKýQuảngCáoToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuDKQC();
        }

        private void phiếuHủyLịchPhátToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuHuyLichPhat();
        }

        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            this.ListFrm = new ContractTypeListFrm();
        }

        private void popupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            // Customer information submenu items each call a dedicated Display method rather than
            // passing a number.
            f.DisplayPopup();
        }

        private void keyLogoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayKeyLogo();
        }

        private void bảngChữToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayWordPanel();
        }

        private void trailerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayTrailer();
        }

        private void importGRPFromExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportGRPFromExcelFrm _frm = new ImportGRPFromExcelFrm();
            _frm.ShowDialog();
        }

        private void khuyếnMãiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new TVAMS.PresentationServices.Forms.ListFrms.PromotionListFrm();
        }

        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        { 
            // CheckPLQCFrm is opened modeless with Show, unlike most dialogs here.
            CheckPLQCFrm _frm = new CheckPLQCFrm();
            _frm.Show();
        }

        private void đăngXuấtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logout();
        }

        private void hiểnThịToolStripMenuItem1_DropDownOpened(object sender, EventArgs e)
        {
            // Offers the column chooser only while at least one list window is registered.
            if (_listFrms == null || (_listFrms != null && _listFrms.Count <= 0))
            {
                chọnCộtToolStripMenuItem.Visible = false;
                return;
            }
            chọnCộtToolStripMenuItem.Visible = true;
        }

        private void tínhLạiGiáSpotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the spot price recalculation dialog; its menu item is gated by the "SpotPrice"
            // tag.
            UpdateSpotsPriceFrm2 _frm = new UpdateSpotsPriceFrm2();
            _frm.ShowDialog();
        }

        private void hướngDẫnSửDụngChươngTrìnhToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same help as F1 when no list window is registered.
            TVAMS.UTIL.Util.CallHelpProvider("", "");
        }

        private void phiếuĐăngKýQuảngCáoToolStripMenuItem_Click_2(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayPhieuDKQC();
        }

        private void bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayDoiChieuThoiLuong();
        }

        /// <summary>
        /// Runs the GRP import, then opens the GRP list through the setter. If a GRPListFrm is
        /// already registered, the new instance is dropped and the existing window is activated.
        /// </summary>
        private void toolStripMenuItem11_Click_1(object sender, EventArgs e)
        {
            ImportGRPFromExcelFrm _frm = new ImportGRPFromExcelFrm();
            _frm.ImportGRP();
            this.ListFrm = new GRPListFrm();
        }

        private void nhânViênToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ListFrm = new EmployeeListFrm();
        }

        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            // Import is called on the form object directly, without showing it here.
            ImportSpotGPRPFrm _frm = new ImportSpotGPRPFrm();
            _frm.Import();
        }

        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            // Its menu item carries the "BookScheduler" tag, so it is enabled only with read
            // access to that resource.
            ImportBookFromExcelFrm _frm = new ImportBookFromExcelFrm();
            _frm.ImportFromExcel();
        }

        private void đốiChiếuEventlogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CompareEventlogFrm _frm = new CompareEventlogFrm();
            _frm.ShowDialog();
        }

        private void MainFrm_Resize(object sender, EventArgs e)
        {
            // Keeps MainSize current for other code.
            _size = this.Size;
        }

        private void MainFrm_Move(object sender, EventArgs e)
        {
            // Keeps MainPoint current for other code.
            _point = this.Location;
        }

        private void quảngCáoToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void testToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            TestFrm _frm = new TestFrm();
            _frm.ShowDialog();
        }

        private void planQuảngCáoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            // Opens the advertising plan report through a fresh filter form.
            f.DisplayPlan();
        }

        private void tổngHợpDoanhThuQuảngCáoGRPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CNPSFiltersFrm f = new CNPSFiltersFrm();
            f.DisplayTongHopDoanhThu();
        }
    }
}
