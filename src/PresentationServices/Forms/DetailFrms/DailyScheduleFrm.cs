/*
 * Edits one channel's daily schedule: channel, date, status and description, with _uICtrl set to a
 * UIDailyScheduleCtrl.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết lịch phát sóng ngày của một kênh.
    /// </summary>
    public class DailyScheduleFrm : DetailFrm
    {
        private ButtonEditUserCtrl buttonEditUserCtrl_Chanel;
        private DateEdit dateEdit_Date;
        private ComboBoxEdit comboBoxEdit_Status;
        private MemoEdit memoEdit_Description;

        /// <summary>
        /// The channel picker opens ChanelListFrm2, and the status combo box takes its items from
        /// DailyScheduleModel's status dictionary.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonEditUserCtrl_Chanel = new ButtonEditUserCtrl();
            this.dateEdit_Date = new DateEdit();
            this.comboBoxEdit_Status = new ComboBoxEdit();
            this.memoEdit_Description = new MemoEdit();
            this.buttonEditUserCtrl_Chanel.ListFrm = new ChanelListFrm2();
            this.comboBoxEdit_Status.Properties.Items.AddRange(DailyScheduleModel.GetStatusDictionary());
            this.Text = "Chi tiết lịch phát sóng ngày";
        }

        public DailyScheduleFrm()
        {
            InitializeComponent();
            _uICtrl = new UIDailyScheduleCtrl();
            // Assigned after the controller, _objIdentify names "Date", the same field that
            // GetControlFields binds the date editor to.
            _objIdentify = "Date";
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl>
            {
                new MyControl(buttonEditUserCtrl_Chanel, "Kênh", "ChanelCode"),
                new MyControl(dateEdit_Date, "Ngày", "Date"),
                new MyControl(comboBoxEdit_Status, "Trạng thái", "Status"),
                new MyControl(memoEdit_Description, "Mô tả", "Description")
            };
        }
        #endregion
    }
}
