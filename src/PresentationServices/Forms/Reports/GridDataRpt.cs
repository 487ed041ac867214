using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using TVAMS.PresentationServices.Forms.OtherFrms;

namespace TVAMS.PresentationServices.Forms.Reports
{
    /// <summary>
    /// The report of a filter form's grid reports: every column of the rows, titled by the form's current report.
    /// </summary>
    public class GridDataRpt : XtraReport
    {
        /// <summary>
        /// Previews the first table of data under owner.CurrentReport's name, or says there is no data.
        /// </summary>
        public void Execute(ReportFilterFrm owner, DataSet data)
        {
            if (data.Tables.Count == 0 || data.Tables[0].Rows.Count == 0)
            {
                XtraMessageBox.Show("Không có dữ liệu");
                return;
            }
            DisplayName = owner.CurrentReport.Name;
            DataSource = data.Tables[0];
            ShowPreview();
        }
    }
}
