/*
 * Shows daily schedules in a grid and, from a context menu on the focused row, opens the shared
 * order form in one of its modes or previews a report for that row's date. BindData and
 * ReloadItems both run the controller's search and cast its models into DailySchedules; BindData
 * binds the grid, while ReloadItems only refreshes it after a scheduling dialog. SelectedDate and
 * SelectedChanelCode read the focused row, and the menu refuses to open without one. Most handlers
 * check a Permission flag first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.DataMapper;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.Forms.Reports;
using System.Collections;
using TVAMS.BusinessObject;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    public partial class DailyScheduleListFrm : ListObjectsFrm
    {
        /// <summary>
        /// One order form lives as long as this list and is reused by every scheduling and
        /// comparison item. AdType set by one item stays until the next sets it, so the comparison
        /// items, which never set it, get whatever was left.
        /// </summary>
        DailySchedulerOrderFrm _dailySchFrm = new DailySchedulerOrderFrm();
        /// <summary>
        /// Starts empty and is filled by Mapper.DailyScheduleModelListCast from the controller's
        /// models; it is passed by ref, so the mapper may fill it or assign another list.
        /// </summary>
        IList<DailyScheduleModel> DailySchedules = new List<DailyScheduleModel>();
        /// <summary>
        /// Type filters handed to PrintReports: 0 and 1 pick one kind each, and -1 is passed by the
        /// "Tất cả" items.
        /// </summary>
        private const int QUANG_CAO = 0;
        private const int QUANG_BA = 1;
        private const int TAT_CA = -1;
      
       
        public DailyScheduleListFrm()
        {
            InitializeComponent();
            // The base class's controller is set to the daily-schedule type here, which the UCCtrl
            // cast relies on; Info is later copied to the detail form.
            _uICtrl = new UIDailyScheduleListCtrl();
            Info = "lịch phát hằng ngày";
        }
        
        #region override#
        protected override void  BindData()
        {
            // Search leaves its results in ObjModels, which the next line converts into the list
            // the grid shows.
            _uICtrl.Search(GetSearchString());
            Mapper.DailyScheduleModelListCast(_uICtrl.ObjModels, ref DailySchedules);
            gridControl1.DataSource = DailySchedules;
        }
     
        protected override void RefreshDataSource()
        {
            // Re-casts the controller's current models without a new search and without rebinding
            // the grid.
            Mapper.DailyScheduleModelListCast(_uICtrl.ObjModels, ref DailySchedules);
        }
        #endregion
       
        public DateTime SelectedDate
        {
            get
            {
                // Unboxes the focused row's Date cell; with no data row focused this cast fails,
                // which is why contextMenuStrip1_Opening cancels the menu in that case.
                return (DateTime)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, "Date");
            }
        }

        public string SelectedChanelCode
        {
            get
            {
                return (string)this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, "ChanelCode");

            }
        }
       
        private void sắpLịchPhátSóngToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every scheduling item follows this guard: without update permission it shows a
            // message and stops before touching the order form.
            if (!this.Permission.CanUpdate)
            {
                XtraMessageBox.Show("Bạn không có quyền sắp lịch phát sóng");
                return;
            }
            // The third argument to Display picks a mode: scheduling items pass 0, and the two
            // comparison items pass 1 and 2.
            this._dailySchFrm.AdType = 0;
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 0);
            // Runs as soon as Display returns, re-querying so the grid reflects what the order
            // form changed.
            this.ReloadItems();       
        }
        private void ReloadItems()
        {            
            // Same search and cast as BindData, but RefreshData redraws the already-bound grid
            // instead of resetting DataSource.
            this._uICtrl.Search(this.GetSearchString());
            Mapper.DailyScheduleModelListCast(this._uICtrl.ObjModels, ref  this.DailySchedules);            
            this.gridView1.RefreshData();
        }

        private UIDailyScheduleListCtrl UCCtrl
        {
            get
            {
                // Throws InvalidCastException if _uICtrl is ever set to a different controller
                // type.
                return (UIDailyScheduleListCtrl)this._uICtrl;
            }
        }

        private void đốiChiếuVớiThựcPhátToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanUpdate)
            {
                XtraMessageBox.Show("Bạn không có quyền đối chiếu Event log");
                return;
            }
            // Mode 1 of the order form; AdType is left as the last scheduling action set it.
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 1);
            
        }

        private void đốiChiếuVớiEventlogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanUpdate)
            {
                XtraMessageBox.Show("Bạn không có quyền đối chiếu Event log");
                return;
            }
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 2);
        }

        private void inLịchPhátNgàyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void quảngCáoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            LichPhatNgay2 rpt = new LichPhatNgay2();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            // The third argument to GetLichphatngay2 is always an empty string in these three
            // handlers, which differ only in the type filter.
            rpt.DataSource = PrintReports.GetLichphatngay2(datetime, QUANG_CAO, "");

            rpt.ShowPreview();
        }

        private void quảngBáToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            LichPhatNgay2 rpt = new LichPhatNgay2();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            rpt.DataSource = PrintReports.GetLichphatngay2(datetime, QUANG_BA, "");
            rpt.ShowPreview();
        }

        private void tấtCảToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            LichPhatNgay2 rpt = new LichPhatNgay2();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            // in hết => type = -1
            rpt.DataSource = PrintReports.GetLichphatngay2(datetime, TAT_CA, "");
            rpt.ShowPreview();
        }

        private void inLịchPhátNgàyĐàiToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void quảngCáoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            rptLichphatngay rpt = new rptLichphatngay();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            // This group uses rptLichphatngay and GetLichphatngay, which take only the date and
            // type filter.
            rpt.DataSource = PrintReports.GetLichphatngay(datetime, QUANG_CAO);
            rpt.ShowPreview();
        }

        private void quảngBáToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            rptLichphatngay rpt = new rptLichphatngay();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            rpt.DataSource = PrintReports.GetLichphatngay(datetime, QUANG_BA);
            rpt.ShowPreview();
        }

        private void tấtCảToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            rptLichphatngay rpt = new rptLichphatngay();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            rpt.DataSource = PrintReports.GetLichphatngay(datetime, TAT_CA);
            rpt.ShowPreview();
        }      

         
        public override void LoadDetailFrm()
        {
            // Built once on first call; later calls keep the existing DetailFrm with the
            // BusinessObject it was given then.
            if (this.DetailFrm == null)
            {
                this.DetailFrm = new DailyScheduleFrm();
                this.DetailFrm.BusinessObject = this.BusinessObject;
                this.DetailFrm.Info = this.Info;
            }
        }

        private void DailyScheduleListFrm_Load(object sender, EventArgs e)
        {
            // Creates the detail form as soon as the list loads.
            LoadDetailFrm(); 
        }

        #region IUIListCommon Members

        public override object GetDictionary(string name)
        {
            // The name argument is ignored, so every lookup gets the status dictionary.
            return DailyScheduleModel.GetStatusDictionary();
        }

        #endregion

        
     
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // A negative handle means no data row is focused; cancelling keeps every item from
            // reading SelectedDate or SelectedChanelCode with nothing to read.
            e.Cancel = this.gridView1.FocusedRowHandle < 0;
        }

        private void keyLogoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanUpdate)
            {
                XtraMessageBox.Show("Bạn không có quyền sắp lịch phát sóng");
                return;
            }
            // The enum value is cast to int because AdType on the order form is an int; it is set
            // before Display so the form opens for that kind.
            this._dailySchFrm.AdType = (int)TVAMS.BusinessObject.AdType.KeyLogo;
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 0);
            this.ReloadItems();

        }

        private void bảngChữToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanUpdate)
            {
                XtraMessageBox.Show("Bạn không có quyền sắp lịch phát sóng");
                return;
            }
            this._dailySchFrm.AdType = (int)TVAMS.BusinessObject.AdType.BangChu;
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 0);
            this.ReloadItems();
        }

        private void popupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanUpdate)
            {
                XtraMessageBox.Show("Bạn không có quyền sắp lịch phát sóng");
                return;
            }
            this._dailySchFrm.AdType = (int)TVAMS.BusinessObject.AdType.Poppup;
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 0);
            this.ReloadItems();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DateTime datetime = this.SelectedDate;
            // The report data depends only on the date; the channel of the focused row is not
            // used.
            DataSet ds = PrintReports.GetPhieuHuyLichPhatSong_CYRAVIK(datetime);
            PhieuHuyLichPhatSong_CYRAVIK rpt = new PhieuHuyLichPhatSong_CYRAVIK();
            rpt.DataSource = ds;
            // ShowPreviewDialog opens the preview modally, unlike the other reports here, which
            // use ShowPreview.
            rpt.ShowPreviewDialog();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Each "In lịch" item except the first goes through PrintLichQuangBa, differing only
            // in the ad type code.
            PrintLichQuangBa((int)TVAMS.BusinessObject.AdType.Poppup);
        }


        private void PrintLichQuangBa(int adType)
        {
            // A filters form is created only to fetch data through it; it is never shown and is
            // disposed once the data is read.
            CNPSFiltersFrm _cnpsFrm = new CNPSFiltersFrm();
            // The data comes from GetLichQuangBa on a filters form created just for this call.
            DataSet ds = _cnpsFrm.GetLichQuangBa(adType, this.SelectedDate);
            _cnpsFrm.Dispose();
            rptPopup rpt = new rptPopup();
           
            // Style is "popup" for every ad type passed in, including key logo and trailer.
            rpt.Style = "popup";
            rpt.Date = this.SelectedDate;
            rpt.DataSource = ds;

            rpt.ShowPreview();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // A literal code is passed here rather than an AdType member.
            PrintLichQuangBa(7);//Trailer QC
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            PrintLichQuangBa((int)TVAMS.BusinessObject.AdType.KeyLogo);
        }

        private void inLịchChươngTrìnhToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.Permission.CanPrintReport)
            {
                XtraMessageBox.Show("Bạn không có quyền in lịch ngày");
                return;
            }
            // The menu item for this handler is hidden in the designer, so it only runs if made
            // visible.
            LichChuongTrinh rpt = new LichChuongTrinh();
            DateTime datetime = this.SelectedDate;
            rpt.Date = datetime;
            rpt.DataSource = PrintReports.GetLichChuongTrinh(datetime);
            rpt.ShowPreview();
        }

        private void sắpLịchChươngTrìnhToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the ChuongTrinh type without a permission check, then opens mode 0 and reloads
            // like the other scheduling items; its menu item is hidden in the designer.
            this._dailySchFrm.AdType = (int)TVAMS.BusinessObject.AdType.ChuongTrinh;
            this._dailySchFrm.Display(this.SelectedDate, this.SelectedChanelCode, 0);
            this.ReloadItems();
        }
    }
}
