/*
 * Detail form for a block that also edits three child lists on tabs below the fields: sub-blocks,
 * the slots of the focused sub-block, and the block's names. DataToForm loads the block, asks
 * UIBlockCtrl for its details and binds the lists. Focusing a sub-block re-binds the slot grid.
 * The add and delete buttons act on the grid of the selected tab, and the controller must accept a
 * deletion first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Chi tiết block, với các block con, slot của block con đang chọn và tên block, sửa trên lưới và lưu cùng block.
    /// </summary>
    public class BlockFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
        private TextEdit textEdit_PrintedName;
        private DateEdit dateEdit_StartTime;
        private DateEdit dateEdit_EndTime;
        private ButtonEditUserCtrl buttonEditUserCtrl_DaySession;
        private ButtonEditUserCtrl buttonEditUserCtrl_BlockGroup;
        private ButtonEditUserCtrl buttonEditUserCtrl_PriorityPolicy;
        private ButtonEditUserCtrl buttonEditUserCtrl_Price;
        private SpinEdit spinEdit_MaxBookDuration;
        private DateEdit dateEdit_ValidFrom;
        private DateEdit dateEdit_ValidTo;
        private ComboBoxEdit comboBoxEdit_Status;
        private SpinEdit spinEdit_Discount;
        private MemoEdit memoEdit_Description;
        private CheckEdit checkEdit_IsGolden;
        /// <summary>
        /// Tabs are added in the order NewGrid is called, so index 0 is sub-blocks, 1 is slots and
        /// 2 is names. FocusedGrid and the add button both rely on that order.
        /// </summary>
        private TabControl tabControl1;
        private GridView gridView_SubBlocks;
        private GridView gridView_Slots;
        private GridView gridView_Names;

        /// <summary>
        /// Besides the fields, this wires FocusedRowChanged on the sub-block grid to ShowSlots and
        /// gives the base's row buttons the add and delete handlers. The time editors show only
        /// hours and minutes.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
            this.textEdit_PrintedName = new TextEdit();
            this.dateEdit_StartTime = new DateEdit();
            this.dateEdit_StartTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.dateEdit_EndTime = new DateEdit();
            this.dateEdit_EndTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.buttonEditUserCtrl_DaySession = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_DaySession.ListFrm = new DaySessionListFrm();
            this.buttonEditUserCtrl_BlockGroup = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_BlockGroup.ListFrm = new BlockGroupListFrm();
            this.buttonEditUserCtrl_PriorityPolicy = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_PriorityPolicy.ListFrm = new PriorityPolicyListFrm();
            this.buttonEditUserCtrl_Price = new ButtonEditUserCtrl();
            this.buttonEditUserCtrl_Price.ListFrm = new PriceListFrm();
            this.spinEdit_MaxBookDuration = new SpinEdit();
            this.dateEdit_ValidFrom = new DateEdit();
            this.dateEdit_ValidTo = new DateEdit();
            this.comboBoxEdit_Status = new ComboBoxEdit();
            this.comboBoxEdit_Status.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEdit_Status.Properties.Items.AddRange(BlockModel.GetStatusDictionary());
            this.spinEdit_Discount = new SpinEdit();
            this.memoEdit_Description = new MemoEdit();
            this.memoEdit_Description.Height = 40;
            this.checkEdit_IsGolden = new CheckEdit();
            this.tabControl1 = new TabControl();
            this.tabControl1.Dock = DockStyle.Bottom;
            this.tabControl1.Height = 200;
            this.gridView_SubBlocks = NewGrid("Block con", typeof(SubBlockModel));
            this.gridView_SubBlocks.FocusedRowChanged += ShowSlots;
            this.gridView_Slots = NewGrid("Slot", typeof(SlotModel));
            this.gridView_Names = NewGrid("Tên block", typeof(BlockNamesModel));
            AddRowButtons(new EventHandler(this.button_AddRow_Click), new EventHandler(this.button_DeleteRow_Click));
            this.Controls.Add(this.tabControl1);
            this.tabControl1.BringToFront();
            this.ClientSize = new Size(620, 800);
            this.Text = "Chi tiết block";
        }

        /// <summary>
        /// A grid on a new tab, with the columns a list of type shows.
        /// </summary>
        private GridView NewGrid(string caption, Type type)
        {
            // The GridControl created here is reached later through view.GridControl, which is
            // where each list is bound as its DataSource.
            GridView view = new GridView();
            ListObjectsFrm.AddColumns(view, type);
            TabPage page = new TabPage(caption);
            page.Controls.Add(new GridControl { Dock = DockStyle.Fill, MainView = view });
            this.tabControl1.TabPages.Add(page);
            return view;
        }

        public BlockFrm()
        {
            InitializeComponent();
            _uICtrl = new UIBlockCtrl();
        }

        private UIBlockCtrl UICtrl
        {
            get { return (UIBlockCtrl)_uICtrl; }
        }

        private SubBlockModel FocusedSubBlock
        {
            // The row handle is used directly as an index into UICtrl.SubBlocks, so grid rows are
            // expected in list order. A negative handle means no row is focused, which yields
            // null.
            get { return gridView_SubBlocks.FocusedRowHandle >= 0 ? UICtrl.SubBlocks[gridView_SubBlocks.FocusedRowHandle] : null; }
        }

        /// <summary>
        /// The grid of the selected tab.
        /// </summary>
        private GridView FocusedGrid
        {
            get { return new GridView[] { gridView_SubBlocks, gridView_Slots, gridView_Names }[tabControl1.SelectedIndex]; }
        }

        /// <summary>
        /// The fields, then the block's sub-blocks and names.
        /// </summary>
        protected override void DataToForm()
        {
            base.DataToForm();
            // Details are loaded before binding, so the grids show the sub-blocks and names of
            // this block.
            UICtrl.LoadDetails();
            gridView_SubBlocks.GridControl.DataSource = UICtrl.SubBlocks;
            gridView_Names.GridControl.DataSource = UICtrl.Names;
            // ShowSlots is called directly so the slot grid shows the slots of whichever sub-block
            // is focused after binding, or nothing when there is none.
            ShowSlots(null, null);
        }

        private void ShowSlots(object sender, EventArgs e)
        {
            // With no sub-block focused, for example when the list is empty, the slot grid is left
            // unbound. The delete handler then finds no rows and does nothing.
            gridView_Slots.GridControl.DataSource = FocusedSubBlock == null ? null : FocusedSubBlock.GetAllSlots();
        }

        /// <summary>
        /// A row on the selected tab, with the dates, times and prices of the block (or of the focused sub-block for a slot).
        /// </summary>
        private void button_AddRow_Click(object sender, EventArgs e)
        {
            // New sub-blocks and names take their defaults from the editors rather than the model,
            // so values typed but not yet saved are used. A slot instead copies the focused
            // sub-block's dates and price codes, with IssueDate set to its start date.
            Guid blockID = _uICtrl.ObjModel.GetID();
            SubBlockModel subBlock = FocusedSubBlock;
            // A sub-block's BroadcastTime is text: a block from 18:30 to 19:00 gives "18:30 -
            // 19:00". On the slot tab with no sub-block focused, nothing is added.
            if (tabControl1.SelectedIndex == 0)
                UICtrl.SubBlocks.Add(new SubBlockModel { BlockID = blockID, StartDate = dateEdit_ValidFrom.DateTime, EndDate = dateEdit_ValidTo.DateTime,
                    BroadcastTime = string.Format("{0:HH:mm} - {1:HH:mm}", dateEdit_StartTime.DateTime, dateEdit_EndTime.DateTime),
                    PriceCode = buttonEditUserCtrl_Price.EditButtonText, PriorityPolicyCode = buttonEditUserCtrl_PriorityPolicy.EditButtonText });
            else if (tabControl1.SelectedIndex == 1 && subBlock != null)
                subBlock.GetAllSlots().Add(new SlotModel { SubBlockID = subBlock.ID, StartDate = subBlock.StartDate, EndDate = subBlock.EndDate,
                    IssueDate = subBlock.StartDate, PriceCode = subBlock.PriceCode, PriorityPolicyCode = subBlock.PriorityPolicyCode });
            else if (tabControl1.SelectedIndex == 2)
                UICtrl.Names.Add(new BlockNamesModel { BlockID = blockID, Name = textEdit_Name.Text, StartDate = dateEdit_ValidFrom.DateTime,
                    EndDate = dateEdit_ValidTo.DateTime, StartTime = dateEdit_StartTime.DateTime, EndTime = dateEdit_EndTime.DateTime });
            FocusedGrid.RefreshData();
            // The new row is the last one, so focusing it selects it. On the sub-block tab this
            // also raises FocusedRowChanged and shows the slots of the new sub-block.
            FocusedGrid.FocusedRowHandle = FocusedGrid.RowCount - 1;
        }

        /// <summary>
        /// Deletes the focused row of the selected tab; one that other data uses is refused with the reason.
        /// </summary>
        private void button_DeleteRow_Click(object sender, EventArgs e)
        {
            GridView view = FocusedGrid;
            IList rows = (IList)view.GridControl.DataSource;
            int row = view.FocusedRowHandle;
            if (rows == null || row < 0)
                return;
            // The controller decides whether the row may go. On refusal its ValidationErrors are
            // shown one per line and the grid is left unchanged.
            if (!UICtrl.DeleteRow((ObjectModel)rows[row]))
            {
                XtraMessageBox.Show(String.Join(Environment.NewLine, UICtrl.ValidationErrors), Info, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The row is removed from the bound list only after the controller agrees. Slots are
            // re-bound because removing a sub-block moves the focus to another row.
            rows.RemoveAt(row);
            view.RefreshData();
            ShowSlots(null, null);
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
                new MyControl(textEdit_PrintedName, "Tên khi in", "PrintedName"), new MyControl(dateEdit_StartTime, "T/g bắt đầu", "StartTime"),
                new MyControl(dateEdit_EndTime, "T/g kết thúc", "EndTime"),
                new MyControl(buttonEditUserCtrl_DaySession, "Buổi", "DaySessionCode"), new MyControl(buttonEditUserCtrl_BlockGroup, "Nhóm block", "BlockGroupCode"),
                new MyControl(buttonEditUserCtrl_PriorityPolicy, "Giá ưu tiên", "PriorityPolicyCode"), new MyControl(buttonEditUserCtrl_Price, "Giá mặc định", "PriceCode"),
                new MyControl(spinEdit_MaxBookDuration, "T/L tối đa", "MaxBookDuration"), new MyControl(dateEdit_ValidFrom, "Hiệu lực từ", "ValidFrom"),
                new MyControl(dateEdit_ValidTo, "Hiệu lực đến", "ValidTo"), new MyControl(comboBoxEdit_Status, "Trạng thái", "Status"),
                new MyControl(spinEdit_Discount, "Chiết khấu", "Discount"), new MyControl(memoEdit_Description, "Mô tả", "Description"),
                new MyControl(checkEdit_IsGolden, "Block vàng", "IsGolden") };
        }
        #endregion
    }
}
