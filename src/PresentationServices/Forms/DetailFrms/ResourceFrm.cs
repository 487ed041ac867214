/*
 * Shows one resource for editing: a code, a name, a description, five permission check boxes and a
 * grid of group permissions. DataToForm copies the controller's ResourceModel into the controls,
 * and FormToData builds a fresh model from them, packing the checked boxes into the Type bit
 * flags. The grid is created in code after the designer layout, and the form is enlarged to make
 * room for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.PresentationServices.UIController;
using DevExpress.XtraEditors;
using TVAMS.Launcher;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
  public class ResourceFrm : DetailFrm
  {
    private IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
        components.Dispose();
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    private LabelControl labelControl1;
    private LabelControl labelControl2;
    private LabelControl labelControl3;
    private TextEdit textEdit_Code;
    private TextEdit textEdit_Name;
    private MemoEdit memoEdit_Description;
    private LabelControl labelControl4;
    private CheckBox checkBox_Read;
    private CheckBox checkBox_Update;
    private CheckBox checkBox_Delete;
    private CheckBox checkBox_Print;
    private CheckBox checkBox_Create;
    private DataGridView dataGridView_Groups;

    public ResourceFrm()
    {
      InitializeComponent();

      _uICtrl = new UIResourceCtrl();
      // The permissions of each group on the resource, in a grid above the buttons.
      this.memoEdit_Description.Anchor &= ~AnchorStyles.Bottom;
      // The designer height of 318 plus the grid's 150 gives 468.
      this.ClientSize = new System.Drawing.Size( 422, 468 );
      this.dataGridView_Groups = new DataGridView { Dock = DockStyle.Bottom, Height = 150, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
        AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
      this.Controls.Add( this.dataGridView_Groups );
      // Docking lays out from the back of the z-order forward, so bringing the grid to the front
      // places it inside any control already docked to the bottom.
      this.dataGridView_Groups.BringToFront();
      // This loop runs after the grid is added, so the grid also gets the change, enter and leave
      // handlers.
      foreach( Control c in this.Controls )
      {
        c.TextChanged += new EventHandler( ChildControlsChanged );
        c.Enter += new EventHandler( ctrl_Enter );
        c.Leave += new EventHandler( ctrl_Leave );
      }
    }

    protected override void DataToForm()
    {
      ResourceModel res = (ResourceModel)_uICtrl.ObjModel;
      this.textEdit_Code.Text = res.Code;
      this.textEdit_Name.Text = res.Name;
      this.memoEdit_Description.Text = res.Description;
      // The grid shows rows loaded by the controller; nothing in FormToData reads them back.
      this.dataGridView_Groups.DataSource = ( (UIResourceCtrl)_uICtrl ).LoadGroupPermissions();

      // Each box is checked only when every bit of its flag is set in Type, so a Type holding just
      // the Read flag checks Read alone.
      this.checkBox_Create.Checked = ( (int)PermissionTypeEnum.Create & res.Type ) == (int)PermissionTypeEnum.Create;  
      this.checkBox_Read.Checked = ( (int)PermissionTypeEnum.Read & res.Type ) == (int)PermissionTypeEnum.Read;
      this.checkBox_Update.Checked = ( (int)PermissionTypeEnum.Update & res.Type ) == (int)PermissionTypeEnum.Update;
      this.checkBox_Delete.Checked = ( (int)PermissionTypeEnum.Delete & res.Type ) == (int)PermissionTypeEnum.Delete;
      this.checkBox_Print.Checked = ( (int)PermissionTypeEnum.Print & res.Type ) == (int)PermissionTypeEnum.Print;
    }

    protected override void FormToData()
    {
      // A new model is built, so only the fields set below reach the controller.
      ResourceModel res = new ResourceModel();
      res.Code = this.textEdit_Code.Text;
      res.Name = this.textEdit_Name.Text;
      res.Description = this.memoEdit_Description.Text;

      // Type is summed onto a new model's default value; the sum equals a bitwise OR only while
      // the flag values share no bits, which the masks in DataToForm depend on.
      if( this.checkBox_Create.Checked )
      {
        res.Type += (int)PermissionTypeEnum.Create;
      }
      if( this.checkBox_Read.Checked )
      {
        res.Type += (int)PermissionTypeEnum.Read;
      }
      if( this.checkBox_Update.Checked )
      {
        res.Type += (int)PermissionTypeEnum.Update;
      }
      if( this.checkBox_Delete.Checked )
      {
        res.Type += (int)PermissionTypeEnum.Delete;
      }
      if( this.checkBox_Print.Checked )
      {
        res.Type += (int)PermissionTypeEnum.Print;
      }
      _uICtrl.ObjModel = res;
    }

    /// <summary>
    /// Lists only the three text editors, each with the caption its label shows and the model
    /// property it maps to; the check boxes and the grid are left out.
    /// </summary>
    public override IList<MyControl> GetControlFields()
    {
      IList<MyControl> vMyCtrl = new List<MyControl>();
      vMyCtrl.Add( new MyControl( this.textEdit_Code, "Mã", "Code" ) );
      vMyCtrl.Add( new MyControl( this.textEdit_Name, "Tên", "Name" ) );
      vMyCtrl.Add( new MyControl( this.memoEdit_Description, "Mô tả", "Description" ) );
      return vMyCtrl;
    }

    /// <summary>
    /// Designer layout for a 318-pixel-high form; the constructor then enlarges the form for the
    /// grid.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.textEdit_Code = new DevExpress.XtraEditors.TextEdit();
      this.textEdit_Name = new DevExpress.XtraEditors.TextEdit();
      this.memoEdit_Description = new DevExpress.XtraEditors.MemoEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.checkBox_Read = new System.Windows.Forms.CheckBox();
      this.checkBox_Update = new System.Windows.Forms.CheckBox();
      this.checkBox_Delete = new System.Windows.Forms.CheckBox();
      this.checkBox_Print = new System.Windows.Forms.CheckBox();
      this.checkBox_Create = new System.Windows.Forms.CheckBox();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit_Code.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit_Name.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Description.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // detailInfrmUserCtrl2
      // 
      this.detailInfrmUserCtrl2.DetailName = "Business Object";
      this.detailInfrmUserCtrl2.Size = new System.Drawing.Size(424, 50);
      // 
      // button_Add
      // 
      this.button_Add.Location = new System.Drawing.Point( 172, 4 );
      // 
      // button_Save
      // 
      this.button_Save.Location = new System.Drawing.Point( 253, 4 );
      // 
      // button_Close
      // 
      this.button_Close.Location = new System.Drawing.Point( 334, 4 );
      // 
      // panel1
      // 
      this.panel1.Location = new System.Drawing.Point( 0, 268 );
      this.panel1.Size = new System.Drawing.Size( 422, 50 );
      // 
      // button_Search
      // 
      this.button_Search.Location = new System.Drawing.Point( 253, 4 );
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point( 13, 67 );
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(14, 13);
      this.labelControl1.TabIndex = 7;
      this.labelControl1.Text = "Mã";
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point( 13, 98 );
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(18, 13);
      this.labelControl2.TabIndex = 8;
      this.labelControl2.Text = "Tên";
      // 
      // labelControl3
      // 
      this.labelControl3.Location = new System.Drawing.Point( 13, 169 );
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(27, 13);
      this.labelControl3.TabIndex = 9;
      this.labelControl3.Text = "Mô tả";
      // 
      // textEdit_Code
      // 
      this.textEdit_Code.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) ) );
      this.textEdit_Code.Location = new System.Drawing.Point( 72, 64 );
      this.textEdit_Code.Name = "textEdit_Code";
      this.textEdit_Code.Size = new System.Drawing.Size( 332, 20 );
      this.textEdit_Code.TabIndex = 0;
      // 
      // textEdit_Name
      // 
      this.textEdit_Name.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) ) );
      this.textEdit_Name.Location = new System.Drawing.Point( 72, 95 );
      this.textEdit_Name.Name = "textEdit_Name";
      this.textEdit_Name.Size = new System.Drawing.Size( 332, 20 );
      this.textEdit_Name.TabIndex = 1;
      // 
      // memoEdit_Description
      // 
      this.memoEdit_Description.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) ) );
      this.memoEdit_Description.Location = new System.Drawing.Point( 72, 167 );
      this.memoEdit_Description.Name = "memoEdit_Description";
      this.memoEdit_Description.Size = new System.Drawing.Size( 332, 95 );
      this.memoEdit_Description.TabIndex = 2;
      // 
      // labelControl4
      // 
      this.labelControl4.Location = new System.Drawing.Point( 13, 135 );
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(32, 13);
      this.labelControl4.TabIndex = 9;
      this.labelControl4.Text = "Quyền";
      // 
      // checkBox_Read
      // 
      this.checkBox_Read.AutoSize = true;
      this.checkBox_Read.Location = new System.Drawing.Point( 138, 134 );
      this.checkBox_Read.Name = "checkBox_Read";
      this.checkBox_Read.Size = new System.Drawing.Size(47, 17);
      this.checkBox_Read.TabIndex = 10;
      this.checkBox_Read.Text = "Xem";
      this.checkBox_Read.UseVisualStyleBackColor = true;
      // 
      // checkBox_Update
      // 
      this.checkBox_Update.AutoSize = true;
      this.checkBox_Update.Location = new System.Drawing.Point( 191, 134 );
      this.checkBox_Update.Name = "checkBox_Update";
      this.checkBox_Update.Size = new System.Drawing.Size(45, 17);
      this.checkBox_Update.TabIndex = 11;
      this.checkBox_Update.Text = "Sửa";
      this.checkBox_Update.UseVisualStyleBackColor = true;
      // 
      // checkBox_Delete
      // 
      this.checkBox_Delete.AutoSize = true;
      this.checkBox_Delete.Location = new System.Drawing.Point( 242, 134 );
      this.checkBox_Delete.Name = "checkBox_Delete";
      this.checkBox_Delete.Size = new System.Drawing.Size(45, 17);
      this.checkBox_Delete.TabIndex = 12;
      this.checkBox_Delete.Text = "Xóa";
      this.checkBox_Delete.UseVisualStyleBackColor = true;
      // 
      // checkBox_Print
      // 
      this.checkBox_Print.AutoSize = true;
      this.checkBox_Print.Location = new System.Drawing.Point( 293, 134 );
      this.checkBox_Print.Name = "checkBox_Print";
      this.checkBox_Print.Size = new System.Drawing.Size(35, 17);
      this.checkBox_Print.TabIndex = 13;
      this.checkBox_Print.Text = "In";
      this.checkBox_Print.UseVisualStyleBackColor = true;
      // 
      // checkBox_Create
      // 
      this.checkBox_Create.AutoSize = true;
      this.checkBox_Create.Location = new System.Drawing.Point( 72, 134 );
      this.checkBox_Create.Name = "checkBox_Create";
      this.checkBox_Create.Size = new System.Drawing.Size(64, 17);
      this.checkBox_Create.TabIndex = 14;
      this.checkBox_Create.Text = "Tạo mới";
      this.checkBox_Create.UseVisualStyleBackColor = true;
      // 
      // ResourceFrm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.ClientSize = new System.Drawing.Size(422, 318);
      this.Controls.Add( this.labelControl2 );
      this.Controls.Add( this.checkBox_Print );
      this.Controls.Add( this.checkBox_Create );
      this.Controls.Add( this.checkBox_Read );
      this.Controls.Add( this.checkBox_Delete );
      this.Controls.Add( this.memoEdit_Description );
      this.Controls.Add( this.checkBox_Update );
      this.Controls.Add( this.labelControl3 );
      this.Controls.Add( this.textEdit_Name );
      this.Controls.Add( this.labelControl4 );
      this.Controls.Add( this.textEdit_Code );
      this.Controls.Add( this.labelControl1 );
      this.Info = "Business Object";
      this.Name = "ResourceFrm";
      this.Text = "Chi tiết Business Object";
      this.Controls.SetChildIndex( this.labelControl1, 0 );
      this.Controls.SetChildIndex( this.textEdit_Code, 0 );
      this.Controls.SetChildIndex( this.labelControl4, 0 );
      this.Controls.SetChildIndex( this.textEdit_Name, 0 );
      this.Controls.SetChildIndex( this.labelControl3, 0 );
      this.Controls.SetChildIndex( this.checkBox_Update, 0 );
      this.Controls.SetChildIndex( this.memoEdit_Description, 0 );
      this.Controls.SetChildIndex( this.checkBox_Delete, 0 );
      this.Controls.SetChildIndex( this.checkBox_Read, 0 );
      this.Controls.SetChildIndex( this.checkBox_Create, 0 );
      this.Controls.SetChildIndex( this.checkBox_Print, 0 );
      this.Controls.SetChildIndex( this.labelControl2, 0 );
      this.Controls.SetChildIndex( this.detailInfrmUserCtrl2, 0 );
      this.Controls.SetChildIndex( this.panel1, 0 );
      this.panel1.ResumeLayout( false );
      ((System.ComponentModel.ISupportInitialize)(this.textEdit_Code.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEdit_Name.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.memoEdit_Description.Properties)).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();

    }
    #endregion

  }
}
