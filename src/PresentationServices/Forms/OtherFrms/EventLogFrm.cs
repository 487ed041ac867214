using System;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Đối chiếu thực phát: chọn kênh và ngày, rồi lịch phát sóng ngày đó được so với báo cáo giám sát TNS
    /// (DailySchedulerOrderFrm mode 1).
    /// </summary>
    public class EventLogFrm : ToolFrm
    {
        protected int _mode = 1;
        private ButtonEditUserCtrl buttonEditUserCtrl_Chanel;
        private DateEdit dateEdit_Date;

        public EventLogFrm()
        {
            buttonEditUserCtrl_Chanel = Field("Kênh", new ButtonEditUserCtrl { ListFrm = new ChanelListFrm2() });
            dateEdit_Date = Field("Ngày", new DateEdit { DateTime = DateTime.Today });
            Command("Đối chiếu", delegate { Compare(); });
            gridControl1.Visible = false;
            Text = "Đối chiếu thực phát";
        }

        /// <summary>
        /// Opens the day's schedule of the channel in the comparison mode.
        /// </summary>
        private void Compare()
        {
            if (buttonEditUserCtrl_Chanel.Code.Length == 0)
            {
                XtraMessageBox.Show("Chọn kênh");
                return;
            }
            new DailySchedulerOrderFrm().Display(dateEdit_Date.DateTime, buttonEditUserCtrl_Chanel.Code, _mode);
        }
    }
}
