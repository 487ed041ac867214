/*
 * Edits one booking quota rule that ties a customer to a block between a start and an end date.
 * The rule also holds golden-hour and priority figures, a discount and an active flag. There is no
 * DataToForm or FormToData override, so loading and saving rest on the DetailFrm base and the
 * field list from GetControlFields.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết qui định book (hạn ngạch) của một khách hàng trên một block.
    /// </summary>
    public class QuotaFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private ButtonEditUserCtrl buttonEditUserCtrl_Customer;
        private ButtonEditUserCtrl buttonEditUserCtrl_Block;
        private DateEdit dateEdit_StartTime;
        private DateEdit dateEdit_EndTime;
        /// <summary>
        /// The golden-hour share is given both as a percentage and as a spot count; the priority
        /// pair below follows the same pattern.
        /// </summary>
        private SpinEdit spinEdit_GoldenPercent;
        private SpinEdit spinEdit_GoldenSpot;
        private SpinEdit spinEdit_PriorityPercent;
        private SpinEdit spinEdit_PrioritySpot;
        /// <summary>
        /// These two hold the percentages captioned with CUT.
        /// </summary>
        private SpinEdit spinEdit_GoldenPercentBL;
        private SpinEdit spinEdit_PriorityPercentBL;
        private SpinEdit spinEdit_Discount;
        private CheckEdit checkEdit_Status;
        private MemoEdit memoEdit_Description;

        /// <summary>
        /// Only creates and formats the editors: the discount shows two decimals and the
        /// description box is 40 pixels high. No size or layout is set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.buttonEditUserCtrl_Customer = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Block = new ButtonEditUserCtrl();
            this.dateEdit_StartTime = new DateEdit();
            this.dateEdit_EndTime = new DateEdit();
            this.spinEdit_GoldenPercent = new SpinEdit();
            this.spinEdit_GoldenSpot = new SpinEdit();
            this.spinEdit_PriorityPercent = new SpinEdit();
            this.spinEdit_PrioritySpot = new SpinEdit();
            this.spinEdit_GoldenPercentBL = new SpinEdit();
            this.spinEdit_PriorityPercentBL = new SpinEdit();
            this.spinEdit_Discount = new SpinEdit();
            this.checkEdit_Status = new CheckEdit();
            this.memoEdit_Description = new MemoEdit();
            this.spinEdit_Discount.Properties.DisplayFormat.FormatString = "n2";
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết qui định book";
        }

        public QuotaFrm()
        {
            // The controls exist only after InitializeComponent, so the pickers' ListFrm is set
            // afterwards. Customer codes are browsed in CustomerListFrm and blocks in
            // BlockListFrm.
            InitializeComponent();
            _uICtrl = new UIQuotaCtrl();
            buttonEditUserCtrl_Customer.ListFrm = new CustomerListFrm();
            buttonEditUserCtrl_Block.ListFrm = new BlockListFrm();
        }

        #region IEntryForm Members
        /// <summary>
        /// Each entry pairs an editor with its caption and a field name, for example the customer
        /// picker with CustomerCode.
        /// </summary>
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl>
            {
                new MyControl(textEdit_Code, "Mã", "Code"),
                new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(buttonEditUserCtrl_Customer, "Khách hàng", "CustomerCode"),
                new MyControl(buttonEditUserCtrl_Block, "Block", "BlockCode"),
                new MyControl(dateEdit_StartTime, "Ngày bắt đầu", "StartTime"),
                new MyControl(dateEdit_EndTime, "Ngày kết thúc", "EndTime"),
                new MyControl(spinEdit_GoldenPercent, "% giờ vàng", "GoldenPercent"),
                new MyControl(spinEdit_GoldenSpot, "Số spot giờ vàng", "GoldenSpot"),
                new MyControl(spinEdit_PriorityPercent, "% ưu tiên", "PriorityPercent"),
                new MyControl(spinEdit_PrioritySpot, "Số spot ưu tiên", "PrioritySpot"),
                new MyControl(spinEdit_GoldenPercentBL, "% thời lượng CUT", "GoldenPercentBL"),
                new MyControl(spinEdit_PriorityPercentBL, "% ưu tiên CUT", "PriorityPercentBL"),
                new MyControl(spinEdit_Discount, "Chiết khấu (%)", "Discount"),
                new MyControl(checkEdit_Status, "Đang áp dụng", "Status"),
                new MyControl(memoEdit_Description, "Mô tả", "Description")
            };
        }
        #endregion
    }
}
