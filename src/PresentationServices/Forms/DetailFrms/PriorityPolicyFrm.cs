/*
 * Edits a priority price list and its detail rows. The header fields use the base form's copying.
 * The rows sit in a grid docked above the button panel and bound to the controller's Details list,
 * and the two row buttons add a new detail to that list or remove the focused row from it.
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
    /// Chi tiết bảng giá ưu tiên, với các mức giá theo vị trí, sửa trên lưới và lưu cùng bảng giá ưu tiên.
    /// </summary>
    public class PriorityPolicyFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private SpinEdit spinEdit_Status;
        private MemoEdit memoEdit_Description;
        private GridControl gridControl_Details;
        private GridView gridView_Details;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.spinEdit_Status = new SpinEdit();
            this.memoEdit_Description = new MemoEdit();
            this.gridControl_Details = new GridControl();
            this.gridView_Details = new GridView();
            this.gridControl_Details.MainView = this.gridView_Details;
            this.gridControl_Details.Dock = DockStyle.Bottom;
            this.gridControl_Details.Height = 200;
            ListObjectsFrm.AddColumns(this.gridView_Details, typeof(PriorityPolicyDetailModel));
            AddRowButtons(delegate { UICtrl.Details.Add(new PriorityPolicyDetailModel()); }, delegate { DeleteFocusedRow(gridView_Details); });
            this.Controls.Add(this.gridControl_Details);
            this.gridControl_Details.BringToFront();
            this.ClientSize = new Size(640, 420);
            this.Text = "Chi tiết bảng giá ưu tiên";
            this.Info = "bảng giá ưu tiên";
        }

        public PriorityPolicyFrm()
        {
            InitializeComponent();
            _uICtrl = new UIPriorityPolicyCtrl();
        }

        private UIPriorityPolicyCtrl UICtrl
        {
            get { return (UIPriorityPolicyCtrl)_uICtrl; }
        }

        protected override void DataToForm()
        {
            base.DataToForm();
            // Details are loaded before the grid is bound, so the grid shows the rows of the model
            // that was just loaded or just created by Add.
            UICtrl.LoadDetails();
            gridControl_Details.DataSource = UICtrl.Details;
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
