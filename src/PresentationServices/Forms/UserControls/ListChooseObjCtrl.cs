/*
 * Lets the user build a list of chosen objects. Text picked in the embedded button editor is split
 * into a code and a name and appended to an in-memory list shown in the grid when the plus button
 * is pressed. Clicking a row's "acion" cell removes that row again. Objs hands callers the same
 * list instance, so they always read the current selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using System.Collections;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.UserControls
{
    public partial class ListChooseObjCtrl : UserControl
    {
        /// <summary>
        /// Backing list for the grid. A plain list raises no change events, so the grid shows
        /// additions and removals only after RefreshData, which both handlers call.
        /// </summary>
        private IList<ChoosenObj> _objs = new List<ChoosenObj>();
        
        public ListChooseObjCtrl()
        {
            InitializeComponent();
            if (this.buttonEditUserCtrl1 != null)
            {
                // Appends the plus button after the editor's existing buttons. The click handler
                // acts only on button index 2, so this button must end up at that position.
                this.buttonEditUserCtrl1.buttonEdit1.Properties.Buttons.Add(new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus));
                this.buttonEditUserCtrl1.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEdit1_ButtonClick);
            }
            // Binds the grid straight to the list, in place of the binding source the designer
            // assigned.
            gridControl1.DataSource = _objs;
        }

        internal IList<ChoosenObj> Objs
        {
            get { return _objs; }
        }

        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Check for the Plus button click.
            if (e.Button.Index == 2)
            {
                string chosenText = buttonEditUserCtrl1.buttonEdit1.Text;
                string code = ObjectModel.GetCodeFrom(chosenText);
                // Duplicate check by code. If the extracted code is already listed, the click is
                // ignored and the text stays in the editor.
                for (int i = 0; i < _objs.Count; i++)
                {
                    if (code == _objs[i].Code)
                    {
                        return;
                    }
                }
                // Empty text adds nothing. A successful add clears the editor so the next object
                // can be picked.
                if (!String.IsNullOrEmpty(chosenText))
                {
                    _objs.Add(new ChoosenObj() { Code = code, Name = ObjectModel.GetNameFrom(chosenText), acion = "Xóa" });
                    buttonEditUserCtrl1.buttonEdit1.Text = "";
                    gridView1.RefreshData();
                }
            }
        }

        /// <summary>
        /// The row handle is mapped to its list index, so a sorted or filtered grid removes the
        /// clicked row.
        /// </summary>
        private void gridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // Only clicks in the "acion" column remove a row; clicks on code or name cells do
            // nothing.
            if (e.Column.FieldName == "acion")
            {
                _objs.RemoveAt(gridView1.GetDataSourceRowIndex(e.RowHandle));
                gridView1.RefreshData();
            }
        }        
    }
}
