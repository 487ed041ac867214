using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.Reports;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Xuất Excel cho ERP: giá trị đã book trong kỳ của mỗi khách hàng (với mã ERP), theo hợp đồng và điều
    /// khoản; xem trên lưới rồi ghi ra tệp .xlsx.
    /// </summary>
    public class ExportToERPFrm : ToolFrm
    {
        private DateEdit dateEdit_From;
        private DateEdit dateEdit_To;

        public ExportToERPFrm()
        {
            dateEdit_From = Field("Từ ngày", new DateEdit { DateTime = DateTime.Today.AddDays(1 - DateTime.Today.Day) });
            dateEdit_To = Field("Đến ngày", new DateEdit { DateTime = DateTime.Today });
            Command("Xem", delegate { Query(); });
            Command("Xuất Excel", delegate
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = "ERP.xlsx" })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        Export(dialog.FileName);
            });
            Text = "Xuất Excel cho ERP";
        }

        private void Query()
        {
            gridControl1.DataSource = PrintReports.GetDoanhThuERP(dateEdit_From.DateTime, dateEdit_To.DateTime).Tables[0];
        }

        /// <summary>
        /// Writes the grid's rows to the workbook.
        /// </summary>
        private void Export(string file)
        {
            gridControl1.ExportToXlsx(file);
            XtraMessageBox.Show("Đã xuất " + file);
        }
    }
}
