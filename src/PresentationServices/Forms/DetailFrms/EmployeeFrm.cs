/*
 * Edits an employee: code, name, address, phone and description, all plain text editors except the
 * description memo. The base form lays them out top to bottom in the order GetControlFields
 * returns them and copies each one to the model property of the same name.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết nhân viên.
    /// </summary>
    public class EmployeeFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private TextEdit textEdit_Address;
        private TextEdit textEdit_Phone;
        /// <summary>
        /// A height of 40 gives the memo a taller row, because the base layout moves down by each
        /// control's height plus 8.
        /// </summary>
        private MemoEdit memoEdit_Description;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.textEdit_Address = new TextEdit();
            this.textEdit_Phone = new TextEdit();
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.Text = "Chi tiết nhân viên";
        }

        public EmployeeFrm()
        {
            InitializeComponent();
            _uICtrl = new UIEmployeeCtrl();
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(textEdit_Address, "Địa chỉ", "Address"), new MyControl(textEdit_Phone, "Điện thoại", "Phone"),
                new MyControl(memoEdit_Description, "Mô tả", "Description") };
        }
        #endregion
    }
}
