namespace TVAMS.PresentationServices.Forms.UserControls
{
    partial class DetailInfrmUserCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailInfrmUserCtrl));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl_Info = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(16, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(61, 19);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Chi tiết: ";
            // 
            // labelControl_Info
            // 
            this.labelControl_Info.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.labelControl_Info.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControl_Info.Appearance.Options.UseFont = true;
            this.labelControl_Info.Appearance.Options.UseForeColor = true;
            this.labelControl_Info.Location = new System.Drawing.Point(83, 27);
            this.labelControl_Info.Name = "labelControl_Info";
            this.labelControl_Info.Size = new System.Drawing.Size(94, 19);
            this.labelControl_Info.TabIndex = 1;
            this.labelControl_Info.Text = "labelControl2";
            // 
            // DetailInfrmUserCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.labelControl_Info);
            this.Controls.Add(this.labelControl1);
            this.Name = "DetailInfrmUserCtrl";
            this.Size = new System.Drawing.Size(368, 50);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl_Info;

        private string _code = "";
        private string _Name = "";

        public string DetailName
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.labelControl1.Text = this._Name;
            }
        }

        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
                this.labelControl_Info.Text = this._code;
            }
        }

    }
}
