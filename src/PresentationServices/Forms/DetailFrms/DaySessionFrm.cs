/*
 * Edits a day session: code, name, start and end time, discount percent and description. The base
 * form places these controls in the order GetControlFields lists them and copies each to and from
 * the model property named beside it.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết buổi.
    /// </summary>
    public class DaySessionFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        /// <summary>
        /// The display format string is hours and minutes; it changes how the time is shown, not
        /// the value that is copied to StartTime.
        /// </summary>
        private DateEdit dateEdit_StartTime;
        private DateEdit dateEdit_EndTime;
        private SpinEdit spinEdit_Discount;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.dateEdit_StartTime = new DateEdit();
            this.dateEdit_StartTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.dateEdit_EndTime = new DateEdit();
            this.dateEdit_EndTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.spinEdit_Discount = new SpinEdit();
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết buổi";
        }

        public DaySessionFrm()
        {
            InitializeComponent();
            _uICtrl = new UIDaySessionCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(dateEdit_StartTime, "T/g bắt đầu", "StartTime"), new MyControl(dateEdit_EndTime, "T/g kết thúc", "EndTime"),
                new MyControl(spinEdit_Discount, "Chiết khấu (%)", "Discount"), new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
