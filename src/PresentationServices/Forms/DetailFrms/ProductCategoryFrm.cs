/*
 * Edits a product category with code, name and description. It relies entirely on the base form to
 * lay out the three controls and to copy them to the model properties of the same names.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết nhóm sản phẩm.
    /// </summary>
    public class ProductCategoryFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.memoEdit_Description = new MemoEdit();
            this.Text = "Chi tiết nhóm sản phẩm";
        }

        public ProductCategoryFrm()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the controller exists before Display or
            // DisplayNew loads a model.
            _uICtrl = new UIProductCategoryCtrl();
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
