/*
 * Assigns a campaign name typed by the user to the tape chosen in the picker, using
 * UCManageDailyScheduleCtrl.MapCampaignToTape. After a successful assignment, it fills the grid
 * with the result of UCManageTapeCtrl.Search, filtered on [Campaign] = that name.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Gán chiến dịch của báo cáo giám sát TNS cho một băng hình; lưới hiện các băng của chiến dịch.
    /// </summary>
    public class MappingFrm : ToolFrm
    {
        private TextEdit textEdit_Campaign;
        private ButtonEditUserCtrl buttonEditUserCtrl_Tape;

        public MappingFrm()
        {
            textEdit_Campaign = Field("Chiến dịch", new TextEdit { Width = 160 });
            // The picker's Code is the tape code handed to MapCampaignToTape.
            buttonEditUserCtrl_Tape = Field("Băng hình", new ButtonEditUserCtrl { ListFrm = new TapeListFrm2() });
            Command("Gán", delegate { Map(); });
            Columns(gridView1, "Code", "Mã băng", "Name", "Tên băng", "Duration", "Thời lượng", "Campaign", "Chiến dịch");
            Text = "Gán chiến dịch cho băng hình";
        }

        private void Map()
        {
            string campaign = textEdit_Campaign.Text.Trim();
            // An empty campaign short-circuits, so no mapping call is made. Both an empty campaign
            // and a false return show the same message and leave the grid as it was.
            if (campaign.Length == 0 || !new UCManageDailyScheduleCtrl().MapCampaignToTape(campaign, buttonEditUserCtrl_Tape.Code))
            {
                XtraMessageBox.Show("Không gán được chiến dịch: nhập chiến dịch và chọn băng hình");
                return;
            }
            // The grid is refilled only after a successful mapping, by an exact match on the
            // trimmed campaign text.
            gridControl1.DataSource = new UCManageTapeCtrl().Search(new List<SearchFilter> { new SearchFilter { FieldName = "[Campaign]", Operator = "=", Value = campaign } });
        }
    }
}
