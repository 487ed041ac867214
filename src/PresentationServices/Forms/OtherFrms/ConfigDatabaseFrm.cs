/*
 * Lets the user keep a set of SQL Server connection settings, one per XML file matching
 * config*.xml in the application startup folder. Each file holds a connection string passed
 * through Crypto, a channel alias, a default flag and a configuration ID. On load, LoadMultiConfig
 * fills the list view, whose items carry the plain connection string as Name, the alias as Text
 * and the file path as ImageKey, and keeps the static lists listDatabase and ListConfigurationID
 * in step with those items by index. Add and edit unlock the fields, Test checks the connection,
 * and Save writes or rewrites the file and inserts or updates a row in the main database's
 * Configuration table. _defaultIndex and _mainConnectionString track the main database, and Ok and
 * Cancel close the form only once one is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using Encryption;
using DataAccessServices;
using TVAMS.Global;
using TVAMS.Properties;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    /// <summary>
    /// All state is held in instance fields except listDatabase and ListConfigurationID, which are
    /// static, so they outlive the form and are shared by every instance.
    /// </summary>
    public class ConfigDatabaseFrm : Form
    {
        private IContainer components;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private TextEdit textEdit_Server;
        private TextEdit textEdit_DatabaseName;
        private TextEdit textEdit_UserID;
        private TextEdit textEdit_Password;
        private SimpleButton simpleButton_Test;
        private SimpleButton simpleButton_Ok;
        private SimpleButton simpleButton_Cancel;
        private GroupBox groupBox1;
        private TextEdit textEdit_MirrorServer;
        private LabelControl labelControl5;
        private ListView list_config;
        private GroupBox groupBox2;
        private CheckBox checkBox_primarykey;
        private TextEdit textEdit_chanel;
        private LabelControl labelControl6;
        private SplitContainer splitContainer1;
        private SimpleButton simpleButton_remove;
        private SimpleButton simpleButton_Add;
        private Button button_save;
        private SimpleButton simpleButton_Update;

        /// <summary>
        /// Shared scratch value written by loading, selection, Test and Save; what it holds depends
        /// on which of these ran last.
        /// </summary>
        private string _connectionString;
        private string _server;
        private string _database;
        private string _userID;
        private string _password;
        private bool _isdefault;
        private string _aliasChanel;
        /// <summary>
        /// Starting at -1 keeps Ok and Cancel from closing the form until a main entry is loaded or
        /// saved.
        /// </summary>
        private int _defaultIndex = -1;
        private string _configuration = string.Empty;
        /// <summary>
        /// Every insert, update and delete on the Configuration table uses this connection; it
        /// stays empty until a default entry is loaded or a connection is built with the main box
        /// checked.
        /// </summary>
        private string _mainConnectionString = string.Empty;
        /// <summary>
        /// Cleared and refilled by LoadMultiConfig; index i holds the database name of list item i,
        /// which the duplicate check in Save relies on.
        /// </summary>
        public static IList<string> listDatabase;
        /// <summary>
        /// Index i holds the Configuration row ID of list item i; Remove and the edit branch of
        /// Save look it up by the focused item's index.
        /// </summary>
        public static IList<string> ListConfigurationID;
        /// <summary>
        /// Set by the edit button and cleared by any selection change; Save uses it to choose
        /// between adding a new entry and rewriting the focused one.
        /// </summary>
        private bool isDatabaseChanged;

        /// <summary>
        /// Gets each loaded entry's default flag, in list order.
        /// </summary>
        private IList<bool> lstdef = new List<bool>();
        /// <summary>
        /// Starts from Global.Global.Config, is read by LoadConfig, and is reset to the selected
        /// item's file path on each selection.
        /// </summary>
        private string _dbConfigFile = Global.Global.Config;

        /// <summary>
        /// Key/value pairs of the last parsed connection string, keyed by the text before the first
        /// '='.
        /// </summary>
        private Dictionary<String, String> cnStringInfo = new Dictionary<string, string>();
        public ConfigDatabaseFrm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the list and its add, remove and edit buttons on the left of a split container and
        /// the connection fields on the right. It also wires every Click handler, list selection
        /// and form Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.textEdit_Server = new TextEdit();
            this.textEdit_DatabaseName = new TextEdit();
            this.textEdit_UserID = new TextEdit();
            this.textEdit_Password = new TextEdit();
            this.simpleButton_Test = new SimpleButton();
            this.simpleButton_Ok = new SimpleButton();
            this.simpleButton_Cancel = new SimpleButton();
            this.groupBox1 = new GroupBox();
            this.button_save = new Button();
            this.checkBox_primarykey = new CheckBox();
            this.textEdit_chanel = new TextEdit();
            this.labelControl6 = new LabelControl();
            this.textEdit_MirrorServer = new TextEdit();
            this.labelControl5 = new LabelControl();
            this.list_config = new ListView();
            this.groupBox2 = new GroupBox();
            this.simpleButton_remove = new SimpleButton();
            this.simpleButton_Add = new SimpleButton();
            this.splitContainer1 = new SplitContainer();
            this.simpleButton_Update = new SimpleButton();
            ((ISupportInitialize)(this.textEdit_Server.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_DatabaseName.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_UserID.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_Password.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.textEdit_chanel.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit_MirrorServer.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(22, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(73, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Principal server";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(22, 169);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(75, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Database name";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new Point(22, 201);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(36, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "User ID";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new Point(22, 233);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(46, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "Password";
            // 
            // textEdit_Server
            // 
            this.textEdit_Server.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textEdit_Server.Location = new Point(134, 28);
            this.textEdit_Server.Name = "textEdit_Server";
            this.textEdit_Server.Size = new Size(209, 20);
            this.textEdit_Server.TabIndex = 1;
            // 
            // textEdit_DatabaseName
            // 
            this.textEdit_DatabaseName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textEdit_DatabaseName.Location = new Point(134, 166);
            this.textEdit_DatabaseName.Name = "textEdit_DatabaseName";
            this.textEdit_DatabaseName.Size = new Size(209, 20);
            this.textEdit_DatabaseName.TabIndex = 4;
            // 
            // textEdit_UserID
            // 
            this.textEdit_UserID.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textEdit_UserID.Location = new Point(134, 198);
            this.textEdit_UserID.Name = "textEdit_UserID";
            this.textEdit_UserID.Size = new Size(209, 20);
            this.textEdit_UserID.TabIndex = 5;
            // 
            // textEdit_Password
            // 
            this.textEdit_Password.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textEdit_Password.Location = new Point(134, 230);
            this.textEdit_Password.Name = "textEdit_Password";
            this.textEdit_Password.Properties.PasswordChar = '*';
            this.textEdit_Password.Size = new Size(209, 20);
            this.textEdit_Password.TabIndex = 6;
            // 
            // simpleButton_Test
            // 
            this.simpleButton_Test.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Test.Location = new Point(299, 311);
            this.simpleButton_Test.Name = "simpleButton_Test";
            this.simpleButton_Test.Size = new Size(75, 23);
            this.simpleButton_Test.TabIndex = 9;
            this.simpleButton_Test.Text = "Test";
            this.simpleButton_Test.Click += new EventHandler(this.simpleButton_Test_Click);
            // 
            // simpleButton_Ok
            // 
            this.simpleButton_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Ok.Location = new Point(380, 311);
            this.simpleButton_Ok.Name = "simpleButton_Ok";
            this.simpleButton_Ok.Size = new Size(75, 23);
            this.simpleButton_Ok.TabIndex = 10;
            this.simpleButton_Ok.Text = "Ok";
            this.simpleButton_Ok.Click += new EventHandler(this.simpleButton_Ok_Click);
            // 
            // simpleButton_Cancel
            // 
            this.simpleButton_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Cancel.DialogResult = DialogResult.Cancel;
            this.simpleButton_Cancel.Location = new Point(461, 311);
            this.simpleButton_Cancel.Name = "simpleButton_Cancel";
            this.simpleButton_Cancel.Size = new Size(75, 23);
            this.simpleButton_Cancel.TabIndex = 11;
            this.simpleButton_Cancel.Text = "Cancel";
            this.simpleButton_Cancel.Click += new EventHandler(this.simpleButton_Cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button_save);
            this.groupBox1.Controls.Add(this.checkBox_primarykey);
            this.groupBox1.Controls.Add(this.textEdit_chanel);
            this.groupBox1.Controls.Add(this.labelControl6);
            this.groupBox1.Controls.Add(this.textEdit_MirrorServer);
            this.groupBox1.Controls.Add(this.labelControl5);
            this.groupBox1.Controls.Add(this.textEdit_Server);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.labelControl3);
            this.groupBox1.Controls.Add(this.textEdit_Password);
            this.groupBox1.Controls.Add(this.labelControl4);
            this.groupBox1.Controls.Add(this.textEdit_UserID);
            this.groupBox1.Controls.Add(this.textEdit_DatabaseName);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(364, 293);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Database information";
            // 
            // button_save
            // 
            this.button_save.Image = Resources.floppy_16x16;
            this.button_save.ImageAlign = ContentAlignment.MiddleLeft;
            this.button_save.Location = new Point(239, 260);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(62, 23);
            this.button_save.TabIndex = 9;
            this.button_save.Text = "Save";
            this.button_save.TextAlign = ContentAlignment.MiddleRight;
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new EventHandler(this.button_save_Click);
            // 
            // checkBox_primarykey
            // 
            this.checkBox_primarykey.AutoSize = true;
            this.checkBox_primarykey.Location = new Point(135, 264);
            this.checkBox_primarykey.Name = "checkBox_primarykey";
            this.checkBox_primarykey.Size = new Size(98, 17);
            this.checkBox_primarykey.TabIndex = 7;
            this.checkBox_primarykey.Text = "Main Database";
            this.checkBox_primarykey.UseVisualStyleBackColor = true;
            // 
            // textEdit_chanel
            // 
            this.textEdit_chanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textEdit_chanel.Location = new Point(134, 135);
            this.textEdit_chanel.Name = "textEdit_chanel";
            this.textEdit_chanel.Size = new Size(209, 20);
            this.textEdit_chanel.TabIndex = 3;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new Point(20, 138);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(39, 13);
            this.labelControl6.TabIndex = 8;
            this.labelControl6.Text = "Channel";
            // 
            // textEdit_MirrorServer
            // 
            this.textEdit_MirrorServer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textEdit_MirrorServer.Location = new Point(134, 54);
            this.textEdit_MirrorServer.Name = "textEdit_MirrorServer";
            this.textEdit_MirrorServer.Size = new Size(209, 20);
            this.textEdit_MirrorServer.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new Point(22, 57);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(62, 13);
            this.labelControl5.TabIndex = 0;
            this.labelControl5.Text = "Mirror server";
            // 
            // list_config
            // 
            this.list_config.Location = new Point(6, 19);
            this.list_config.Name = "list_config";
            this.list_config.Size = new Size(172, 223);
            this.list_config.TabIndex = 12;
            this.list_config.UseCompatibleStateImageBehavior = false;
            this.list_config.View = View.List;
            this.list_config.SelectedIndexChanged += new EventHandler(this.list_config_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.simpleButton_Update);
            this.groupBox2.Controls.Add(this.simpleButton_remove);
            this.groupBox2.Controls.Add(this.simpleButton_Add);
            this.groupBox2.Controls.Add(this.list_config);
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(183, 293);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "List Database";
            // 
            // simpleButton_remove
            // 
            this.simpleButton_remove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_remove.Location = new Point(71, 258);
            this.simpleButton_remove.Name = "simpleButton_remove";
            this.simpleButton_remove.Size = new Size(42, 23);
            this.simpleButton_remove.TabIndex = 18;
            this.simpleButton_remove.Text = "Xóa";
            this.simpleButton_remove.Click += new EventHandler(this.simpleButton_remove_Click);
            // 
            // simpleButton_Add
            // 
            this.simpleButton_Add.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Add.Location = new Point(6, 258);
            this.simpleButton_Add.Name = "simpleButton_Add";
            this.simpleButton_Add.Size = new Size(42, 23);
            this.simpleButton_Add.TabIndex = 17;
            this.simpleButton_Add.Text = "Thêm";
            this.simpleButton_Add.Click += new EventHandler(this.simpleButton_Add_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new Point(12, 12);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new Size(551, 293);
            this.splitContainer1.SplitterDistance = 183;
            this.splitContainer1.TabIndex = 16;
            // 
            // simpleButton_Update
            // 
            this.simpleButton_Update.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton_Update.Location = new Point(136, 258);
            this.simpleButton_Update.Name = "simpleButton_Update";
            this.simpleButton_Update.Size = new Size(42, 23);
            this.simpleButton_Update.TabIndex = 19;
            this.simpleButton_Update.Text = "Sửa";
            this.simpleButton_Update.Click += new EventHandler(this.simpleButton_Update_Click);
            // 
            // ConfigDatabaseFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(569, 346);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.simpleButton_Cancel);
            this.Controls.Add(this.simpleButton_Ok);
            this.Controls.Add(this.simpleButton_Test);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDatabaseFrm";
            this.ShowIcon = false;
            this.Text = "Database configuration";
            this.TopMost = true;
            this.Load += new EventHandler(this.ConfigDatabaseFrm_Load);
            ((ISupportInitialize)(this.textEdit_Server.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_DatabaseName.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_UserID.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_Password.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.textEdit_chanel.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit_MirrorServer.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the list from every config*.xml in the startup folder, in the order
        /// Directory.GetFiles returns them, and loads the default entry into the fields.
        /// </summary>
        private void LoadMultiConfig()
        {
            if (listDatabase != null) listDatabase.Clear();
            else listDatabase = new List<string>();
            if (ListConfigurationID == null) ListConfigurationID = new List<string>();
            else ListConfigurationID.Clear();
            // The shared fields are not reset between files, so a file that lacks an attribute
            // keeps the value read from an earlier file.
            var files = Directory.GetFiles(Application.StartupPath, "config*.xml");
            for (int i = 0; i < files.Length; i++)
            {
                var reader = new XmlTextReader(files[i]);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                while (reader.Read())
                {
                    // If a file has more than one database element, the attributes of the last one
                    // remain.
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "database")
                    {
                        // GetAttribute returns a string, so Convert.ToString hands back null for a
                        // missing attribute rather than "".
                        _connectionString = Convert.ToString(reader.GetAttribute("connectionstring"));
                        // A missing default attribute gives false; any text other than a boolean
                        // literal throws FormatException.
                        _isdefault =Convert.ToBoolean(reader.GetAttribute("default"));
                        _aliasChanel = Convert.ToString(reader.GetAttribute("alias"));
                        _configuration = Convert.ToString(reader.GetAttribute("Configuration"));
                    }
                }
                reader.Close();
                // The stored text goes through Crypto.ActionDecrypt and the result is parsed as a
                // semicolon-separated connection string.
                _connectionString = Crypto.ActionDecrypt(_connectionString);
                string[] temp = _connectionString.Split(new char[] { ';' });
                cnStringInfo.Clear();
                for (int j = 0; j < temp.Length; j++)
                {
                    // Each segment is split at its first '=' only, so "Password=a=b" keeps "a=b"
                    // as the value. A segment with no '=', including the empty one after a
                    // trailing ';', throws on [1], and a repeated key throws from Add.
                    cnStringInfo.Add(temp[j].Split(new char[] { '=' }, 2)[0], temp[j].Split(new char[] { '=' }, 2)[1]);
                }
                // Keys must match exactly, as GetNewConnectionString writes them; an absent key
                // leaves the field "".
                _server = cnStringInfo.ContainsKey("Data Source") ? cnStringInfo["Data Source"] : "";
                _database = cnStringInfo.ContainsKey("Initial Catalog") ? cnStringInfo["Initial Catalog"] : "";
                _userID = cnStringInfo.ContainsKey("User ID") ? cnStringInfo["User ID"] : "";
                _password = cnStringInfo.ContainsKey("Password") ? cnStringInfo["Password"] : "";
                // A file with no alias attribute is skipped, so no list item, listDatabase entry
                // or ListConfigurationID entry is added for it.
                if (_aliasChanel!=null)
                {
                    ListConfigurationID.Add(_configuration);
                    listDatabase.Add(_database);
                    // This Add overload stores the key as the item's Name, so the connection
                    // string and file path ride on the item and are read back on selection and
                    // removal.
                    this.list_config.Items.Add(_connectionString, _aliasChanel, files[i]);
                    lstdef.Add(_isdefault);
                    if (_isdefault)
                    {
                        // _defaultIndex is the list index of the main-database entry, or -1 when none
                        // is loaded; if several files are marked default, the last one read wins.
                        _defaultIndex = list_config.Items.Count-1;
                        _mainConnectionString = _connectionString;
                        textEdit_chanel.Text = _aliasChanel;
                        checkBox_primarykey.Checked = _isdefault;
                        textEdit_Server.Text = _server;
                        textEdit_DatabaseName.Text = _database;
                        textEdit_UserID.Text = _userID;
                        textEdit_Password.Text = _password;
                        textEdit_MirrorServer.Text = cnStringInfo.ContainsKey("Failover Partner") ? cnStringInfo["Failover Partner"] : "";
                    }

                }

            }
         }
        /// <summary>
        /// Loads the single file at _dbConfigFile and parses its connection string by segment
        /// position, not by key. Segment 0 is the server, 1 the catalog, 3 the user and 4 the
        /// password, with 2 being Persist Security Info. A string of fewer than five segments
        /// throws IndexOutOfRangeException.
        /// </summary>
        private void LoadConfig()
        {
            var reader = new XmlTextReader(_dbConfigFile);
            reader.WhitespaceHandling = WhitespaceHandling.None;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "database")
                {
                    _connectionString = Convert.ToString(reader.GetAttribute("connectionstring"));
                    _isdefault =Convert.ToBoolean( reader.GetAttribute("default"));
                    _aliasChanel = Convert.ToString(reader.GetAttribute("alias"));
                }
            }
            _connectionString = Crypto.ActionDecrypt(_connectionString);
            string[] temp = _connectionString.Split(new char[]{';'});
            _server = GetValue(temp[0]);
            _database = GetValue(temp[1]);
            _userID = GetValue(temp[3]);
            _password = GetValue(temp[4]);
            // A sixth segment is taken as the mirror server, matching the optional Failover
            // Partner that GetNewConnectionString appends.
            if (temp.Length>5)
                textEdit_MirrorServer.Text = GetValue(temp[5]);
            
            else textEdit_MirrorServer.Text = "";
            textEdit_chanel.Text = _aliasChanel;
            checkBox_primarykey.Checked = _isdefault;
            textEdit_Server.Text = _server;
            textEdit_DatabaseName.Text = _database;
            textEdit_UserID.Text = _userID;
            textEdit_Password.Text = _password;
            reader.Close();
        }

        /// <summary>
        /// Returns the part after the first '=': "User ID=sa" gives "sa", "Password=a=b" gives "a=b".
        /// Null or empty input gives "".
        /// </summary>
        private string GetValue(string word)
        {
            if (string.IsNullOrEmpty(word)) return "";
            // IndexOf returns -1 when the word has no '=', so Substring(0) returns the whole word
            // unchanged.
            return word.Substring(word.IndexOf('=') + 1);
        }
        /// <summary>
        /// LoadMultiConfig must run first because it fills the list and sets _defaultIndex. The
        /// fields are then locked and focus goes to the main entry, or to the first entry when none
        /// is marked.
        /// </summary>
        private void ConfigDatabaseFrm_Load(object sender, EventArgs e)
        {
            LoadMultiConfig();
            ShowHideTextBox(false);
            if (list_config.Items.Count > 0)
                list_config.FocusedItem = list_config.Items[_defaultIndex >= 0 ? _defaultIndex : 0]; 
            simpleButton_remove.Enabled = list_config.Items.Count>0;
            simpleButton_Update.Enabled = false;
        }

        private void simpleButton_Ok_Click(object sender, EventArgs e)
        {
            try
            {
                // DBAccess.StopDB runs before the main-database check and any exception from it is
                // ignored, so it is called even when the form then stays open.
                DBAccess.StopDB();
            }
            catch(Exception)
            {
            }
            if (_defaultIndex >= 0)
                this.Close();
            else XtraMessageBox.Show("Bạn chưa chọn main database");
        }

        /// <summary>
        /// Builds the connection string from the fields. For server "srv", database "tv", user
        /// "sa", password "p" and mirror "m" it gives "Data Source=srv;Initial Catalog=tv;Persist
        /// Security Info=True;User ID=sa;Password=p;Failover Partner=m". Its segment order is what
        /// the index-based parsers read. A ';' typed inside a field adds segments and shifts those
        /// positions.
        /// </summary>
        private void GetNewConnectionString()
        {
            string doiTuongPhu = "";
            if(!string.IsNullOrEmpty(textEdit_MirrorServer.Text))
            {
                doiTuongPhu = string.Format(";Failover Partner={0}", textEdit_MirrorServer.Text);
            }
            _aliasChanel = textEdit_chanel.Text;
            _isdefault = checkBox_primarykey.Checked;
            _connectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}{4}", textEdit_Server.Text, textEdit_DatabaseName.Text, textEdit_UserID.Text, textEdit_Password.Text, doiTuongPhu);
            // When the main box is checked, this connection also becomes the target for
            // Configuration writes; otherwise the previous main connection is kept.
            if (checkBox_primarykey.Checked!=false)
            {
                _mainConnectionString = _connectionString;
            }
           
        }

        /// <summary>
        /// Registers a channel in the main database. It reads the channel's ID from its own
        /// database, keeping the last row returned, and inserts a row keyed by a new GUID into
        /// Configuration through _mainConnectionString. A failure is shown and leaves the ID empty.
        /// </summary>
        private void CreateConfiguration(string connectionString, string alias)
        {
            _configuration = string.Empty;
            IList<string> lst = new List<string>();
            lst.Add(connectionString);
            var strSQL = "Select ID from Chanel";
            try
            {
                var _conn = new SqlConnection(connectionString);
                _conn.Open();
                var cmd = new SqlCommand();
                cmd.Connection = _conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;
                var reader = cmd.ExecuteReader();
                string channelID = string.Empty;
                while (reader.Read())
                {
                    channelID = reader.GetValue(0).ToString();
                }
                reader.Close();
                cmd.Dispose();
                _conn.Close();
                // With no channel row, nothing is inserted and _configuration stays empty.
                if (string.IsNullOrEmpty(channelID)) return;
                var conID = Guid.NewGuid();
                var insert = "Insert into Configuration values(@ID,@Code,@Description,@Value)";
                // The row goes to the main database, not to the channel's own, so _mainConnectionString
                // must be set before this runs.
                _conn = new SqlConnection(_mainConnectionString);
                _conn.Open();
                cmd = new SqlCommand();
                cmd.Connection = _conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = insert;
                cmd.Parameters.AddWithValue("@ID", conID.ToString());
                cmd.Parameters.AddWithValue("@Code", channelID);
                cmd.Parameters.AddWithValue("@Description", connectionString ?? string.Empty);
                cmd.Parameters.AddWithValue("@Value", alias ?? string.Empty);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                _conn.Close();
                // Only a successful insert sets _configuration; ListConfigurationID gets it
                // either way, in step with the list item the caller adds.
                _configuration = conID.ToString();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Không ghi được cấu hình kênh vào main database: " + ex.Message);
            }
            finally
            {
                ListConfigurationID.Add(_configuration);
            }
        }
        
        /// <summary>
        /// Test goes through GetNewConnectionString, so besides checking the connection it
        /// overwrites _connectionString and, when main is checked, _mainConnectionString.
        /// </summary>
        private void simpleButton_Test_Click(object sender, EventArgs e)
        {
            GetNewConnectionString();
            var conn = new SqlConnection(_connectionString);
            try
            {
                conn.Open();
                XtraMessageBox.Show("Connect to database server successfully");
                // Save is unlocked only while the fields are editable, so after Add or edit a
                // successful Test is what enables Save.
                if (textEdit_chanel.Enabled==true)
                    button_save.Enabled =true;
            }
            catch (Exception)
            {
                XtraMessageBox.Show("Cannot connect to database server");
            }
            // Runs after both the success and the failure path, so the connection is released
            // either way.
            conn.Dispose();
        }

        /// <summary>
        /// Any selection change leaves edit mode and relocks the fields; the event also fires on
        /// deselection.
        /// </summary>
        private void list_config_SelectedIndexChanged(object sender, EventArgs e)
        {
            simpleButton_Update.Enabled = true;
            isDatabaseChanged = false;
            ShowHideTextBox(false);
            // With several items selected, the last one's values win; with none, the loop is
            // skipped and the previously held connection string is parsed again.
            foreach (int index in list_config.SelectedIndices)
            {
                _connectionString = list_config.Items[index].Name;
                _dbConfigFile = list_config.Items[index].ImageKey;
                _aliasChanel = list_config.Items[index].Text;
                // The main box reflects _defaultIndex by index, not the default attribute stored in
                // the file.
                checkBox_primarykey.Checked = _defaultIndex == index;
            }
            string[] temp = _connectionString.Split(new char[] { ';' });
            // A string of fewer than five segments leaves the fields as they were.
            if (temp.Length > 4)
            {
                _server = GetValue(temp[0]);
                _database = GetValue(temp[1]);
                _userID = GetValue(temp[3]);
                _password = GetValue(temp[4]);
                if (temp.Length > 5)
                    textEdit_MirrorServer.Text = GetValue(temp[5]);
                else textEdit_MirrorServer.Text = "";
                textEdit_chanel.Text = _aliasChanel;
                textEdit_Server.Text = _server;
                textEdit_DatabaseName.Text = _database;
                textEdit_UserID.Text = _userID;
                textEdit_Password.Text = _password;
            }
        }
        /// <summary>
        /// Writes a document whose only element is a database root carrying provider, alias,
        /// Configuration, default and connectionstring attributes, the shape LoadMultiConfig reads.
        /// The default flag is written as bool.ToString, "True" or "False", which Convert.ToBoolean
        /// reads back. XmlDocument.Save overwrites any file already at the path.
        /// </summary>
        private void createNewXmlConfig(string filepath, string connectString,bool isdefault, string alias, string configuration)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(xmldecl);

            XmlElement root = doc.CreateElement("database");
            doc.AppendChild(root);

            XmlAttribute provider = doc.CreateAttribute("provider");
            provider.Value = "ADOProvider";
            root.Attributes.Append(provider);

            XmlAttribute aliasCn = doc.CreateAttribute("alias");
            aliasCn.Value = alias;
            root.Attributes.Append(aliasCn);

            XmlAttribute configurationCn = doc.CreateAttribute("Configuration");
            configurationCn.Value = configuration;
            root.Attributes.Append(configurationCn);

            XmlAttribute defaultCn = doc.CreateAttribute("default");
            defaultCn.Value = isdefault.ToString();
            root.Attributes.Append(defaultCn);

            XmlAttribute connectionstring = doc.CreateAttribute("connectionstring");
            connectionstring.Value = connectString;
            root.Attributes.Append(connectionstring);

            doc.Save(filepath);
        }
        /// <summary>
        /// Hides Form.Validate with new. The channel, database, password, server and user fields
        /// are required, and the mirror server is optional.
        /// </summary>
        private new bool Validate()
        {
            if (string.IsNullOrEmpty(textEdit_chanel.Text) || string.IsNullOrEmpty(textEdit_DatabaseName.Text) || string.IsNullOrEmpty(textEdit_Password.Text) ||
                string.IsNullOrEmpty(textEdit_Server.Text) || string.IsNullOrEmpty(textEdit_UserID.Text))
            {
                XtraMessageBox.Show("Vui lòng nhập đầy đủ dữ liệu");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Strips '/', ' ' and ':'. The name Save builds from "config", the tick count and ".xml"
        /// has none of these, so it comes back unchanged.
        /// </summary>
        private string formatFileName(string filename)
        {
            string str = filename;
            str = str.Replace("/", "");
            str = str.Replace(" ", "");
            str = str.Replace(":", "");
            return str;
        }
        /// <summary>
        /// The main entry cannot be removed, and neither can anything when no item is focused.
        /// Every index is read from the focused item before the list item itself is removed last,
        /// because removal changes FocusedItem.
        /// </summary>
        private void simpleButton_remove_Click(object sender, EventArgs e)
        {
            if (list_config.FocusedItem != null&&_defaultIndex!= list_config.FocusedItem.Index)
            {
                DialogResult diagResult = XtraMessageBox.Show("Bạn có chắc muốn xóa database này?", "Confirm", MessageBoxButtons.YesNo);
                if (diagResult == DialogResult.Yes)
                {
                    try
                    {
                        var _conDelete = new SqlConnection(_mainConnectionString);
                        _conDelete.Open();
                        var cmd = new SqlCommand();
                        cmd.Connection = _conDelete;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = "Delete from Configuration where ID=@ID";
                        // A null stored ID is sent as DBNull; any database error is ignored and
                        // local removal goes ahead.
                        cmd.Parameters.AddWithValue("@ID", (object)ListConfigurationID[list_config.FocusedItem.Index] ?? DBNull.Value);
                        cmd.ExecuteNonQuery();
                        _conDelete.Close();
                    }
                    catch
                    { }
                    ListConfigurationID.RemoveAt(list_config.FocusedItem.Index);

                    FileInfo file = new FileInfo(list_config.Items[list_config.FocusedItem.Index].ImageKey);
                    file.Delete();
                    // Removing an entry ahead of the main one shifts it down: with main at 3,
                    // removing index 1 leaves main at 2.
                    if (list_config.FocusedItem.Index < _defaultIndex)
                    {
                        _defaultIndex--;
                    }
                    listDatabase.RemoveAt(list_config.FocusedItem.Index);
                    this.list_config.Items.RemoveAt(list_config.FocusedItem.Index);
                    simpleButton_remove.Enabled = this.list_config.Items.Count > 0;

                }
            }
            else
            {
                XtraMessageBox.Show("Bạn không thể xóa main database");
            }
        }

        private void simpleButton_Add_Click(object sender, EventArgs e)
        {
            ShowHideTextBox(true);
        }
        /// <summary>
        /// Locks or unlocks every connection field and the main box together; the Save button is
        /// handled separately by its callers.
        /// </summary>
        public void ShowHideTextBox(bool value)
        {
            textEdit_chanel.Enabled = value;
            textEdit_DatabaseName.Enabled = value;
            textEdit_MirrorServer.Enabled = value;
            textEdit_Password.Enabled = value;
            textEdit_Server.Enabled = value;
            textEdit_UserID.Enabled = value;
            checkBox_primarykey.Enabled = value;
        }
        /// <summary>
        /// Save runs in this order: validate, check for duplicates, possibly move the main flag,
        /// then add a new entry or rewrite the edited one. Declining any confirmation disables Save
        /// and ends the handler.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            if (!Validate())
            {
                return;
            }
            // -1 means a new entry. Otherwise the focused entry, the one being edited, is exempt
            // from the duplicate checks below.
            int focusIndex = isDatabaseChanged && list_config.FocusedItem != null ? list_config.FocusedItem.Index : -1;
            // Each existing entry is compared by alias and by database name. Yes lets Save
            // continue, and No disables Save and aborts.
            for (int i = 0; i < list_config.Items.Count; i++)
            {
                if (textEdit_chanel.Text.Equals(list_config.Items[i].Text) && i != focusIndex)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("Trùng tên kênh, bạn có muốn thay đổi?", "Confirm", MessageBoxButtons.YesNo))
                    {
                        button_save.Enabled = true;
                    }
                    else
                    {
                        button_save.Enabled = false;
                        return;
                    }
                }
                if (textEdit_DatabaseName.Text.Equals(listDatabase[i]) && i != focusIndex)
                {
                    if (DialogResult.Yes == XtraMessageBox.Show("Database đã tồn tại, bạn có muốn thay đổi?", "Confirm", MessageBoxButtons.YesNo))
                    {
                        button_save.Enabled = true;
                    }
                    else
                    {
                        button_save.Enabled = false;
                        return;
                    }
                }
            }
            bool isAdd = true;
            //Co main chon lai main
            if (_defaultIndex >= 0 && checkBox_primarykey.Checked == true)
            {
                DialogResult diagResult = XtraMessageBox.Show("Đã tồn tại Main database ở kênh " + list_config.Items[_defaultIndex].Text + "\n Bạn có muốn đổi Main Database?", "Confirm", MessageBoxButtons.YesNo);
                if (diagResult == DialogResult.Yes)
                {
                    isAdd = true;
                    //doi cho main san co
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(list_config.Items[_defaultIndex].ImageKey);
                    _connectionString = Crypto.ActionEncrypt(_connectionString);
                    var root = xDoc.SelectSingleNode("/database");
                    if (root.Attributes["default"] != null)
                    {
                        root.Attributes["default"].InnerText = "False";
                    }
                    else
                    {
                        XmlAttribute defaultCn = xDoc.CreateAttribute("default");
                        defaultCn.Value = "False";
                        root.Attributes.Append(defaultCn);
                    }
                    xDoc.Save(list_config.Items[_defaultIndex].ImageKey);
                }
                else
                {
                    button_save.Enabled = false;
                    isAdd = false;
                }
            }
            if (isAdd)
            {
                // With no main at all and the box unchecked, the user is offered to make this
                // entry main; on Yes the box is checked before the connection is built below.
                if (_defaultIndex < 0 && !checkBox_primarykey.Checked)
                {
                    DialogResult diagResult = XtraMessageBox.Show("Bạn chưa chọn main database \n Bạn có muốn chọn kênh " + textEdit_chanel.Text + "làm Main Database?", "Confirm", MessageBoxButtons.YesNo);
                    if (diagResult == DialogResult.Yes)
                    {
                        checkBox_primarykey.Checked = true;
                    }
                }
                if (isDatabaseChanged == false)
                {
                    //Them kenh moi
                    string fileName = "config" + DateTime.Now.Ticks + ".xml";
                    fileName = formatFileName(fileName);

                    // GetNewConnectionString must run before CreateConfiguration. It sets
                    // _mainConnectionString when this entry is main, so the new Configuration row
                    // goes to the intended database.
                    GetNewConnectionString();
                    // CreateConfiguration appends to ListConfigurationID even on failure, keeping
                    // it in step with the list item added below.
                    CreateConfiguration(_connectionString, _aliasChanel);
                    createNewXmlConfig(fileName, Crypto.ActionEncrypt(_connectionString), checkBox_primarykey.Checked, textEdit_chanel.Text, _configuration);
                    // The string was just built by GetNewConnectionString, so segments 0, 1, 3 and
                    // 4 are always present.
                    string[] temp = _connectionString.Split(new char[] { ';' });
                    _server = GetValue(temp[0]);
                    _database = GetValue(temp[1]);
                    _userID = GetValue(temp[3]);
                    _password = GetValue(temp[4]);
                    list_config.Items.Add(_connectionString, _aliasChanel, fileName);
                    listDatabase.Add(_database);
                    // When the new entry is main, its index becomes _defaultIndex; the old main's
                    // file was already rewritten above.
                    if (checkBox_primarykey.Checked)
                    {
                        _defaultIndex = list_config.Items.Count - 1;
                    }

                }
                else
                {
                    //Sua kenh
                    string doiTuongPhu = "";
                    if (!string.IsNullOrEmpty(textEdit_MirrorServer.Text))
                    {
                        doiTuongPhu = string.Format(";Failover Partner={0}", textEdit_MirrorServer.Text);
                    }
                    var newConnectionString = string.Format("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3}{4}", textEdit_Server.Text, textEdit_DatabaseName.Text,
                        textEdit_UserID.Text, textEdit_Password.Text, doiTuongPhu);
                    XmlDocument xDoc = new XmlDocument();
                    // Each attribute is set or added on the existing file, keeping the entry's
                    // Configuration ID from ListConfigurationID.
                    xDoc.Load(list_config.Items[focusIndex].ImageKey);
                    _connectionString = Crypto.ActionEncrypt(_connectionString);
                    var root = xDoc.SelectSingleNode("/database");
                    changeXmlConfig(xDoc, root, "provider", "ADOProvider");
                    changeXmlConfig(xDoc, root, "alias", textEdit_chanel.Text);
                    changeXmlConfig(xDoc, root, "Configuration", ListConfigurationID[focusIndex]);
                    changeXmlConfig(xDoc, root, "default", checkBox_primarykey.Checked ? "True" : "False");
                    changeXmlConfig(xDoc, root, "connectionstring", Crypto.ActionEncrypt(newConnectionString));
                    xDoc.Save(list_config.Items[focusIndex].ImageKey);
                    // Runs before _mainConnectionString is changed below, so when the main entry
                    // itself is edited the update goes through the previous main connection.
                    updateConfiguration(newConnectionString, textEdit_chanel.Text);

                    this.list_config.Items[focusIndex].Name = newConnectionString;
                    this.list_config.Items[focusIndex].Text = textEdit_chanel.Text;
                    listDatabase[focusIndex] = textEdit_DatabaseName.Text;
                    list_config.Refresh();
                    // Unchecking main on the entry that was main leaves no main at all (-1), and
                    // Ok and Cancel then refuse to close.
                    if (checkBox_primarykey.Checked)
                    {
                        _mainConnectionString = newConnectionString;
                        _defaultIndex = focusIndex;
                    }
                    else if (_defaultIndex == focusIndex)
                    {
                        _defaultIndex = -1;
                    }


                }
                button_save.Enabled = this.list_config.Items.Count > 0;
                simpleButton_Update.Enabled = false;
                ShowHideTextBox(false);
            }
        }
        /// <summary>
        /// Sets the attribute when it exists; otherwise creates it and appends it to the node.
        /// </summary>
        private void changeXmlConfig(XmlDocument xDoc, XmlNode node, string attribute, string value)
        {
            if (node.Attributes[attribute] != null)
            {
                node.Attributes[attribute].InnerText = value;
            }
            else
            {
                XmlAttribute AttributeTemp = xDoc.CreateAttribute(attribute);
                AttributeTemp.Value = value;
                node.Attributes.Append(AttributeTemp);
            }
        }

        /// <summary>
        /// Enters edit mode with Save disabled; a successful Test enables it again.
        /// </summary>
        private void simpleButton_Update_Click(object sender, EventArgs e)
        {
            isDatabaseChanged = true;
            ShowHideTextBox(true);
            button_save.Enabled = false;
        }

        /// <summary>
        /// Follows the same path as CreateConfiguration: it reads the last channel ID from the
        /// edited database, then updates the Configuration row whose ID is stored for the focused
        /// item. If no channel row is found nothing is updated, and errors are dropped without a
        /// message.
        /// </summary>
        private void updateConfiguration(string newCnString, string newAlias)
        {
            var strSQL = "Select ID from Chanel";
            try
            {
                var _conn = new SqlConnection(newCnString);
                _conn.Open();
                var cmd = new SqlCommand();
                cmd.Connection = _conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strSQL;
                var reader = cmd.ExecuteReader();
                string channelID = string.Empty;
                while (reader.Read())
                {
                    channelID = reader.GetValue(0).ToString();
                }
                reader.Close();
                cmd.Dispose();
                _conn.Close();
                if (string.IsNullOrEmpty(channelID)) return;
                var update = @"
                UPDATE Configuration
                SET Code=@Code, Description = @Description, Value = @Value
                WHERE ID=@ID";
                var configurationID = ListConfigurationID[list_config.FocusedItem.Index];
                _conn = new SqlConnection(_mainConnectionString);
                _conn.Open();
                cmd = new SqlCommand();
                cmd.Connection = _conn;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = update;
                cmd.Parameters.AddWithValue("@ID", (object)configurationID ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@Code", channelID);
                cmd.Parameters.AddWithValue("@Description", newCnString ?? string.Empty);
                cmd.Parameters.AddWithValue("@Value", newAlias ?? string.Empty);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                _conn.Close();
            }
            catch { }
        }

        /// <summary>
        /// Applies the same main-database check as Ok, but does not call DBAccess.StopDB.
        /// </summary>
        private void simpleButton_Cancel_Click(object sender, EventArgs e)
        {
            if (_defaultIndex >= 0)
                this.Close();
            else XtraMessageBox.Show("Bạn chưa chọn main database");
        }
    }
}
