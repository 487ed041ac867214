/*
 * Edits a product. Its category is picked through a button editor that opens the product category
 * list. The category field maps to ProductCategoryCode, so the base form moves it as text:
 * EditButtonText goes in and comes out, and is then converted to the property's type.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết sản phẩm; ngành hàng chọn từ danh sách nhóm sản phẩm.
    /// </summary>
    public class ProductFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private TextEdit textEdit_BrandName;
        /// <summary>
        /// Its ListFrm is the product category list form, set in InitializeComponent; the text
        /// shown in this editor is what gets saved as the category code.
        /// </summary>
        private ButtonEditUserCtrl buttonEditUserCtrl_ProductCategory;
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.textEdit_BrandName = new TextEdit();
            this.buttonEditUserCtrl_ProductCategory = new ButtonEditUserCtrl();
            this.memoEdit_Description = new MemoEdit();
            this.buttonEditUserCtrl_ProductCategory.ListFrm = new ProductCategoryListFrm();
            this.Text = "Chi tiết sản phẩm";
        }

        public ProductFrm()
        {
            InitializeComponent();
            _uICtrl = new UIProductCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(textEdit_BrandName, "Nhãn hiệu", "BrandName"), new MyControl(buttonEditUserCtrl_ProductCategory, "Ngành hàng", "ProductCategoryCode"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
