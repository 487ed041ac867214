/*
 * Edits a program: code, name, start and end time, block, the days of the week and a description.
 * Each day is a check editor bound to a model property named by a two-letter day key. The block is
 * picked from the block list through a button editor that stores BlockCode.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết chương trình: thời gian, block và các thứ trong tuần.
    /// </summary>
    public class ProgramFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private DateEdit dateEdit_StartTime;
        private DateEdit dateEdit_EndTime;
        private ButtonEditUserCtrl buttonEditUserCtrl_Block;
        private CheckEdit[] checkEdit_Days;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.dateEdit_StartTime = new DateEdit();
            this.dateEdit_StartTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.dateEdit_EndTime = new DateEdit();
            this.dateEdit_EndTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.buttonEditUserCtrl_Block = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Block.ListFrm = new BlockListFrm();
            this.checkEdit_Days = new CheckEdit[] { new CheckEdit(), new CheckEdit(), new CheckEdit(), new CheckEdit(), new CheckEdit(), new CheckEdit(), new CheckEdit() };
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết chương trình";
        }

        public ProgramFrm()
        {
            InitializeComponent();
            _uICtrl = new UIProgramCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            List<MyControl> fields = new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(dateEdit_StartTime, "T/g bắt đầu", "StartTime"), new MyControl(dateEdit_EndTime, "T/g kết thúc", "EndTime"),
                new MyControl(buttonEditUserCtrl_Block, "Block", "BlockCode") };
            // These keys must match model property names, and their order must match
            // checkEdit_Days. Captions follow Vietnamese weekday numbering: i = 0 gives "Thứ 2"
            // for Mo, i = 5 gives "Thứ 7" for Sa, and i = 6 gives "Chủ nhật" for Su.
            string[] days = { "Mo", "Tu", "We", "Th", "Fr", "Sa", "Su" };
            for (int i = 0; i < days.Length; i++)
                fields.Add(new MyControl(checkEdit_Days[i], i < 6 ? "Thứ " + (i + 2) : "Chủ nhật", days[i]));
            fields.Add(new MyControl(memoEdit_Description, "Mô tả", "Description"));
            return fields;
        }
        #endregion
    }
}
