/*
 * Lets the user pick the program-wide skin: the combo starts on the current default skin name, and
 * Chọn writes the choice back to UserLookAndFeel.Default and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace TVAMS.PresentationServices.Forms.NewStyle
{
    /// <summary>
    /// Giao diện: chọn skin của chương trình (UserLookAndFeel.Default).
    /// </summary>
    public class CustomizeDetailFrm : Form
    {
        private ComboBoxEdit comboBoxEdit_Skin;

        public CustomizeDetailFrm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the combo.
            comboBoxEdit_Skin.EditValue = UserLookAndFeel.Default.SkinName;
        }

        private void InitializeComponent()
        {
            this.comboBoxEdit_Skin = new ComboBoxEdit { Location = new Point(60, 15), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            this.comboBoxEdit_Skin.Items.AddRange(new object[] { "Lilian", "Blue", "Black", "Caramel", "Coffee", "Money Twins", "Office 2007 Blue", "iMaginary" });
            SimpleButton ok = new SimpleButton { Text = "Chọn", Location = new Point(104, 50) };
            SimpleButton close = new SimpleButton { Text = "Đóng", Location = new Point(185, 50), DialogResult = DialogResult.Cancel };
            ok.Click += new EventHandler(this.simpleButton_Ok_Click);
            this.Controls.AddRange(new Control[] { new Label { Text = "Skin", Location = new Point(12, 18), AutoSize = true }, this.comboBoxEdit_Skin, ok, close });
            this.AcceptButton = ok;
            this.CancelButton = close;
            this.ClientSize = new Size(272, 85);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Giao diện";
        }

        private void simpleButton_Ok_Click(object sender, EventArgs e)
        {
            // Only this handler sets the skin, so closing with Đóng leaves it unchanged.
            UserLookAndFeel.Default.SkinName = Convert.ToString(comboBoxEdit_Skin.EditValue);
            DialogResult = DialogResult.OK;
        }
    }
}
