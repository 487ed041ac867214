namespace TVAMS
{
    partial class MainFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.hệThốngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.đăngNhậpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.đăngXuấtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.cấuHìnhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cơSởDữLiệuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cấuHìnhCủaỨngDụngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.thoátToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quảnTrijToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.đổiMậtKhẩuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nhậtKýSửDụngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.quảnLýNhómNgườiDùngToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.quảnLýNgườiDùngToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.phânQuyềnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auditToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bảoMậtToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.đổiMậtKhẩuToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ngônNgữToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiếngAnhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiếngViệtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hiểnThịToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCôngCụToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChứcNăngToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.themesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chọnCộtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hướngDẫnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hướngDẫnSửDụngChươngTrìnhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.giớiThiệuTVAMSVersion202010ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Version = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip_EditTools = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Login = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Logout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Print = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Edit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Add = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Barcode = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_Functions = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton6 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.nhómBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chươngTrìnhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.bảngGiáToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngGiáƯuTiênToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.kháchHàngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nhómSảnPhẩmToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sảnPhẩmToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.băngHìnhToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.loạiQuảngCáoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.khuyếnMãiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.nhânViênToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.quảnLýToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobCodeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.lịchBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lịchBookQuảngBáToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.băngHìnhToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.quảnLýThôngTinKháchHàngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngChữToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.popupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.trailerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.keyLogoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.phiếuBổSungLịchPhátToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phiếuHủyLịchPhátToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.exportExcelERPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.quiĐịnhBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.mappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.gRPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.tínhLạiGiáSpotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton5 = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.hợpĐồngToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.jobCodeToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.exportExcelERPToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chuyểnĐổiHợpĐồngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.đốiChiếuEventlogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton4 = new System.Windows.Forms.ToolStripSplitButton();
            this.chứngNhậnPhátSóngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.chứngNhậnPhátSóngToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.qC01TổngKếtQuảngCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT03BảngKêCôngNợToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT04DanhSáchHợpĐồngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT08DanhSáchHóaĐơnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.danhSáchBáoBiểuLướiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phiếuBổSungLịchPhátSóngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phiếuHủyLịchPhátSóngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngThốngKêLịchXóaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phiếuĐiềuChỉnhToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lịchPhátSóngThángToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.báoCáoThốngKêToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kếToánToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quảngCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngKêChiTiếtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngThốngKêLịchXóaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.phiếuĐăngKýQuảngCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngTổngKếtQuảngCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chứngNhậnPhátSóngToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.planQuảngCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lịchPhátSóngThángToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tVCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keyLogoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bảngChữToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gạtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tựGiớiThiệuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thôngTinCôngCộngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.trailerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thôngTinHợpĐồngĐàiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.báoBiểuLướiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.mruEdit1 = new DevExpress.XtraEditors.MRUEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip_EditTools.SuspendLayout();
            this.toolStrip_Functions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hệThốngToolStripMenuItem,
            this.quảnTrijToolStripMenuItem,
            this.bảoMậtToolStripMenuItem1,
            this.toolStripTextBox1,
            this.hiểnThịToolStripMenuItem1,
            this.hướngDẫnToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // hệThốngToolStripMenuItem
            // 
            this.hệThốngToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.đăngNhậpToolStripMenuItem,
            this.đăngXuấtToolStripMenuItem,
            this.toolStripSeparator10,
            this.cấuHìnhToolStripMenuItem,
            this.licenseToolStripMenuItem,
            this.toolStripSeparator23,
            this.thoátToolStripMenuItem});
            this.hệThốngToolStripMenuItem.Name = "hệThốngToolStripMenuItem";
            resources.ApplyResources(this.hệThốngToolStripMenuItem, "hệThốngToolStripMenuItem");
            // 
            // đăngNhậpToolStripMenuItem
            // 
            this.đăngNhậpToolStripMenuItem.Name = "đăngNhậpToolStripMenuItem";
            resources.ApplyResources(this.đăngNhậpToolStripMenuItem, "đăngNhậpToolStripMenuItem");
            this.đăngNhậpToolStripMenuItem.Click += new System.EventHandler(this.đăngNhậpToolStripMenuItem_Click);
            // 
            // đăngXuấtToolStripMenuItem
            // 
            this.đăngXuấtToolStripMenuItem.Name = "đăngXuấtToolStripMenuItem";
            resources.ApplyResources(this.đăngXuấtToolStripMenuItem, "đăngXuấtToolStripMenuItem");
            this.đăngXuấtToolStripMenuItem.Click += new System.EventHandler(this.đăngXuấtToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // cấuHìnhToolStripMenuItem
            // 
            this.cấuHìnhToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cơSởDữLiệuToolStripMenuItem,
            this.cấuHìnhCủaỨngDụngToolStripMenuItem});
            this.cấuHìnhToolStripMenuItem.Name = "cấuHìnhToolStripMenuItem";
            resources.ApplyResources(this.cấuHìnhToolStripMenuItem, "cấuHìnhToolStripMenuItem");
            this.cấuHìnhToolStripMenuItem.Click += new System.EventHandler(this.cấuHìnhToolStripMenuItem_Click);
            // 
            // cơSởDữLiệuToolStripMenuItem
            // 
            this.cơSởDữLiệuToolStripMenuItem.Name = "cơSởDữLiệuToolStripMenuItem";
            resources.ApplyResources(this.cơSởDữLiệuToolStripMenuItem, "cơSởDữLiệuToolStripMenuItem");
            this.cơSởDữLiệuToolStripMenuItem.Click += new System.EventHandler(this.cơSởDữLiệuToolStripMenuItem_Click);
            // 
            // cấuHìnhCủaỨngDụngToolStripMenuItem
            // 
            this.cấuHìnhCủaỨngDụngToolStripMenuItem.Name = "cấuHìnhCủaỨngDụngToolStripMenuItem";
            resources.ApplyResources(this.cấuHìnhCủaỨngDụngToolStripMenuItem, "cấuHìnhCủaỨngDụngToolStripMenuItem");
            this.cấuHìnhCủaỨngDụngToolStripMenuItem.Click += new System.EventHandler(this.cấuHìnhCủaỨngDụngToolStripMenuItem_Click);
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            resources.ApplyResources(this.licenseToolStripMenuItem, "licenseToolStripMenuItem");
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // thoátToolStripMenuItem
            // 
            this.thoátToolStripMenuItem.Name = "thoátToolStripMenuItem";
            resources.ApplyResources(this.thoátToolStripMenuItem, "thoátToolStripMenuItem");
            this.thoátToolStripMenuItem.Click += new System.EventHandler(this.thoátToolStripMenuItem_Click);
            // 
            // quảnTrijToolStripMenuItem
            // 
            this.quảnTrijToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.đổiMậtKhẩuToolStripMenuItem,
            this.nhậtKýSửDụngToolStripMenuItem,
            this.toolStripSeparator15,
            this.quảnLýNhómNgườiDùngToolStripMenuItem1,
            this.quảnLýNgườiDùngToolStripMenuItem1,
            this.phânQuyềnToolStripMenuItem,
            this.auditToolStripMenuItem1});
            this.quảnTrijToolStripMenuItem.Name = "quảnTrijToolStripMenuItem";
            resources.ApplyResources(this.quảnTrijToolStripMenuItem, "quảnTrijToolStripMenuItem");
            // 
            // đổiMậtKhẩuToolStripMenuItem
            // 
            this.đổiMậtKhẩuToolStripMenuItem.Name = "đổiMậtKhẩuToolStripMenuItem";
            resources.ApplyResources(this.đổiMậtKhẩuToolStripMenuItem, "đổiMậtKhẩuToolStripMenuItem");
            // 
            // nhậtKýSửDụngToolStripMenuItem
            // 
            this.nhậtKýSửDụngToolStripMenuItem.Name = "nhậtKýSửDụngToolStripMenuItem";
            resources.ApplyResources(this.nhậtKýSửDụngToolStripMenuItem, "nhậtKýSửDụngToolStripMenuItem");
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // quảnLýNhómNgườiDùngToolStripMenuItem1
            // 
            this.quảnLýNhómNgườiDùngToolStripMenuItem1.Name = "quảnLýNhómNgườiDùngToolStripMenuItem1";
            resources.ApplyResources(this.quảnLýNhómNgườiDùngToolStripMenuItem1, "quảnLýNhómNgườiDùngToolStripMenuItem1");
            this.quảnLýNhómNgườiDùngToolStripMenuItem1.Click += new System.EventHandler(this.quảnLýNhómNgườiDùngToolStripMenuItem1_Click);
            // 
            // quảnLýNgườiDùngToolStripMenuItem1
            // 
            this.quảnLýNgườiDùngToolStripMenuItem1.Name = "quảnLýNgườiDùngToolStripMenuItem1";
            resources.ApplyResources(this.quảnLýNgườiDùngToolStripMenuItem1, "quảnLýNgườiDùngToolStripMenuItem1");
            this.quảnLýNgườiDùngToolStripMenuItem1.Click += new System.EventHandler(this.quảnLýNgườiDùngToolStripMenuItem1_Click);
            // 
            // phânQuyềnToolStripMenuItem
            // 
            this.phânQuyềnToolStripMenuItem.Name = "phânQuyềnToolStripMenuItem";
            resources.ApplyResources(this.phânQuyềnToolStripMenuItem, "phânQuyềnToolStripMenuItem");
            this.phânQuyềnToolStripMenuItem.Click += new System.EventHandler(this.phânQuyềnToolStripMenuItem_Click);
            // 
            // auditToolStripMenuItem1
            // 
            this.auditToolStripMenuItem1.Name = "auditToolStripMenuItem1";
            resources.ApplyResources(this.auditToolStripMenuItem1, "auditToolStripMenuItem1");
            this.auditToolStripMenuItem1.Click += new System.EventHandler(this.auditToolStripMenuItem1_Click);
            // 
            // bảoMậtToolStripMenuItem1
            // 
            this.bảoMậtToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.đổiMậtKhẩuToolStripMenuItem1});
            this.bảoMậtToolStripMenuItem1.Name = "bảoMậtToolStripMenuItem1";
            resources.ApplyResources(this.bảoMậtToolStripMenuItem1, "bảoMậtToolStripMenuItem1");
            // 
            // đổiMậtKhẩuToolStripMenuItem1
            // 
            this.đổiMậtKhẩuToolStripMenuItem1.Name = "đổiMậtKhẩuToolStripMenuItem1";
            resources.ApplyResources(this.đổiMậtKhẩuToolStripMenuItem1, "đổiMậtKhẩuToolStripMenuItem1");
            this.đổiMậtKhẩuToolStripMenuItem1.Click += new System.EventHandler(this.đổiMậtKhẩuToolStripMenuItem1_Click);
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ngônNgữToolStripMenuItem});
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            resources.ApplyResources(this.toolStripTextBox1, "toolStripTextBox1");
            // 
            // ngônNgữToolStripMenuItem
            // 
            this.ngônNgữToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiếngAnhToolStripMenuItem,
            this.tiếngViệtToolStripMenuItem});
            this.ngônNgữToolStripMenuItem.Name = "ngônNgữToolStripMenuItem";
            resources.ApplyResources(this.ngônNgữToolStripMenuItem, "ngônNgữToolStripMenuItem");
            // 
            // tiếngAnhToolStripMenuItem
            // 
            this.tiếngAnhToolStripMenuItem.Name = "tiếngAnhToolStripMenuItem";
            resources.ApplyResources(this.tiếngAnhToolStripMenuItem, "tiếngAnhToolStripMenuItem");
            // 
            // tiếngViệtToolStripMenuItem
            // 
            this.tiếngViệtToolStripMenuItem.Name = "tiếngViệtToolStripMenuItem";
            resources.ApplyResources(this.tiếngViệtToolStripMenuItem, "tiếngViệtToolStripMenuItem");
            // 
            // hiểnThịToolStripMenuItem1
            // 
            this.hiểnThịToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCôngCụToolStripMenuItem,
            this.menuChứcNăngToolStripMenuItem1,
            this.themesToolStripMenuItem,
            this.chọnCộtToolStripMenuItem});
            this.hiểnThịToolStripMenuItem1.Name = "hiểnThịToolStripMenuItem1";
            resources.ApplyResources(this.hiểnThịToolStripMenuItem1, "hiểnThịToolStripMenuItem1");
            this.hiểnThịToolStripMenuItem1.DropDownOpened += new System.EventHandler(this.hiểnThịToolStripMenuItem1_DropDownOpened);
            // 
            // menuCôngCụToolStripMenuItem
            // 
            this.menuCôngCụToolStripMenuItem.Checked = true;
            this.menuCôngCụToolStripMenuItem.CheckOnClick = true;
            this.menuCôngCụToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuCôngCụToolStripMenuItem.Name = "menuCôngCụToolStripMenuItem";
            resources.ApplyResources(this.menuCôngCụToolStripMenuItem, "menuCôngCụToolStripMenuItem");
            this.menuCôngCụToolStripMenuItem.Click += new System.EventHandler(this.menuCôngCụToolStripMenuItem_Click);
            // 
            // menuChứcNăngToolStripMenuItem1
            // 
            this.menuChứcNăngToolStripMenuItem1.Checked = true;
            this.menuChứcNăngToolStripMenuItem1.CheckOnClick = true;
            this.menuChứcNăngToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuChứcNăngToolStripMenuItem1.Name = "menuChứcNăngToolStripMenuItem1";
            resources.ApplyResources(this.menuChứcNăngToolStripMenuItem1, "menuChứcNăngToolStripMenuItem1");
            this.menuChứcNăngToolStripMenuItem1.Click += new System.EventHandler(this.menuChứcNăngToolStripMenuItem1_Click);
            // 
            // themesToolStripMenuItem
            // 
            this.themesToolStripMenuItem.Name = "themesToolStripMenuItem";
            resources.ApplyResources(this.themesToolStripMenuItem, "themesToolStripMenuItem");
            this.themesToolStripMenuItem.Click += new System.EventHandler(this.themesToolStripMenuItem_Click);
            // 
            // chọnCộtToolStripMenuItem
            // 
            this.chọnCộtToolStripMenuItem.Name = "chọnCộtToolStripMenuItem";
            resources.ApplyResources(this.chọnCộtToolStripMenuItem, "chọnCộtToolStripMenuItem");
            this.chọnCộtToolStripMenuItem.Click += new System.EventHandler(this.chọnCộtToolStripMenuItem_Click);
            // 
            // hướngDẫnToolStripMenuItem
            // 
            this.hướngDẫnToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hướngDẫnSửDụngChươngTrìnhToolStripMenuItem,
            this.giớiThiệuTVAMSVersion202010ToolStripMenuItem});
            this.hướngDẫnToolStripMenuItem.Name = "hướngDẫnToolStripMenuItem";
            resources.ApplyResources(this.hướngDẫnToolStripMenuItem, "hướngDẫnToolStripMenuItem");
            // 
            // hướngDẫnSửDụngChươngTrìnhToolStripMenuItem
            // 
            this.hướngDẫnSửDụngChươngTrìnhToolStripMenuItem.Name = "hướngDẫnSửDụngChươngTrìnhToolStripMenuItem";
            resources.ApplyResources(this.hướngDẫnSửDụngChươngTrìnhToolStripMenuItem, "hướngDẫnSửDụngChươngTrìnhToolStripMenuItem");
            this.hướngDẫnSửDụngChươngTrìnhToolStripMenuItem.Click += new System.EventHandler(this.hướngDẫnSửDụngChươngTrìnhToolStripMenuItem_Click);
            // 
            // giớiThiệuTVAMSVersion202010ToolStripMenuItem
            // 
            this.giớiThiệuTVAMSVersion202010ToolStripMenuItem.Name = "giớiThiệuTVAMSVersion202010ToolStripMenuItem";
            resources.ApplyResources(this.giớiThiệuTVAMSVersion202010ToolStripMenuItem, "giớiThiệuTVAMSVersion202010ToolStripMenuItem");
            this.giớiThiệuTVAMSVersion202010ToolStripMenuItem.Click += new System.EventHandler(this.giớiThiệuTVAMSVersion202010ToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripSplitButton1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel_Version});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // toolStripStatusLabel_Version
            // 
            this.toolStripStatusLabel_Version.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel_Version.Name = "toolStripStatusLabel_Version";
            resources.ApplyResources(this.toolStripStatusLabel_Version, "toolStripStatusLabel_Version");
            // 
            // toolStrip_EditTools
            // 
            this.toolStrip_EditTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Login,
            this.toolStripButton_Logout,
            this.toolStripSeparator1,
            this.toolStripButton_Print,
            this.toolStripSeparator2,
            this.toolStripButton_Edit,
            this.toolStripButton_Add,
            this.toolStripButton_Delete,
            this.toolStripButton7,
            this.toolStripButton9,
            this.toolStripSeparator3,
            this.toolStripButton6,
            this.toolStripButton_Barcode});
            resources.ApplyResources(this.toolStrip_EditTools, "toolStrip_EditTools");
            this.toolStrip_EditTools.Name = "toolStrip_EditTools";
            // 
            // toolStripButton_Login
            // 
            resources.ApplyResources(this.toolStripButton_Login, "toolStripButton_Login");
            this.toolStripButton_Login.Name = "toolStripButton_Login";
            this.toolStripButton_Login.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton_Logout
            // 
            resources.ApplyResources(this.toolStripButton_Logout, "toolStripButton_Logout");
            this.toolStripButton_Logout.Name = "toolStripButton_Logout";
            this.toolStripButton_Logout.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButton_Print
            // 
            resources.ApplyResources(this.toolStripButton_Print, "toolStripButton_Print");
            this.toolStripButton_Print.Name = "toolStripButton_Print";
            this.toolStripButton_Print.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton_Edit
            // 
            resources.ApplyResources(this.toolStripButton_Edit, "toolStripButton_Edit");
            this.toolStripButton_Edit.Name = "toolStripButton_Edit";
            this.toolStripButton_Edit.Click += new System.EventHandler(this.toolStripButton_Edit_Click);
            // 
            // toolStripButton_Add
            // 
            resources.ApplyResources(this.toolStripButton_Add, "toolStripButton_Add");
            this.toolStripButton_Add.Name = "toolStripButton_Add";
            this.toolStripButton_Add.Click += new System.EventHandler(this.toolStripButton_Add_Click);
            // 
            // toolStripButton_Delete
            // 
            resources.ApplyResources(this.toolStripButton_Delete, "toolStripButton_Delete");
            this.toolStripButton_Delete.Name = "toolStripButton_Delete";
            this.toolStripButton_Delete.Click += new System.EventHandler(this.toolStripButton_Delete_Click);
            // 
            // toolStripButton7
            // 
            resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
            this.toolStripButton7.Name = "toolStripButton7";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Image = global::TVAMS.Properties.Resources.floppy_16x16;
            resources.ApplyResources(this.toolStripButton9, "toolStripButton9");
            this.toolStripButton9.Name = "toolStripButton9";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButton6
            // 
            resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
            this.toolStripButton6.Name = "toolStripButton6";
            // 
            // toolStripButton_Barcode
            // 
            resources.ApplyResources(this.toolStripButton_Barcode, "toolStripButton_Barcode");
            this.toolStripButton_Barcode.Name = "toolStripButton_Barcode";
            this.toolStripButton_Barcode.Click += new System.EventHandler(this.toolStripButton_Barcode_Click);
            // 
            // toolStrip_Functions
            // 
            resources.ApplyResources(this.toolStrip_Functions, "toolStrip_Functions");
            this.toolStrip_Functions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripSeparator9,
            this.toolStripSplitButton6,
            this.toolStripSeparator12,
            this.toolStripSplitButton2,
            this.toolStripSeparator7,
            this.toolStripSplitButton5,
            this.toolStripSeparator5,
            this.toolStripSplitButton4});
            this.toolStrip_Functions.Name = "toolStrip_Functions";
            this.toolStrip_Functions.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // toolStripSplitButton6
            // 
            this.toolStripSplitButton6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripSeparator14,
            this.nhómBlockToolStripMenuItem,
            this.blockToolStripMenuItem,
            this.chươngTrìnhToolStripMenuItem,
            this.toolStripSeparator16,
            this.bảngGiáToolStripMenuItem,
            this.bảngGiáƯuTiênToolStripMenuItem,
            this.toolStripSeparator17,
            this.kháchHàngToolStripMenuItem,
            this.nhómSảnPhẩmToolStripMenuItem1,
            this.sảnPhẩmToolStripMenuItem1,
            this.băngHìnhToolStripMenuItem2,
            this.toolStripSeparator18,
            this.toolStripMenuItem15,
            this.loạiQuảngCáoToolStripMenuItem1,
            this.toolStripSeparator29,
            this.khuyếnMãiToolStripMenuItem,
            this.toolStripSeparator8,
            this.nhânViênToolStripMenuItem,
            this.testToolStripMenuItem});
            resources.ApplyResources(this.toolStripSplitButton6, "toolStripSplitButton6");
            this.toolStripSplitButton6.Image = global::TVAMS.Properties.Resources.Address_Book_32x32;
            this.toolStripSplitButton6.Name = "toolStripSplitButton6";
            this.toolStripSplitButton6.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Tag = "Chanel";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Tag = "DaySession";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // nhómBlockToolStripMenuItem
            // 
            resources.ApplyResources(this.nhómBlockToolStripMenuItem, "nhómBlockToolStripMenuItem");
            this.nhómBlockToolStripMenuItem.Name = "nhómBlockToolStripMenuItem";
            this.nhómBlockToolStripMenuItem.Tag = "BlockGroup";
            this.nhómBlockToolStripMenuItem.Click += new System.EventHandler(this.nhómBlockToolStripMenuItem_Click);
            // 
            // blockToolStripMenuItem
            // 
            resources.ApplyResources(this.blockToolStripMenuItem, "blockToolStripMenuItem");
            this.blockToolStripMenuItem.Name = "blockToolStripMenuItem";
            this.blockToolStripMenuItem.Tag = "Block";
            this.blockToolStripMenuItem.Click += new System.EventHandler(this.blockToolStripMenuItem_Click);
            // 
            // chươngTrìnhToolStripMenuItem
            // 
            resources.ApplyResources(this.chươngTrìnhToolStripMenuItem, "chươngTrìnhToolStripMenuItem");
            this.chươngTrìnhToolStripMenuItem.Name = "chươngTrìnhToolStripMenuItem";
            this.chươngTrìnhToolStripMenuItem.Tag = "Program";
            this.chươngTrìnhToolStripMenuItem.Click += new System.EventHandler(this.chươngTrìnhToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // bảngGiáToolStripMenuItem
            // 
            resources.ApplyResources(this.bảngGiáToolStripMenuItem, "bảngGiáToolStripMenuItem");
            this.bảngGiáToolStripMenuItem.Name = "bảngGiáToolStripMenuItem";
            this.bảngGiáToolStripMenuItem.Tag = "Price";
            this.bảngGiáToolStripMenuItem.Click += new System.EventHandler(this.bảngGiáToolStripMenuItem_Click);
            // 
            // bảngGiáƯuTiênToolStripMenuItem
            // 
            resources.ApplyResources(this.bảngGiáƯuTiênToolStripMenuItem, "bảngGiáƯuTiênToolStripMenuItem");
            this.bảngGiáƯuTiênToolStripMenuItem.Name = "bảngGiáƯuTiênToolStripMenuItem";
            this.bảngGiáƯuTiênToolStripMenuItem.Tag = "PriorityPolicy";
            this.bảngGiáƯuTiênToolStripMenuItem.Click += new System.EventHandler(this.bảngGiáƯuTiênToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // kháchHàngToolStripMenuItem
            // 
            resources.ApplyResources(this.kháchHàngToolStripMenuItem, "kháchHàngToolStripMenuItem");
            this.kháchHàngToolStripMenuItem.Name = "kháchHàngToolStripMenuItem";
            this.kháchHàngToolStripMenuItem.Tag = "Customer";
            this.kháchHàngToolStripMenuItem.Click += new System.EventHandler(this.kháchHàngToolStripMenuItem_Click);
            // 
            // nhómSảnPhẩmToolStripMenuItem1
            // 
            resources.ApplyResources(this.nhómSảnPhẩmToolStripMenuItem1, "nhómSảnPhẩmToolStripMenuItem1");
            this.nhómSảnPhẩmToolStripMenuItem1.Name = "nhómSảnPhẩmToolStripMenuItem1";
            this.nhómSảnPhẩmToolStripMenuItem1.Tag = "ProductCategory";
            this.nhómSảnPhẩmToolStripMenuItem1.Click += new System.EventHandler(this.nhómSảnPhẩmToolStripMenuItem1_Click);
            // 
            // sảnPhẩmToolStripMenuItem1
            // 
            resources.ApplyResources(this.sảnPhẩmToolStripMenuItem1, "sảnPhẩmToolStripMenuItem1");
            this.sảnPhẩmToolStripMenuItem1.Name = "sảnPhẩmToolStripMenuItem1";
            this.sảnPhẩmToolStripMenuItem1.Tag = "Product";
            this.sảnPhẩmToolStripMenuItem1.Click += new System.EventHandler(this.sảnPhẩmToolStripMenuItem1_Click);
            // 
            // băngHìnhToolStripMenuItem2
            // 
            resources.ApplyResources(this.băngHìnhToolStripMenuItem2, "băngHìnhToolStripMenuItem2");
            this.băngHìnhToolStripMenuItem2.Name = "băngHìnhToolStripMenuItem2";
            this.băngHìnhToolStripMenuItem2.Tag = "Tape";
            this.băngHìnhToolStripMenuItem2.Click += new System.EventHandler(this.băngHìnhToolStripMenuItem2_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // toolStripMenuItem15
            // 
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Tag = "ContractType";
            this.toolStripMenuItem15.Click += new System.EventHandler(this.toolStripMenuItem15_Click);
            // 
            // loạiQuảngCáoToolStripMenuItem1
            // 
            resources.ApplyResources(this.loạiQuảngCáoToolStripMenuItem1, "loạiQuảngCáoToolStripMenuItem1");
            this.loạiQuảngCáoToolStripMenuItem1.Name = "loạiQuảngCáoToolStripMenuItem1";
            this.loạiQuảngCáoToolStripMenuItem1.Tag = "AdType";
            this.loạiQuảngCáoToolStripMenuItem1.Click += new System.EventHandler(this.loạiQuảngCáoToolStripMenuItem1_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            // 
            // khuyếnMãiToolStripMenuItem
            // 
            resources.ApplyResources(this.khuyếnMãiToolStripMenuItem, "khuyếnMãiToolStripMenuItem");
            this.khuyếnMãiToolStripMenuItem.Name = "khuyếnMãiToolStripMenuItem";
            this.khuyếnMãiToolStripMenuItem.Tag = "Promotion";
            this.khuyếnMãiToolStripMenuItem.Click += new System.EventHandler(this.khuyếnMãiToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // nhânViênToolStripMenuItem
            // 
            resources.ApplyResources(this.nhânViênToolStripMenuItem, "nhânViênToolStripMenuItem");
            this.nhânViênToolStripMenuItem.Name = "nhânViênToolStripMenuItem";
            this.nhânViênToolStripMenuItem.Tag = "Employee";
            this.nhânViênToolStripMenuItem.Click += new System.EventHandler(this.nhânViênToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quảnLýToolStripMenuItem,
            this.jobCodeToolStripMenuItem1,
            this.toolStripSeparator13,
            this.lịchBookToolStripMenuItem,
            this.lịchBookQuảngBáToolStripMenuItem,
            this.toolStripMenuItem17,
            this.băngHìnhToolStripMenuItem1,
            this.quảnLýThôngTinKháchHàngToolStripMenuItem,
            this.toolStripSeparator27,
            this.phiếuBổSungLịchPhátToolStripMenuItem,
            this.phiếuHủyLịchPhátToolStripMenuItem,
            this.toolStripSeparator21,
            this.exportExcelERPToolStripMenuItem,
            this.toolStripSeparator20,
            this.quiĐịnhBookToolStripMenuItem,
            this.toolStripMenuItem14,
            this.toolStripSeparator22,
            this.mappingToolStripMenuItem,
            this.toolStripSeparator25,
            this.toolStripMenuItem11,
            this.toolStripMenuItem16,
            this.gRPToolStripMenuItem,
            this.toolStripSeparator28,
            this.tínhLạiGiáSpotsToolStripMenuItem});
            resources.ApplyResources(this.toolStripSplitButton2, "toolStripSplitButton2");
            this.toolStripSplitButton2.Image = global::TVAMS.Properties.Resources.workgroup_32x32;
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            this.toolStripSplitButton2.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // quảnLýToolStripMenuItem
            // 
            resources.ApplyResources(this.quảnLýToolStripMenuItem, "quảnLýToolStripMenuItem");
            this.quảnLýToolStripMenuItem.Name = "quảnLýToolStripMenuItem";
            this.quảnLýToolStripMenuItem.Tag = "Contract";
            this.quảnLýToolStripMenuItem.Click += new System.EventHandler(this.quảnLýToolStripMenuItem_Click);
            // 
            // jobCodeToolStripMenuItem1
            // 
            resources.ApplyResources(this.jobCodeToolStripMenuItem1, "jobCodeToolStripMenuItem1");
            this.jobCodeToolStripMenuItem1.Name = "jobCodeToolStripMenuItem1";
            this.jobCodeToolStripMenuItem1.Tag = "JobCode";
            this.jobCodeToolStripMenuItem1.Click += new System.EventHandler(this.jobCodeToolStripMenuItem1_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // lịchBookToolStripMenuItem
            // 
            resources.ApplyResources(this.lịchBookToolStripMenuItem, "lịchBookToolStripMenuItem");
            this.lịchBookToolStripMenuItem.Name = "lịchBookToolStripMenuItem";
            this.lịchBookToolStripMenuItem.Tag = "BookScheduler";
            this.lịchBookToolStripMenuItem.Click += new System.EventHandler(this.lịchBookToolStripMenuItem_Click);
            // 
            // lịchBookQuảngBáToolStripMenuItem
            // 
            resources.ApplyResources(this.lịchBookQuảngBáToolStripMenuItem, "lịchBookQuảngBáToolStripMenuItem");
            this.lịchBookQuảngBáToolStripMenuItem.Name = "lịchBookQuảngBáToolStripMenuItem";
            this.lịchBookQuảngBáToolStripMenuItem.Tag = "BookSchedulerQuangBa";
            this.lịchBookQuảngBáToolStripMenuItem.Click += new System.EventHandler(this.lịchBookQuảngBáToolStripMenuItem_Click);
            // 
            // toolStripMenuItem17
            // 
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Tag = "BookScheduler";
            this.toolStripMenuItem17.Click += new System.EventHandler(this.toolStripMenuItem17_Click);
            // 
            // băngHìnhToolStripMenuItem1
            // 
            resources.ApplyResources(this.băngHìnhToolStripMenuItem1, "băngHìnhToolStripMenuItem1");
            this.băngHìnhToolStripMenuItem1.Name = "băngHìnhToolStripMenuItem1";
            this.băngHìnhToolStripMenuItem1.Tag = "DailySchedule";
            this.băngHìnhToolStripMenuItem1.Click += new System.EventHandler(this.băngHìnhToolStripMenuItem1_Click);
            // 
            // quảnLýThôngTinKháchHàngToolStripMenuItem
            // 
            this.quảnLýThôngTinKháchHàngToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bảngChữToolStripMenuItem1,
            this.popupToolStripMenuItem1,
            this.trailerToolStripMenuItem1,
            this.keyLogoToolStripMenuItem1});
            resources.ApplyResources(this.quảnLýThôngTinKháchHàngToolStripMenuItem, "quảnLýThôngTinKháchHàngToolStripMenuItem");
            this.quảnLýThôngTinKháchHàngToolStripMenuItem.Name = "quảnLýThôngTinKháchHàngToolStripMenuItem";
            this.quảnLýThôngTinKháchHàngToolStripMenuItem.Tag = "DailySchedule";
            this.quảnLýThôngTinKháchHàngToolStripMenuItem.Click += new System.EventHandler(this.quảnLýThôngTinKháchHàngToolStripMenuItem_Click);
            // 
            // bảngChữToolStripMenuItem1
            // 
            this.bảngChữToolStripMenuItem1.Name = "bảngChữToolStripMenuItem1";
            resources.ApplyResources(this.bảngChữToolStripMenuItem1, "bảngChữToolStripMenuItem1");
            this.bảngChữToolStripMenuItem1.Click += new System.EventHandler(this.bảngChữToolStripMenuItem1_Click);
            // 
            // popupToolStripMenuItem1
            // 
            this.popupToolStripMenuItem1.Name = "popupToolStripMenuItem1";
            resources.ApplyResources(this.popupToolStripMenuItem1, "popupToolStripMenuItem1");
            this.popupToolStripMenuItem1.Click += new System.EventHandler(this.popupToolStripMenuItem1_Click);
            // 
            // trailerToolStripMenuItem1
            // 
            this.trailerToolStripMenuItem1.Name = "trailerToolStripMenuItem1";
            resources.ApplyResources(this.trailerToolStripMenuItem1, "trailerToolStripMenuItem1");
            this.trailerToolStripMenuItem1.Click += new System.EventHandler(this.trailerToolStripMenuItem1_Click);
            // 
            // keyLogoToolStripMenuItem1
            // 
            this.keyLogoToolStripMenuItem1.Name = "keyLogoToolStripMenuItem1";
            resources.ApplyResources(this.keyLogoToolStripMenuItem1, "keyLogoToolStripMenuItem1");
            this.keyLogoToolStripMenuItem1.Click += new System.EventHandler(this.keyLogoToolStripMenuItem1_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
            // 
            // phiếuBổSungLịchPhátToolStripMenuItem
            // 
            resources.ApplyResources(this.phiếuBổSungLịchPhátToolStripMenuItem, "phiếuBổSungLịchPhátToolStripMenuItem");
            this.phiếuBổSungLịchPhátToolStripMenuItem.Name = "phiếuBổSungLịchPhátToolStripMenuItem";
            this.phiếuBổSungLịchPhátToolStripMenuItem.Tag = "BookScheduler";
            this.phiếuBổSungLịchPhátToolStripMenuItem.Click += new System.EventHandler(this.phiếuBổSungLịchPhátToolStripMenuItem_Click_1);
            // 
            // phiếuHủyLịchPhátToolStripMenuItem
            // 
            resources.ApplyResources(this.phiếuHủyLịchPhátToolStripMenuItem, "phiếuHủyLịchPhátToolStripMenuItem");
            this.phiếuHủyLịchPhátToolStripMenuItem.Name = "phiếuHủyLịchPhátToolStripMenuItem";
            this.phiếuHủyLịchPhátToolStripMenuItem.Tag = "BookScheduler";
            this.phiếuHủyLịchPhátToolStripMenuItem.Click += new System.EventHandler(this.phiếuHủyLịchPhátToolStripMenuItem_Click_1);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // exportExcelERPToolStripMenuItem
            // 
            resources.ApplyResources(this.exportExcelERPToolStripMenuItem, "exportExcelERPToolStripMenuItem");
            this.exportExcelERPToolStripMenuItem.Name = "exportExcelERPToolStripMenuItem";
            this.exportExcelERPToolStripMenuItem.Tag = "ERP";
            this.exportExcelERPToolStripMenuItem.Click += new System.EventHandler(this.exportExcelERPToolStripMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // quiĐịnhBookToolStripMenuItem
            // 
            resources.ApplyResources(this.quiĐịnhBookToolStripMenuItem, "quiĐịnhBookToolStripMenuItem");
            this.quiĐịnhBookToolStripMenuItem.Name = "quiĐịnhBookToolStripMenuItem";
            this.quiĐịnhBookToolStripMenuItem.Tag = "Quota";
            this.quiĐịnhBookToolStripMenuItem.Click += new System.EventHandler(this.quiĐịnhBookToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Tag = "PLQC";
            this.toolStripMenuItem14.Click += new System.EventHandler(this.toolStripMenuItem14_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // mappingToolStripMenuItem
            // 
            resources.ApplyResources(this.mappingToolStripMenuItem, "mappingToolStripMenuItem");
            this.mappingToolStripMenuItem.Name = "mappingToolStripMenuItem";
            this.mappingToolStripMenuItem.Tag = "Tape";
            this.mappingToolStripMenuItem.Click += new System.EventHandler(this.mappingToolStripMenuItem_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            // 
            // toolStripMenuItem11
            // 
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Tag = "GRP";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click_1);
            // 
            // toolStripMenuItem16
            // 
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Click += new System.EventHandler(this.toolStripMenuItem16_Click);
            // 
            // gRPToolStripMenuItem
            // 
            resources.ApplyResources(this.gRPToolStripMenuItem, "gRPToolStripMenuItem");
            this.gRPToolStripMenuItem.Name = "gRPToolStripMenuItem";
            this.gRPToolStripMenuItem.Tag = "GRP";
            this.gRPToolStripMenuItem.Click += new System.EventHandler(this.gRPToolStripMenuItem_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
            // 
            // tínhLạiGiáSpotsToolStripMenuItem
            // 
            resources.ApplyResources(this.tínhLạiGiáSpotsToolStripMenuItem, "tínhLạiGiáSpotsToolStripMenuItem");
            this.tínhLạiGiáSpotsToolStripMenuItem.Name = "tínhLạiGiáSpotsToolStripMenuItem";
            this.tínhLạiGiáSpotsToolStripMenuItem.Tag = "SpotPrice";
            this.tínhLạiGiáSpotsToolStripMenuItem.Click += new System.EventHandler(this.tínhLạiGiáSpotsToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // toolStripSplitButton5
            // 
            this.toolStripSplitButton5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem12,
            this.hợpĐồngToolStripMenuItem2,
            this.jobCodeToolStripMenuItem2,
            this.toolStripSeparator26,
            this.toolStripMenuItem13,
            this.toolStripSeparator19,
            this.exportExcelERPToolStripMenuItem1,
            this.chuyểnĐổiHợpĐồngToolStripMenuItem,
            this.toolStripSeparator30,
            this.đốiChiếuEventlogToolStripMenuItem});
            resources.ApplyResources(this.toolStripSplitButton5, "toolStripSplitButton5");
            this.toolStripSplitButton5.Name = "toolStripSplitButton5";
            this.toolStripSplitButton5.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // toolStripMenuItem12
            // 
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Tag = "ContractType";
            this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // hợpĐồngToolStripMenuItem2
            // 
            resources.ApplyResources(this.hợpĐồngToolStripMenuItem2, "hợpĐồngToolStripMenuItem2");
            this.hợpĐồngToolStripMenuItem2.Name = "hợpĐồngToolStripMenuItem2";
            this.hợpĐồngToolStripMenuItem2.Tag = "Contract";
            this.hợpĐồngToolStripMenuItem2.Click += new System.EventHandler(this.hợpĐồngToolStripMenuItem2_Click);
            // 
            // jobCodeToolStripMenuItem2
            // 
            resources.ApplyResources(this.jobCodeToolStripMenuItem2, "jobCodeToolStripMenuItem2");
            this.jobCodeToolStripMenuItem2.Name = "jobCodeToolStripMenuItem2";
            this.jobCodeToolStripMenuItem2.Tag = "JobCode";
            this.jobCodeToolStripMenuItem2.Click += new System.EventHandler(this.jobCodeToolStripMenuItem2_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            // 
            // toolStripMenuItem13
            // 
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Tag = "GRP";
            this.toolStripMenuItem13.Click += new System.EventHandler(this.toolStripMenuItem13_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // exportExcelERPToolStripMenuItem1
            // 
            resources.ApplyResources(this.exportExcelERPToolStripMenuItem1, "exportExcelERPToolStripMenuItem1");
            this.exportExcelERPToolStripMenuItem1.Name = "exportExcelERPToolStripMenuItem1";
            this.exportExcelERPToolStripMenuItem1.Tag = "ERP";
            this.exportExcelERPToolStripMenuItem1.Click += new System.EventHandler(this.exportExcelERPToolStripMenuItem1_Click);
            // 
            // chuyểnĐổiHợpĐồngToolStripMenuItem
            // 
            resources.ApplyResources(this.chuyểnĐổiHợpĐồngToolStripMenuItem, "chuyểnĐổiHợpĐồngToolStripMenuItem");
            this.chuyểnĐổiHợpĐồngToolStripMenuItem.Name = "chuyểnĐổiHợpĐồngToolStripMenuItem";
            this.chuyểnĐổiHợpĐồngToolStripMenuItem.Click += new System.EventHandler(this.chuyểnĐổiHợpĐồngToolStripMenuItem_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            resources.ApplyResources(this.toolStripSeparator30, "toolStripSeparator30");
            // 
            // đốiChiếuEventlogToolStripMenuItem
            // 
            resources.ApplyResources(this.đốiChiếuEventlogToolStripMenuItem, "đốiChiếuEventlogToolStripMenuItem");
            this.đốiChiếuEventlogToolStripMenuItem.Name = "đốiChiếuEventlogToolStripMenuItem";
            this.đốiChiếuEventlogToolStripMenuItem.Tag = "Eventlog";
            this.đốiChiếuEventlogToolStripMenuItem.Click += new System.EventHandler(this.đốiChiếuEventlogToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // toolStripSplitButton4
            // 
            this.toolStripSplitButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chứngNhậnPhátSóngToolStripMenuItem,
            this.báoCáoThốngKêToolStripMenuItem,
            this.kếToánToolStripMenuItem,
            this.quảngCáoToolStripMenuItem});
            resources.ApplyResources(this.toolStripSplitButton4, "toolStripSplitButton4");
            this.toolStripSplitButton4.Name = "toolStripSplitButton4";
            this.toolStripSplitButton4.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical270;
            // 
            // chứngNhậnPhátSóngToolStripMenuItem
            // 
            this.chứngNhậnPhátSóngToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem9,
            this.toolStripMenuItem8,
            this.toolStripMenuItem3,
            this.toolStripMenuItem10,
            this.chứngNhậnPhátSóngToolStripMenuItem1,
            this.toolStripSeparator4,
            this.qC01TổngKếtQuảngCáoToolStripMenuItem,
            this.qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem,
            this.toolStripSeparator6,
            this.kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem,
            this.kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem,
            this.kT03BảngKêCôngNợToolStripMenuItem,
            this.kT04DanhSáchHợpĐồngToolStripMenuItem,
            this.kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem,
            this.kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem,
            this.kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem,
            this.kT08DanhSáchHóaĐơnToolStripMenuItem,
            this.kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem,
            this.toolStripSeparator11,
            this.danhSáchBáoBiểuLướiToolStripMenuItem,
            this.phiếuBổSungLịchPhátSóngToolStripMenuItem,
            this.phiếuHủyLịchPhátSóngToolStripMenuItem,
            this.bảngThốngKêLịchXóaToolStripMenuItem,
            this.phiếuĐiềuChỉnhToolStripMenuItem,
            this.lịchPhátSóngThángToolStripMenuItem});
            resources.ApplyResources(this.chứngNhậnPhátSóngToolStripMenuItem, "chứngNhậnPhátSóngToolStripMenuItem");
            this.chứngNhậnPhátSóngToolStripMenuItem.Name = "chứngNhậnPhátSóngToolStripMenuItem";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // chứngNhậnPhátSóngToolStripMenuItem1
            // 
            this.chứngNhậnPhátSóngToolStripMenuItem1.Name = "chứngNhậnPhátSóngToolStripMenuItem1";
            resources.ApplyResources(this.chứngNhậnPhátSóngToolStripMenuItem1, "chứngNhậnPhátSóngToolStripMenuItem1");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // qC01TổngKếtQuảngCáoToolStripMenuItem
            // 
            this.qC01TổngKếtQuảngCáoToolStripMenuItem.Name = "qC01TổngKếtQuảngCáoToolStripMenuItem";
            resources.ApplyResources(this.qC01TổngKếtQuảngCáoToolStripMenuItem, "qC01TổngKếtQuảngCáoToolStripMenuItem");
            // 
            // qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem
            // 
            this.qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem.Name = "qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem";
            resources.ApplyResources(this.qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem, "qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem
            // 
            this.kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem.Name = "kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem";
            resources.ApplyResources(this.kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem, "kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem");
            this.kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem.Click += new System.EventHandler(this.kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem_Click);
            // 
            // kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem
            // 
            this.kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem.Name = "kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem";
            resources.ApplyResources(this.kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem, "kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem");
            // 
            // kT03BảngKêCôngNợToolStripMenuItem
            // 
            this.kT03BảngKêCôngNợToolStripMenuItem.Name = "kT03BảngKêCôngNợToolStripMenuItem";
            resources.ApplyResources(this.kT03BảngKêCôngNợToolStripMenuItem, "kT03BảngKêCôngNợToolStripMenuItem");
            // 
            // kT04DanhSáchHợpĐồngToolStripMenuItem
            // 
            this.kT04DanhSáchHợpĐồngToolStripMenuItem.Name = "kT04DanhSáchHợpĐồngToolStripMenuItem";
            resources.ApplyResources(this.kT04DanhSáchHợpĐồngToolStripMenuItem, "kT04DanhSáchHợpĐồngToolStripMenuItem");
            // 
            // kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem
            // 
            this.kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem.Name = "kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem";
            resources.ApplyResources(this.kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem, "kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem");
            // 
            // kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem
            // 
            this.kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem.Name = "kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem";
            resources.ApplyResources(this.kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem, "kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem");
            // 
            // kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem
            // 
            this.kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem.Name = "kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem";
            resources.ApplyResources(this.kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem, "kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem");
            // 
            // kT08DanhSáchHóaĐơnToolStripMenuItem
            // 
            this.kT08DanhSáchHóaĐơnToolStripMenuItem.Name = "kT08DanhSáchHóaĐơnToolStripMenuItem";
            resources.ApplyResources(this.kT08DanhSáchHóaĐơnToolStripMenuItem, "kT08DanhSáchHóaĐơnToolStripMenuItem");
            // 
            // kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem
            // 
            this.kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem.Name = "kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem";
            resources.ApplyResources(this.kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem, "kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // danhSáchBáoBiểuLướiToolStripMenuItem
            // 
            this.danhSáchBáoBiểuLướiToolStripMenuItem.Name = "danhSáchBáoBiểuLướiToolStripMenuItem";
            resources.ApplyResources(this.danhSáchBáoBiểuLướiToolStripMenuItem, "danhSáchBáoBiểuLướiToolStripMenuItem");
            // 
            // phiếuBổSungLịchPhátSóngToolStripMenuItem
            // 
            this.phiếuBổSungLịchPhátSóngToolStripMenuItem.Name = "phiếuBổSungLịchPhátSóngToolStripMenuItem";
            resources.ApplyResources(this.phiếuBổSungLịchPhátSóngToolStripMenuItem, "phiếuBổSungLịchPhátSóngToolStripMenuItem");
            this.phiếuBổSungLịchPhátSóngToolStripMenuItem.Click += new System.EventHandler(this.phiếuBổSungLịchPhátSóngToolStripMenuItem_Click);
            // 
            // phiếuHủyLịchPhátSóngToolStripMenuItem
            // 
            this.phiếuHủyLịchPhátSóngToolStripMenuItem.Name = "phiếuHủyLịchPhátSóngToolStripMenuItem";
            resources.ApplyResources(this.phiếuHủyLịchPhátSóngToolStripMenuItem, "phiếuHủyLịchPhátSóngToolStripMenuItem");
            // 
            // bảngThốngKêLịchXóaToolStripMenuItem
            // 
            this.bảngThốngKêLịchXóaToolStripMenuItem.Name = "bảngThốngKêLịchXóaToolStripMenuItem";
            resources.ApplyResources(this.bảngThốngKêLịchXóaToolStripMenuItem, "bảngThốngKêLịchXóaToolStripMenuItem");
            // 
            // phiếuĐiềuChỉnhToolStripMenuItem
            // 
            this.phiếuĐiềuChỉnhToolStripMenuItem.Name = "phiếuĐiềuChỉnhToolStripMenuItem";
            resources.ApplyResources(this.phiếuĐiềuChỉnhToolStripMenuItem, "phiếuĐiềuChỉnhToolStripMenuItem");
            // 
            // lịchPhátSóngThángToolStripMenuItem
            // 
            this.lịchPhátSóngThángToolStripMenuItem.Name = "lịchPhátSóngThángToolStripMenuItem";
            resources.ApplyResources(this.lịchPhátSóngThángToolStripMenuItem, "lịchPhátSóngThángToolStripMenuItem");
            // 
            // báoCáoThốngKêToolStripMenuItem
            // 
            resources.ApplyResources(this.báoCáoThốngKêToolStripMenuItem, "báoCáoThốngKêToolStripMenuItem");
            this.báoCáoThốngKêToolStripMenuItem.Name = "báoCáoThốngKêToolStripMenuItem";
            this.báoCáoThốngKêToolStripMenuItem.Tag = "AdminReports";
            this.báoCáoThốngKêToolStripMenuItem.Click += new System.EventHandler(this.báoCáoThốngKêToolStripMenuItem_Click);
            // 
            // kếToánToolStripMenuItem
            // 
            resources.ApplyResources(this.kếToánToolStripMenuItem, "kếToánToolStripMenuItem");
            this.kếToánToolStripMenuItem.Name = "kếToánToolStripMenuItem";
            this.kếToánToolStripMenuItem.Tag = "FinaceReports";
            this.kếToánToolStripMenuItem.Click += new System.EventHandler(this.kếToánToolStripMenuItem_Click);
            // 
            // quảngCáoToolStripMenuItem
            // 
            this.quảngCáoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bảngKêChiTiếtToolStripMenuItem,
            this.bảngThốngKêLịchXóaToolStripMenuItem1,
            this.bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem,
            this.phiếuĐăngKýQuảngCáoToolStripMenuItem,
            this.bảngTổngKếtQuảngCáoToolStripMenuItem,
            this.chứngNhậnPhátSóngToolStripMenuItem2,
            this.planQuảngCáoToolStripMenuItem,
            this.lịchPhátSóngThángToolStripMenuItem1,
            this.thôngTinHợpĐồngĐàiToolStripMenuItem,
            this.toolStripSeparator24,
            this.báoBiểuLướiToolStripMenuItem});
            resources.ApplyResources(this.quảngCáoToolStripMenuItem, "quảngCáoToolStripMenuItem");
            this.quảngCáoToolStripMenuItem.Name = "quảngCáoToolStripMenuItem";
            this.quảngCáoToolStripMenuItem.Tag = "AdvertisingReports";
            this.quảngCáoToolStripMenuItem.Click += new System.EventHandler(this.quảngCáoToolStripMenuItem_Click);
            // 
            // bảngKêChiTiếtToolStripMenuItem
            // 
            this.bảngKêChiTiếtToolStripMenuItem.Name = "bảngKêChiTiếtToolStripMenuItem";
            resources.ApplyResources(this.bảngKêChiTiếtToolStripMenuItem, "bảngKêChiTiếtToolStripMenuItem");
            this.bảngKêChiTiếtToolStripMenuItem.Click += new System.EventHandler(this.bảngKêChiTiếtToolStripMenuItem_Click);
            // 
            // bảngThốngKêLịchXóaToolStripMenuItem1
            // 
            this.bảngThốngKêLịchXóaToolStripMenuItem1.Name = "bảngThốngKêLịchXóaToolStripMenuItem1";
            resources.ApplyResources(this.bảngThốngKêLịchXóaToolStripMenuItem1, "bảngThốngKêLịchXóaToolStripMenuItem1");
            this.bảngThốngKêLịchXóaToolStripMenuItem1.Click += new System.EventHandler(this.bảngThốngKêLịchXóaToolStripMenuItem1_Click);
            // 
            // bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem
            // 
            this.bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem.Name = "bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem";
            resources.ApplyResources(this.bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem, "bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem");
            this.bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem.Click += new System.EventHandler(this.bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem_Click);
            // 
            // phiếuĐăngKýQuảngCáoToolStripMenuItem
            // 
            resources.ApplyResources(this.phiếuĐăngKýQuảngCáoToolStripMenuItem, "phiếuĐăngKýQuảngCáoToolStripMenuItem");
            this.phiếuĐăngKýQuảngCáoToolStripMenuItem.Name = "phiếuĐăngKýQuảngCáoToolStripMenuItem";
            this.phiếuĐăngKýQuảngCáoToolStripMenuItem.Click += new System.EventHandler(this.phiếuĐăngKýQuảngCáoToolStripMenuItem_Click_2);
            // 
            // bảngTổngKếtQuảngCáoToolStripMenuItem
            // 
            this.bảngTổngKếtQuảngCáoToolStripMenuItem.Name = "bảngTổngKếtQuảngCáoToolStripMenuItem";
            resources.ApplyResources(this.bảngTổngKếtQuảngCáoToolStripMenuItem, "bảngTổngKếtQuảngCáoToolStripMenuItem");
            this.bảngTổngKếtQuảngCáoToolStripMenuItem.Click += new System.EventHandler(this.bảngTổngKếtQuảngCáoToolStripMenuItem_Click);
            // 
            // chứngNhậnPhátSóngToolStripMenuItem2
            // 
            this.chứngNhậnPhátSóngToolStripMenuItem2.Name = "chứngNhậnPhátSóngToolStripMenuItem2";
            resources.ApplyResources(this.chứngNhậnPhátSóngToolStripMenuItem2, "chứngNhậnPhátSóngToolStripMenuItem2");
            this.chứngNhậnPhátSóngToolStripMenuItem2.Click += new System.EventHandler(this.chứngNhậnPhátSóngToolStripMenuItem2_Click);
            // 
            // planQuảngCáoToolStripMenuItem
            // 
            this.planQuảngCáoToolStripMenuItem.Name = "planQuảngCáoToolStripMenuItem";
            resources.ApplyResources(this.planQuảngCáoToolStripMenuItem, "planQuảngCáoToolStripMenuItem");
            this.planQuảngCáoToolStripMenuItem.Click += new System.EventHandler(this.planQuảngCáoToolStripMenuItem_Click);
            // 
            // lịchPhátSóngThángToolStripMenuItem1
            // 
            this.lịchPhátSóngThángToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tVCToolStripMenuItem,
            this.keyLogoToolStripMenuItem,
            this.bảngChữToolStripMenuItem,
            this.popupToolStripMenuItem,
            this.gạtToolStripMenuItem,
            this.tựGiớiThiệuToolStripMenuItem,
            this.thôngTinCôngCộngToolStripMenuItem,
            this.trailerToolStripMenuItem});
            this.lịchPhátSóngThángToolStripMenuItem1.Name = "lịchPhátSóngThángToolStripMenuItem1";
            resources.ApplyResources(this.lịchPhátSóngThángToolStripMenuItem1, "lịchPhátSóngThángToolStripMenuItem1");
            this.lịchPhátSóngThángToolStripMenuItem1.Click += new System.EventHandler(this.lịchPhátSóngThángToolStripMenuItem1_Click);
            // 
            // tVCToolStripMenuItem
            // 
            this.tVCToolStripMenuItem.Name = "tVCToolStripMenuItem";
            resources.ApplyResources(this.tVCToolStripMenuItem, "tVCToolStripMenuItem");
            this.tVCToolStripMenuItem.Click += new System.EventHandler(this.tVCToolStripMenuItem_Click);
            // 
            // keyLogoToolStripMenuItem
            // 
            this.keyLogoToolStripMenuItem.Name = "keyLogoToolStripMenuItem";
            resources.ApplyResources(this.keyLogoToolStripMenuItem, "keyLogoToolStripMenuItem");
            this.keyLogoToolStripMenuItem.Click += new System.EventHandler(this.keyLogoToolStripMenuItem_Click);
            // 
            // bảngChữToolStripMenuItem
            // 
            this.bảngChữToolStripMenuItem.Name = "bảngChữToolStripMenuItem";
            resources.ApplyResources(this.bảngChữToolStripMenuItem, "bảngChữToolStripMenuItem");
            this.bảngChữToolStripMenuItem.Click += new System.EventHandler(this.bảngChữToolStripMenuItem_Click);
            // 
            // popupToolStripMenuItem
            // 
            this.popupToolStripMenuItem.Name = "popupToolStripMenuItem";
            resources.ApplyResources(this.popupToolStripMenuItem, "popupToolStripMenuItem");
            this.popupToolStripMenuItem.Click += new System.EventHandler(this.popupToolStripMenuItem_Click);
            // 
            // gạtToolStripMenuItem
            // 
            this.gạtToolStripMenuItem.Name = "gạtToolStripMenuItem";
            resources.ApplyResources(this.gạtToolStripMenuItem, "gạtToolStripMenuItem");
            this.gạtToolStripMenuItem.Click += new System.EventHandler(this.gạtToolStripMenuItem_Click);
            // 
            // tựGiớiThiệuToolStripMenuItem
            // 
            this.tựGiớiThiệuToolStripMenuItem.Name = "tựGiớiThiệuToolStripMenuItem";
            resources.ApplyResources(this.tựGiớiThiệuToolStripMenuItem, "tựGiớiThiệuToolStripMenuItem");
            this.tựGiớiThiệuToolStripMenuItem.Click += new System.EventHandler(this.tựGiớiThiệuToolStripMenuItem_Click);
            // 
            // thôngTinCôngCộngToolStripMenuItem
            // 
            this.thôngTinCôngCộngToolStripMenuItem.Name = "thôngTinCôngCộngToolStripMenuItem";
            resources.ApplyResources(this.thôngTinCôngCộngToolStripMenuItem, "thôngTinCôngCộngToolStripMenuItem");
            this.thôngTinCôngCộngToolStripMenuItem.Click += new System.EventHandler(this.thôngTinCôngCộngToolStripMenuItem_Click);
            // 
            // trailerToolStripMenuItem
            // 
            this.trailerToolStripMenuItem.Name = "trailerToolStripMenuItem";
            resources.ApplyResources(this.trailerToolStripMenuItem, "trailerToolStripMenuItem");
            this.trailerToolStripMenuItem.Click += new System.EventHandler(this.trailerToolStripMenuItem_Click);
            // 
            // thôngTinHợpĐồngĐàiToolStripMenuItem
            // 
            this.thôngTinHợpĐồngĐàiToolStripMenuItem.Name = "thôngTinHợpĐồngĐàiToolStripMenuItem";
            resources.ApplyResources(this.thôngTinHợpĐồngĐàiToolStripMenuItem, "thôngTinHợpĐồngĐàiToolStripMenuItem");
            this.thôngTinHợpĐồngĐàiToolStripMenuItem.Click += new System.EventHandler(this.thôngTinHợpĐồngĐàiToolStripMenuItem_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // báoBiểuLướiToolStripMenuItem
            // 
            this.báoBiểuLướiToolStripMenuItem.Name = "báoBiểuLướiToolStripMenuItem";
            resources.ApplyResources(this.báoBiểuLướiToolStripMenuItem, "báoBiểuLướiToolStripMenuItem");
            this.báoBiểuLướiToolStripMenuItem.Tag = "Quảng cáo";
            this.báoBiểuLướiToolStripMenuItem.Click += new System.EventHandler(this.báoBiểuLướiToolStripMenuItem_Click);
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.AllowDragDrop = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabbedMdiManager1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.xtraTabbedMdiManager1.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.xtraTabbedMdiManager1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.xtraTabbedMdiManager1.FloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabbedMdiManager1.FloatOnDrag = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabbedMdiManager1.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((DevExpress.XtraTab.TabButtons.Prev | DevExpress.XtraTab.TabButtons.Next)));
            this.xtraTabbedMdiManager1.MdiParent = this;
            this.xtraTabbedMdiManager1.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Far;
            this.xtraTabbedMdiManager1.SetNextMdiChildMode = DevExpress.XtraTabbedMdi.SetNextMdiChildMode.TabControl;
            this.xtraTabbedMdiManager1.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.True;
            // 
            // mruEdit1
            // 
            resources.ApplyResources(this.mruEdit1, "mruEdit1");
            this.mruEdit1.Name = "mruEdit1";
            this.mruEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit1.Properties.Buttons"))), resources.GetString("mruEdit1.Properties.Buttons1"), ((int)(resources.GetObject("mruEdit1.Properties.Buttons2"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons3"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons4"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mruEdit1.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("mruEdit1.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("mruEdit1.Properties.Buttons8"), resources.GetObject("mruEdit1.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mruEdit1.Properties.Buttons10"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit1.Properties.Buttons12"))), resources.GetString("mruEdit1.Properties.Buttons13"), ((int)(resources.GetObject("mruEdit1.Properties.Buttons14"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons15"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons16"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mruEdit1.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("mruEdit1.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("mruEdit1.Properties.Buttons20"), resources.GetObject("mruEdit1.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mruEdit1.Properties.Buttons22"))), ((bool)(resources.GetObject("mruEdit1.Properties.Buttons23"))))});
            this.mruEdit1.Properties.Click += new System.EventHandler(this.mruEdit1_Properties_Click);
            this.mruEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.mruEdit1_ButtonClick);
            this.mruEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mruEdit1_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Lilian";
            // 
            // MainFrm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mruEdit1);
            this.Controls.Add(this.toolStrip_Functions);
            this.Controls.Add(this.toolStrip_EditTools);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainFrm";
            this.TransparencyKey = System.Drawing.Color.LightSkyBlue;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainFrm_Load);
            this.MdiChildActivate += new System.EventHandler(this.MainFrm_MdiChildActivate);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainFrm_KeyDown);
            this.Move += new System.EventHandler(this.MainFrm_Move);
            this.Resize += new System.EventHandler(this.MainFrm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip_EditTools.ResumeLayout(false);
            this.toolStrip_EditTools.PerformLayout();
            this.toolStrip_Functions.ResumeLayout(false);
            this.toolStrip_Functions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem hệThốngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quảnTrijToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip_EditTools;
        private System.Windows.Forms.ToolStripButton toolStripButton_Login;
        private System.Windows.Forms.ToolStripMenuItem hướngDẫnToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton_Logout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Print;
        private System.Windows.Forms.ToolStripButton toolStripButton_Edit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_Add;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStrip toolStrip_Functions;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton4;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem quảnLýThôngTinKháchHàngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quảnLýToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem đổiMậtKhẩuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nhậtKýSửDụngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem đăngNhậpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem đăngXuấtToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem thoátToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hướngDẫnSửDụngChươngTrìnhToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem giớiThiệuTVAMSVersion202010ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem nhómBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem blockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem lịchBookToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem băngHìnhToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hợpĐồngToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ngônNgữToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiếngAnhToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tiếngViệtToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem bảngGiáToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bảngGiáƯuTiênToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem kháchHàngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nhómSảnPhẩmToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sảnPhẩmToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem băngHìnhToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem loạiQuảngCáoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem chứngNhậnPhátSóngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem báoCáoThốngKêToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton_Delete;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private System.Windows.Forms.ToolStripMenuItem cấuHìnhToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chứngNhậnPhátSóngToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem qC01TổngKếtQuảngCáoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem qC02TìnhHìnhTrảQuyềnLợiQuảngCáoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem kT01TổngKếtQuảngCáoCóHóaĐơnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT02NợPhảiThuHợpĐồngThựcHiệnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT03BảngKêCôngNợToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT04DanhSáchHợpĐồngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT05BảngKêTheoDõiVịTríƯuTiênToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT06BảngKêTheoDõiTrảQuyềnLợiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT07BảngKêTheoDõiThựcBookQuaThờiKỳToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT08DanhSáchHóaĐơnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kT09DanhSáchHóaĐơnChiTiếtTheoLầnThanhToánToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem danhSáchBáoBiểuLướiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem phiếuBổSungLịchPhátSóngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem phiếuHủyLịchPhátSóngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bảngThốngKêLịchXóaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem phiếuĐiềuChỉnhToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lịchPhátSóngThángToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem quảnLýNhómNgườiDùngToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem quảnLýNgườiDùngToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem auditToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem hiểnThịToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuCôngCụToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuChứcNăngToolStripMenuItem1;
        private DevExpress.XtraEditors.MRUEdit mruEdit1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem themesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lịchBookQuảngBáToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportExcelERPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chươngTrìnhToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chọnCộtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem phânQuyềnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem quảngCáoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thôngTinHợpĐồngĐàiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bảngKêChiTiếtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bảngThốngKêLịchXóaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem lịchPhátSóngThángToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bảngTổngKếtQuảngCáoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chứngNhậnPhátSóngToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem kếToánToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportExcelERPToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem jobCodeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem jobCodeToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem bảoMậtToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem đổiMậtKhẩuToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem chuyểnĐổiHợpĐồngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quiĐịnhBookToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem mappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton_Barcode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Version;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem báoBiểuLướiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gRPToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem tVCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keyLogoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bảngChữToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem popupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gạtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tựGiớiThiệuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thôngTinCôngCộngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem trailerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cơSởDữLiệuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cấuHìnhCủaỨngDụngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem phiếuBổSungLịchPhátToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem phiếuHủyLịchPhátToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem bảngChữToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem popupToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem trailerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem keyLogoToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem khuyếnMãiToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripMenuItem tínhLạiGiáSpotsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem phiếuĐăngKýQuảngCáoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bảngTổngHợpĐốiChiếuThờiLượngToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripMenuItem nhânViênToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        private System.Windows.Forms.ToolStripMenuItem đốiChiếuEventlogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem planQuảngCáoToolStripMenuItem;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
    }
}
