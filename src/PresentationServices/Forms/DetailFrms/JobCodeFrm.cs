/*
 * Edits a job code with code, name and a description memo 40 pixels high. It relies only on the
 * base form's layout and on its copying of each control to the model property of the same name.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết mã công việc.
    /// </summary>
    public class JobCodeFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết mã công việc";
        }

        public JobCodeFrm()
        {
            InitializeComponent();
            // Set after InitializeComponent and before any Display call, because Display loads the
            // model through this controller.
            _uICtrl = new UIJobCodeCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
