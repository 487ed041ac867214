using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.UserControls
{
    /// <summary>
    /// A reference field: shows "code - name" of an object; its first button opens ListFrm as a
    /// modal picker (filtered by ParentID), its second clears it; a typed code is completed to
    /// "code - name" when the field is left.
    /// </summary>
    public class ButtonEditUserCtrl : UserControl
    {
        #region Fields
        public ButtonEdit buttonEdit1;
        #endregion

        #region Constructors
        public ButtonEditUserCtrl()
        {
            this.buttonEdit1 = new ButtonEdit();
            this.buttonEdit1.Dock = DockStyle.Fill;
            this.buttonEdit1.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            this.buttonEdit1.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Caption = "x" });
            this.buttonEdit1.ButtonClick += new ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            this.buttonEdit1.TextChanged += delegate(object s, EventArgs e) { OnTextChanged(e); };
            this.buttonEdit1.Leave += new EventHandler(this.buttonEdit1_Leave);
            this.Controls.Add(this.buttonEdit1);
            this.Size = new System.Drawing.Size(200, 20);
            this.SelectedID = "";
        }
        #endregion

        #region Properties
        public ListObjectsFrm ListFrm { get; set; }

        public Guid ParentID { get; set; }

        /// <summary>
        /// ID of the object last chosen in the picker.
        /// </summary>
        public string SelectedID { get; set; }

        public string EditButtonText
        {
            get { return buttonEdit1.Text; }
            set { buttonEdit1.Text = value; }
        }

        public string Code
        {
            get { return ObjectModel.GetCodeFrom(EditButtonText); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Opens the picker; the chosen row fills the field.
        /// </summary>
        public void Browse()
        {
            if (ListFrm == null)
                return;
            ListFrm.Mode = ListFrmMode.SingleBrowse;
            ListFrm.ParentID = ParentID;
            if (ListFrm.ShowDialog(this) == DialogResult.OK && ListFrm.SelectedObjects.Count > 0)
            {
                EditButtonText = ListObjectsFrm.GetDisplayText(ListFrm.SelectedObjects[0]);
                SelectedID = ListFrm.SelectedObjects[0].GetID().ToString();
            }
        }

        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 0)
                Browse();
            else if (e.Button.Index == 1)
            {
                EditButtonText = "";
                SelectedID = "";
            }
        }

        private void buttonEdit1_Leave(object sender, EventArgs e)
        {
            if (ListFrm != null && EditButtonText.Trim().Length > 0 && ObjectModel.GetNameFrom(EditButtonText).Length == 0)
                EditButtonText = ListFrm.GetFullCode(EditButtonText.Trim());
        }
        #endregion
    }
}
