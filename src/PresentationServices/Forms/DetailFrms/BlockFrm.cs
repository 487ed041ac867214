using System;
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
    /// Chi tiết block, với các block con, slot của block con đang chọn và tên block (chỉ xem).
    /// </summary>
    public class BlockFrm : DetailFrm
    {
        private TextEdit textEdit_Code;
        private TextEdit textEdit_Name;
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
        private TabControl tabControl1;
        private GridView gridView_SubBlocks;
        private GridView gridView_Slots;
        private GridView gridView_Names;
        private IList<SubBlockModel> _subBlocks;

        private void InitializeComponent()
        {
            this.textEdit_Code = new TextEdit();
            this.textEdit_Name = new TextEdit();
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
            this.Controls.Add(this.tabControl1);
            this.tabControl1.BringToFront();
            this.ClientSize = new Size(620, 720);
            this.Text = "Chi tiết block";
        }

        /// <summary>
        /// A read-only grid on a new tab, with the columns a list of type shows.
        /// </summary>
        private GridView NewGrid(string caption, Type type)
        {
            GridView view = new GridView();
            view.OptionsBehavior.Editable = false;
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

        /// <summary>
        /// The fields, then the block's sub-blocks and names.
        /// </summary>
        protected override void DataToForm()
        {
            base.DataToForm();
            BlockModel model = (BlockModel)_uICtrl.ObjModel;
            _subBlocks = model.GetSubBlocks();
            gridView_SubBlocks.GridControl.DataSource = _subBlocks;
            gridView_Names.GridControl.DataSource = model.GetBlockNames();
            ShowSlots(null, null);
        }

        private void ShowSlots(object sender, EventArgs e)
        {
            int row = gridView_SubBlocks.FocusedRowHandle;
            gridView_Slots.GridControl.DataSource = row >= 0 && row < _subBlocks.Count ? _subBlocks[row].GetAllSlots() : null;
        }

        #region IEntryForm Members
        public override IList<MyControl> GetControlFields()
        {
            return new List<MyControl> { new MyControl(textEdit_Code, "Mã", "Code"), new MyControl(textEdit_Name, "Tên", "Name"),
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
