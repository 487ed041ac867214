using System;
using DevExpress.XtraEditors;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// Nhập GRP của một tháng từ tệp Excel (GRP.ImportFromExcel).
    /// </summary>
    public class ImportGRPFromExcelFrm : ImportFrm
    {
        private DateEdit dateEdit_Month;

        public ImportGRPFromExcelFrm()
        {
            dateEdit_Month = Field("Tháng", new DateEdit { DateTime = DateTime.Today });
            dateEdit_Month.Properties.DisplayFormat.FormatString = "MM/yyyy";
            Text = "Nhập GRP từ Excel";
        }

        /// <summary>
        /// Asks for the workbook and the month and imports them.
        /// </summary>
        public void ImportGRP()
        {
            ShowDialog();
        }

        protected override string Import(string file)
        {
            GRP grp = new GRP();
            string msg = "";
            DateTime month = dateEdit_Month.DateTime;
            bool ok = grp.ImportFromExcel(file, new DateTime(month.Year, month.Month, 1), ref msg);
            return (ok ? "" : "Nhập GRP không thành công. ") + string.Format("Cập nhật {0} GRP, thêm {1} GRP", grp.UpdatedGRP, grp.NewGRP) + msg;
        }
    }
}
