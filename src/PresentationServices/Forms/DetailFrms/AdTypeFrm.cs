/*
 * Detail form for an ad type. The constructor builds four editors (code, name, a numeric style and
 * a short description box) and then attaches a UIAdTypeCtrl. GetControlFields pairs each editor
 * with its caption and the name of the field it edits, and the base DetailFrm works from that
 * list.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết loại quảng cáo.
    /// </summary>
    public class AdTypeFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private SpinEdit spinEdit_Style;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.spinEdit_Style = new SpinEdit();
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết loại quảng cáo";
        }

        public AdTypeFrm()
        {
            InitializeComponent();
            _uICtrl = new UIAdTypeCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(spinEdit_Style, "Kiểu", "Style"), new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
