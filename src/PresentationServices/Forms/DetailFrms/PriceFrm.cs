/*
 * Edits a price list and its price rows. Code, name, status and description use the base form's
 * field copying. The rows are a grid bound to the controller's Details list, which DataToForm
 * reloads each time a price list is shown or added, and two panel buttons add rows to that list or
 * delete them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết bảng giá, với các mức giá theo hình thức quảng cáo và thời lượng, sửa trên lưới và lưu cùng bảng giá.
    /// </summary>
    public class PriceFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private SpinEdit spinEdit_Status;
        private MemoEdit memoEdit_Description;
        private GridControl gridControl_Prices;
        private GridView gridView_Prices;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.spinEdit_Status = new SpinEdit();
            this.memoEdit_Description = new MemoEdit();
            this.gridControl_Prices = new GridControl();
            this.gridView_Prices = new GridView();
            this.gridControl_Prices.MainView = this.gridView_Prices;
            this.gridControl_Prices.Dock = DockStyle.Bottom;
            this.gridControl_Prices.Height = 220;
            ListObjectsFrm.AddColumns(this.gridView_Prices, typeof(PriceDetailModel));
            AddRowButtons(delegate { UICtrl.Details.Add(new PriceDetailModel()); }, delegate { DeleteFocusedRow(gridView_Prices); });
            this.Controls.Add(this.gridControl_Prices);
            this.gridControl_Prices.BringToFront();
            this.ClientSize = new Size(760, 440);
            this.Text = "Chi tiết bảng giá";
            this.Info = "bảng giá";
        }

        public PriceFrm()
        {
            // InitializeComponent adds the row buttons after the base form's four buttons, so they
            // sit at x 415 and 496 on the 760-wide form. Their handlers use UICtrl only when
            // clicked, which is after _uICtrl is set below.
            InitializeComponent();
            _uICtrl = new UIPriceCtrl();
        }

        private UIPriceCtrl UICtrl
        {
            get { return (UIPriceCtrl)_uICtrl; }
        }

        protected override void DataToForm()
        {
            base.DataToForm();
            UICtrl.LoadDetails();
            gridControl_Prices.DataSource = UICtrl.Details;
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(spinEdit_Status, "Trạng thái", "Status"), new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
