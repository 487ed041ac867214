/*
 * Detail form for the header of a book schedule, with pickers for tape, channel, contract, section
 * and job code plus dates, status and a note. Each picker gets its list form at construction. The
 * section picker's ParentID is recomputed from the contract picker each time it gains focus, so
 * its choices follow the contract entered at that moment.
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
    /// Chi tiết lịch book (phần đầu: băng, kênh, hợp đồng, điều khoản, JobCode, hiệu lực, trạng thái); các
    /// spot của lịch nằm ở DetailBookingFrm.
    /// </summary>
    public class BookSchedulerFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private ButtonEditUserCtrl buttonEditUserCtrl_Tape;
        private ButtonEditUserCtrl buttonEditUserCtrl_Chanel;
        private ButtonEditUserCtrl buttonEditUserCtrl_Contract;
        private ButtonEditUserCtrl buttonEditUserCtrl_Section;
        private ButtonEditUserCtrl buttonEditUserCtrl_JobCode;
        private DateEdit dateEdit_RegisterDate;
        private DateEdit dateEdit_ValidFrom;
        private DateEdit dateEdit_ValidToDate;
        /// <summary>
        /// Items come from BookSchedulerModel.GetStatusDictionary, whose positions match
        /// TVAMSConstant.BookSchedulerStatus, from Waitting at 0 to Changed at 4.
        /// </summary>
        private ComboBoxEdit comboBoxEdit_Status;
        private MemoEdit memoEdit_Note;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.buttonEditUserCtrl_Tape = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Chanel = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Contract = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Section = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_JobCode = new ButtonEditUserCtrl();
            this.dateEdit_RegisterDate = new DateEdit();
            this.dateEdit_ValidFrom = new DateEdit();
            this.dateEdit_ValidToDate = new DateEdit();
            this.comboBoxEdit_Status = new ComboBoxEdit();
            this.memoEdit_Note = new MemoEdit();
            this.buttonEditUserCtrl_Tape.ListFrm = new TapeListFrm2();
            this.buttonEditUserCtrl_Chanel.ListFrm = new ChanelListFrm2();
            this.buttonEditUserCtrl_Contract.ListFrm = new ContractListFrm();
            this.buttonEditUserCtrl_Section.ListFrm = new ContractSectionListFrm();
            this.buttonEditUserCtrl_Section.Enter += new System.EventHandler(this.buttonEditUserCtrl_Section_Enter);
            this.buttonEditUserCtrl_JobCode.ListFrm = new JobCodeListFrm();
            this.comboBoxEdit_Status.Properties.Items.AddRange(BookSchedulerModel.GetStatusDictionary());
            this.memoEdit_Note.Height = 40;
            this.Text = "Chi tiết lịch book";
        }

        public BookSchedulerFrm()
        {
            InitializeComponent();
            _uICtrl = new UIBookSchedulerCtrl();
        }

        /// <summary>
        /// The section picker lists the sections of the chosen contract.
        /// </summary>
        private void buttonEditUserCtrl_Section_Enter(object sender, System.EventArgs e)
        {
            // This runs on every Enter, so changing the contract code and then moving to the
            // section picker updates ParentID. The controller turns the contract's code into its
            // ID.
            buttonEditUserCtrl_Section.ParentID = ((UIBookSchedulerCtrl)_uICtrl).GetContractID(buttonEditUserCtrl_Contract.Code);
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(buttonEditUserCtrl_Tape, "Băng hình", "TapeCode"),
                new MyControl(buttonEditUserCtrl_Chanel, "Kênh", "ChanelCode"), new MyControl(buttonEditUserCtrl_Contract, "Hợp đồng", "ContractCode"),
                new MyControl(buttonEditUserCtrl_Section, "Điều khoản", "ContractSectionCode"), new MyControl(buttonEditUserCtrl_JobCode, "JobCode", "JobCodeCode"),
                new MyControl(dateEdit_RegisterDate, "Ngày đăng ký", "RegisterDate"), new MyControl(dateEdit_ValidFrom, "Hiệu lực từ", "ValidFrom"),
                new MyControl(dateEdit_ValidToDate, "Hiệu lực đến", "ValidToDate"), new MyControl(comboBoxEdit_Status, "Trạng thái", "Status"),
                new MyControl(memoEdit_Note, "Ghi chú", "Note") };
        }
        #endregion
    }
}
