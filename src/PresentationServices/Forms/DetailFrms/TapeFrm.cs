/*
 * Edits a tape and shows, read-only, the customers that use it. The plain fields load and save
 * through the base DetailFrm. DataToForm then binds the customer grid to the loaded TapeModel, and
 * FormToData replaces an empty end date with DateTimeUtil.MaxDate.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết băng hình, với các khách hàng dùng băng (chỉ xem); ngày hết hiệu lực để trống là không hạn.
    /// </summary>
    public class TapeFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private SpinEdit spinEdit_Duration;
        private ComboBoxEdit comboBoxEdit_Status;
        private DateEdit dateEdit_ValidFrom;
        private DateEdit dateEdit_ValidTo;
        private ButtonEditUserCtrl buttonEditUserCtrl_Product;
        private ButtonEditUserCtrl buttonEditUserCtrl_AdType;
        private ButtonEditUserCtrl buttonEditUserCtrl_Customer;
        private TextEdit textEdit_Campaign;
        private MemoEdit memoEdit_Description;
        private GridControl gridControl_Customers;
        private GridView gridView_Customers;

        /// <summary>
        /// Unlike the other detail forms here, this form gives its pickers their ListFrm inside
        /// this method. The grid is non-editable, docked at the bottom and brought to the front,
        /// with columns built from Tape_CustomerModel. The status combo is filled from
        /// TapeModel.GetStatusDictionary().
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.spinEdit_Duration = new SpinEdit();
            this.comboBoxEdit_Status = new ComboBoxEdit();
            this.dateEdit_ValidFrom = new DateEdit();
            this.dateEdit_ValidTo = new DateEdit();
            this.buttonEditUserCtrl_Product = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_AdType = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Customer = new ButtonEditUserCtrl();
            this.textEdit_Campaign = new TextEdit();
            this.memoEdit_Description = new MemoEdit();
            this.gridControl_Customers = new GridControl();
            this.gridView_Customers = new GridView();
            this.comboBoxEdit_Status.Properties.Items.AddRange(TapeModel.GetStatusDictionary());
            this.buttonEditUserCtrl_Product.ListFrm = new ProductListFrm();
            this.buttonEditUserCtrl_AdType.ListFrm = new AdTypeListFrm();
            this.buttonEditUserCtrl_Customer.ListFrm = new CustomerListFrm();
            this.gridControl_Customers.MainView = this.gridView_Customers;
            this.gridControl_Customers.Dock = DockStyle.Bottom;
            this.gridControl_Customers.Height = 160;
            this.gridView_Customers.OptionsBehavior.Editable = false;
            ListObjectsFrm.AddColumns(this.gridView_Customers, typeof(Tape_CustomerModel));
            this.Controls.Add(this.gridControl_Customers);
            this.gridControl_Customers.BringToFront();
            this.ClientSize = new Size(560, 600);
            this.Text = "Chi tiết băng hình";
            this.Info = "băng hình";
        }

        public TapeFrm()
        {
            InitializeComponent();
            _uICtrl = new UITapeCtrl();
        }

        protected override void DataToForm()
        {
            base.DataToForm();
            // The grid is rebound on each load so it follows the tape currently loaded.
            gridControl_Customers.DataSource = ((TapeModel)_uICtrl.ObjModel).GetTapeCustomers();
        }

        protected override void FormToData()
        {
            base.FormToData();
            // This runs after base.FormToData so the base cannot overwrite it: a cleared end date
            // is stored as DateTimeUtil.MaxDate rather than left empty.
            if (dateEdit_ValidTo.EditValue == null)
                ((TapeModel)_uICtrl.ObjModel).ValidTo = DateTimeUtil.MaxDate;
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(spinEdit_Duration, "Thời lượng", "Duration"), new MyControl(comboBoxEdit_Status, "Trạng thái", "Status"),
                new MyControl(dateEdit_ValidFrom, "Hiệu lực từ", "ValidFrom"), new MyControl(dateEdit_ValidTo, "Hiệu lực đến", "ValidTo"),
                new MyControl(buttonEditUserCtrl_Product, "Sản phẩm", "ProductCode"), new MyControl(buttonEditUserCtrl_AdType, "Loại quảng cáo", "AdTypeCode"),
                new MyControl(buttonEditUserCtrl_Customer, "Khách hàng", "CustomerCode"), new MyControl(textEdit_Campaign, "Campaign", "Campaign"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
