/*
 * Edits a channel's code and name. The constructor builds the two text editors, then sets _uICtrl
 * to a UIChanelCtrl, and GetControlFields pairs each editor with its caption and the "Code" or
 * "Name" field.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết kênh.
    /// </summary>
    public class ChanelFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.Text = "Chi tiết kênh";
        }

        public ChanelFrm()
        {
            InitializeComponent();
            _uICtrl = new UIChanelCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name") };
        }
        #endregion
    }
}
