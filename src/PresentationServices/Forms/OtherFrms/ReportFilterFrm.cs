/*
 * Builds and runs advertising and finance reports over one or more channel databases, driven by a
 * filter form. On load, LoadChanel reads each config*.xml file beside the executable, decrypts its
 * connection string and lists the channels the current user may see; getListUserDatabase then
 * finds that user's ID in each listed database. The filter properties turn the form's checkboxes,
 * pickers and period controls into SQL conditions through Paramenterized and GetCustomersPara, and
 * each report builder splices those conditions into a SQL string with string.Format.
 * simpleButton_View_Click picks the builder for the checked report, runs its query on the checked
 * channels and either previews a dedicated report or hands the data set to the grid report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DataAccessServices;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Encryption;
using TVAMS.Context;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.ReportController;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.UTIL;
using System.Xml.Serialization;
using TVAMS.BusinessServices;
using System.Collections;
using TVAMS.PresentationServices.Forms.Reports;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.Localization;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Columns;
using System.Data.OleDb;
using TVAMS.PresentationServices.Forms.OtherFrms;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        /// <summary>
        /// These five fields are overwritten for each config file LoadChanel reads, so after
        /// loading they hold the values of the last file that had a connection string;
        /// getChannelFromDB connects with _connectionString and names _database in its error
        /// message.
        /// </summary>
        private string _connectionString;
        private string _server;
        private string _database;
        private string _userID;
        private string _password;

        /// <summary>
        /// components is disposed together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabelControl labelControl_Title;
        private GroupBox groupBox1;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        /// <summary>
        /// The from and to DateEdit controls, together with the two quarter combos, are read by
        /// FromDate and ToDate according to which period radio button is checked;
        /// ReportFilterFrm_Load fills all of them from today's date.
        /// </summary>
        private DateEdit dateEdit_FromYear;
        private DateEdit dateEdit_FromMonth;
        private DateEdit dateEdit_FromDate;
        /// <summary>
        /// The checked one of these period buttons decides how FromDate and ToDate are computed;
        /// with none checked both return DateTime.MinValue, which Paramenterized turns into a
        /// condition that matches every row.
        /// </summary>
        private RadioButton radioButton_Year;
        private RadioButton radioButton_Quarter;
        private RadioButton radioButton_Month;
        private RadioButton radioButton_Date;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private DateEdit dateEdit_ToYear;
        private DateEdit dateEdit_ToMonth;
        private DateEdit dateEdit_ToDate;
        private LabelControl labelControl9;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        /// <summary>
        /// Each ButtonEditUserCtrl picker is paired with a CheckEdit; the matching property
        /// (Product, Tape, Contract, ContractSection, BookSchedule or the block codes) returns the
        /// picker's Code only while its CheckEdit is checked, and null otherwise.
        /// </summary>
        private ButtonEditUserCtrl buttonEditUserCtrl_ProductCode;
        private ButtonEditUserCtrl buttonEditUserCtrl_BlockCodeFrom;
        private CheckEdit checkEdit_Tape;
        private CheckEdit checkEdit_Product;
        private CheckEdit checkEdit_Block;
        private SimpleButton simpleButton_View;
        private ButtonEditUserCtrl buttonEditUserCtrl_TapeCode;
        private ButtonEditUserCtrl buttonEditUserCtrl_ContractSection;
        private ButtonEditUserCtrl buttonEditUserCtrl_Contract;
        private CheckEdit checkEdit_ContractSection;
        private CheckEdit checkEdit_Contract;
        private ButtonEditUserCtrl buttonEditUserCtrl_BookSchedule;
        private CheckEdit checkEdit_BookSchedule;
        private ComboBoxEdit comboBoxEdit_ToQuarter;
        private ComboBoxEdit comboBoxEdit_FromQuarter;
        private LabelControl labelControl13;
        private LabelControl labelControl12;
        private ButtonEditUserCtrl buttonEditUserCtrl_BlockCodeTo;
        /// <summary>
        /// Report selector buttons. DisplayReports positions them and makes them visible, and
        /// simpleButton_View_Click tests each one's Checked state to choose the query and the
        /// report to show.
        /// </summary>
        private RadioButton radioButton_BangKeThucBook;
        private RadioButton radioButton_BangKeVTUT;
        private RadioButton radioButton_BangKeQC;
        private RadioButton radioButton_BangKeHD;
        private RadioButton radioButton_TinhHinhTraQuyenLoi;
        private RadioButton radioButton_BangKeTraQuyenLoi;
        private RadioButton radioButton_BangKeGRP;
        private GroupBox groupBox5;
        private RadioButton radioButton_DoanhThuPSTH;
        private RadioButton radioButton_TLTongHop;
        private RadioButton radioButton_ContractConvert;
        private RadioButton radioButton_ThoiLuong;
        private RadioButton radioButton_DoanhThuPS;
        /// <summary>
        /// The two ListChooseObjCtrl lists hold the customers and blocks the user picked;
        /// GetCustomersPara reads their Objs only while checkEdit_Customer or checkEdit_BlockList
        /// is checked.
        /// </summary>
        private ListChooseObjCtrl listChooseObjCtrl_Blocks;
        private ListChooseObjCtrl listChooseObjCtrl_Customers;
        private CheckEdit checkEdit_BlockList;
        private CheckEdit checkEdit_Customer;
        private RadioButton radioButton_BangKeChiTietQCTH;
        private RadioButton radioButton_NotBroadcastYet;
        private CheckEdit checkEdit_GRP;
        private CheckEdit checkEdit_Goi;
        private CheckEdit checkEdit_Spot;
        private RadioButton radioButton_BangTongKetQuangCaoVaViTriUT;
        private GroupBox groupBox4;
        private SimpleButton simpleButton_Down;
        private SimpleButton simpleButton_Up;
        private RadioButton radioButton_BangGiaPS;
        private SimpleButton simpleButton_Exit;
        private RadioButton radioButton_TheoDoiDiscountGRP;
        private RadioButton radioButton_BangTheoDoiTLPS_MelriTra;
        private RadioButton radioButton_ChiTietDoanhThuGRP;
        private RadioButton radioButton_CusTape;
        private RadioButton radioButton_TongHopDoanhThuGRP;
        private GroupBox groupBox6;
        /// <summary>
        /// Each item is a channel alias that LoadChanel adds at the same index as its connection
        /// string in _channelConnectionStrings, and every item starts checked.
        /// </summary>
        private CheckedListBox checkedListBox_choseChanel;
        private SplitContainer splitContainer1;

        /// <summary>
        /// _reports pairs report IDs with display names; the constructor fills it with seven
        /// entries.
        /// </summary>
        private IList<ReportName> _reports = new List<ReportName>(); 
        /// <summary>
        /// _channelConnectionStrings holds decrypted connection strings in the order their channels
        /// were added to the list box; getlistChanelChecked and getListUserDatabase read it by list
        /// box index.
        /// </summary>
        private IList<string> _channelConnectionStrings = new List<string>();
        /// <summary>
        /// listNotMainDb holds the same connection strings, but a channel marked default in its
        /// file is inserted at index 0 and the others are appended. DoanhThu and DoanhThuPhatSong
        /// return the query built for index 0, and getListUserDatabase gives index 0 the current
        /// user's own ID without a lookup.
        /// </summary>
        public IList<string> listNotMainDb = new List<string>();
        /// <summary>
        /// ListUserDatabase maps each connection string to the current user's AppUser ID in that
        /// database; the revenue builders quote that ID into the query they build for the same
        /// database.
        /// </summary>
        public Dictionary<string, Guid> ListUserDatabase = new Dictionary<string, Guid>();
        /// <summary>
        /// ListInCorrectUsPass collects the channel names whose database has no AppUser row
        /// matching the current user's name and password; the revenue branch warns about those that
        /// are checked.
        /// </summary>
        public IList<string> ListInCorrectUsPass = new List<string>();
        /// <summary>
        /// ListQueryConnectString maps a connection string to the query text built for that
        /// database by DoanhThu or DoanhThuPhatSong; simpleButton_View_Click clears it first
        /// because Dictionary.Add throws when a key is already present.
        /// </summary>
        public Dictionary<string, string> ListQueryConnectString = new Dictionary<string, string>();
        /// <summary>
        /// Looks up the current user's AppUser record by user name on every read and returns its ID
        /// escaped by DBVar as a SQL GUID literal, which several report builders place in their
        /// {12} slot as the first argument of dbo.ToMoney.
        /// </summary>
        public string UserID
        {
            get
            {
                string Username = TVAMSContext.GetCurrentUsername();
                AppUserDTO _appUser = (AppUserDTO)BusinessServices.BusinessObjects.AppUser.GetUserByUserName(Username);
                return DBVar.EscByVarType(_appUser.ID.ToString(), DBVar.Type.DBGuid);
            }
        }
        /// <summary>
        /// Reads the CanRead flag of the permission named "FinaceRecordsOfReports" from
        /// SecurityManager on every access.
        /// </summary>
        public bool FinancePermission
        {
            get
            {
                return Security.SecurityManager.GetPermission("FinaceRecordsOfReports").CanRead;
            }
        }
        /// <summary>
        /// Resolves the start of the range from the checked period button: the picked date, the
        /// first day of the picked month, the first day of the picked quarter in the picked year,
        /// or January 1 of the picked year. Example: in year mode with year Y picked it returns
        /// January 1 of Y.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                if (radioButton_Date.Checked)
                    return dateEdit_FromDate.DateTime;
                if (radioButton_Month.Checked)
                    return DateTimeUtil.GetFirstDateOfMonth(dateEdit_FromMonth.DateTime);
                // int.Parse throws a FormatException if the quarter combo holds text that is not a
                // whole number; ReportFilterFrm_Load fills it with a value from 1 to 4.
                if (radioButton_Quarter.Checked)
                    return DateTimeUtil.GetStartDateQuy(int.Parse(comboBoxEdit_FromQuarter.Text), dateEdit_FromYear.DateTime.Year);
                if (radioButton_Year.Checked)
                    return new DateTime(dateEdit_FromYear.DateTime.Year, 1, 1);
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Mirrors FromDate at the end of the range: the picked date, the last day of the picked
        /// month, the end of the picked quarter, or December 31 of the picked year;
        /// DateTime.MinValue when no period button is checked.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                if (radioButton_Date.Checked)
                    return dateEdit_ToDate.DateTime;
                if (radioButton_Month.Checked)
                    return DateTimeUtil.GetLastDateOfMonth(dateEdit_ToMonth.DateTime);
                if (radioButton_Quarter.Checked)
                    return DateTimeUtil.GetEndDateQuy(int.Parse(comboBoxEdit_ToQuarter.Text), dateEdit_ToYear.DateTime.Year);
                if (radioButton_Year.Checked)
                    return new DateTime(dateEdit_ToYear.DateTime.Year, 12, 31);
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// FromMonth, ToMonth, FromYear and ToYear return the raw DateEdit values without the
        /// period logic that FromDate and ToDate apply.
        /// </summary>
        public DateTime FromMonth
        {
            get
            {
                return dateEdit_FromMonth.DateTime;
            }
        }
        public DateTime ToMonth
        {
            get
            {
                return dateEdit_ToMonth.DateTime;
            }
        }
        public DateTime FromYear
        {
            get
            {
                return dateEdit_FromYear.DateTime;
            }
        }
        public DateTime ToYear
        {
            get
            {
                return dateEdit_ToYear.DateTime;
            }
        }
        /// <summary>
        /// FromBlock and ToBlock return the chosen block codes only while checkEdit_Block is
        /// checked, else null.
        /// </summary>
        public string FromBlock
        {
            get
            {
                if (checkEdit_Block.Checked)
                    return buttonEditUserCtrl_BlockCodeFrom.Code;
                return null;
            }
        }
        /// <summary>
        /// Fetches the block by the FromBlock code and returns its StartTime; with block filtering
        /// off it returns DateTime.MinValue, which Paramenterized treats as no filter because it is
        /// before 1900. Every read repeats the lookup, and most report builders read it at least
        /// once.
        /// </summary>
        public DateTime FromBlockTime
        {
            get
            {
                if (checkEdit_Block.Checked)
                {
                    BlockDTO blk = BusinessServices.BusinessRuleServices.Block.GetBlockByCode(this.FromBlock);
                    return blk.StartTime;
                }
                return DateTime.MinValue;
            }
        }
        public string ToBlock
        {
            get
            {
                if (checkEdit_Block.Checked)
                    return buttonEditUserCtrl_BlockCodeTo.Code;
                return null;
            }
        }
        /// <summary>
        /// Works like FromBlockTime but returns the EndTime of the block chosen as ToBlock.
        /// </summary>
        public DateTime ToBlockTime
        {
            get
            {
                if (checkEdit_Block.Checked)
                {
                    BlockDTO blk = BusinessServices.BusinessRuleServices.Block.GetBlockByCode(this.ToBlock);
                    return blk.EndTime;
                }
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Product, Tape, Contract, ContractSection and BookSchedule follow one rule: the picker's
        /// Code while its CheckEdit is checked, null otherwise, and that null makes Paramenterized
        /// emit (1 = 1).
        /// </summary>
        public string Product
        {
            get
            {
                if (checkEdit_Product.Checked)
                    return buttonEditUserCtrl_ProductCode.Code;
                return null;
            }
        }
        public string Tape
        {
            get
            {
                if (checkEdit_Tape.Checked)
                    return buttonEditUserCtrl_TapeCode.Code;
                return null;
            }
        }
        public string Contract
        {
            get
            {
                if (checkEdit_Contract.Checked)
                    return buttonEditUserCtrl_Contract.Code;
                return null;
            }
        }
        public string ContractSection
        {
            get
            {
                if (checkEdit_ContractSection.Checked)
                    return buttonEditUserCtrl_ContractSection.Code;
                return null;
            }
        }
        public string BookSchedule
        {
            get
            {
                if (checkEdit_BookSchedule.Checked)
                    return buttonEditUserCtrl_BookSchedule.Code;
                return null;
            }
        }

        /// <summary>
        /// Registers report names, gives each picker the list form it opens, wires contract-section
        /// handling and clears every filter checkbox, so a new form starts with all filters off.
        /// </summary>
        public ReportFilterFrm()
        {
            InitializeComponent();
            
            _reports.Add(new ReportName { ID = "TinhHinhTraQuyenLoiQuangCaoRpt", Name = "Tình hình trả quyền lợi quảng cáo" });
            _reports.Add(new ReportName { ID = "BangKeHopDong", Name = "Bảng kê hợp đồng" });
            _reports.Add(new ReportName { ID = "BangKeTheoDoiViTriUUTien", Name = "Bảng theo dõi vị trí ưu tiên" });
            _reports.Add(new ReportName { ID = "BangKeTheoDoiThucBookQuaTungThoiKy", Name = "Bảng kê theo dõi thực Book qua từng thời kỳ" });
            _reports.Add(new ReportName { ID = "BangKeTheoDoiTraQuyenLoi", Name = "Bảng kê theo dõi trả quyền lợi" });
            _reports.Add(new ReportName { ID = "BangKeQuangCao", Name = "Bảng kê quảng cáo" });
            _reports.Add(new ReportName { ID = "Rating", Name = "Rating" });

            // Each picker gets its own list form instance; the two block pickers receive separate
            // BlockListFrm objects.
            buttonEditUserCtrl_BlockCodeFrom.ListFrm = new BlockListFrm();
            buttonEditUserCtrl_BlockCodeTo.ListFrm = new BlockListFrm();
            buttonEditUserCtrl_ProductCode.ListFrm = new ProductListFrm();
            buttonEditUserCtrl_TapeCode.ListFrm = new TapeListFrm2();
            buttonEditUserCtrl_Contract.ListFrm = new ContractListFrm();
            buttonEditUserCtrl_ContractSection.ListFrm = new ContractSectionListFrm();
            buttonEditUserCtrl_BookSchedule.ListFrm = new BookSchedulerListFrm();

            // The section picker's button handler warns when no contract is chosen, and each
            // change to the contract picker's text calls SetSectionParent so the section list is
            // scoped to that contract.
            buttonEditUserCtrl_ContractSection.buttonEdit1.ButtonClick += new ButtonPressedEventHandler(buttonEdit1_ButtonClick);
            buttonEditUserCtrl_Contract.buttonEdit1.TextChanged += new EventHandler(buttonEdit1_TextChanged);

            simpleButton_Up.Enabled = false;
            simpleButton_Down.Enabled = false;

            // With every filter checkbox false, each filter property returns null or
            // DateTime.MinValue until the user ticks it.
            checkEdit_Block.Checked = false;
            checkEdit_BookSchedule.Checked = false;
            checkEdit_Contract.Checked = false;
            checkEdit_ContractSection.Checked = false;
            checkEdit_Customer.Checked = false;
            checkEdit_Product.Checked = false;
            checkEdit_Tape.Checked = false;
            checkEdit_Customer.Checked = false;
            checkEdit_BlockList.Checked = false;
        }

        /// <summary>
        /// Re-scopes the contract-section picker whenever the contract picker's text changes.
        /// </summary>
        void buttonEdit1_TextChanged(object sender, EventArgs e)
        {
            SetSectionParent();
        }

        /// <summary>
        /// Where DisplayReports places the next report button; it starts at (17, 19) and moves down
        /// 24 pixels after each button.
        /// </summary>
        Point _nextReportLocation = new System.Drawing.Point(17, 19);
       
        /// <summary>
        /// Maps each checked index of the channel list back to its connection string, relying on
        /// both lists sharing indexes. When nothing is checked it shows a warning and still returns
        /// the empty list, and since every report branch calls it, the warning can appear more than
        /// once per click.
        /// </summary>
        internal IList<string> getlistChanelChecked()
        {
            IList<string> checkedConnectionStrings = new List<string>();
            foreach (int i in checkedListBox_choseChanel.CheckedIndices)
            {
                checkedConnectionStrings.Add(_channelConnectionStrings[i]);
            }

            if (checkedConnectionStrings.Count <= 0)
                MessageBox.Show("Bạn chưa chọn kênh xem báo cáo", "Cảnh báo");
            return checkedConnectionStrings;
        }
        /// <summary>
        /// Fills the channel list from config*.xml files in the application folder. A channel is
        /// listed when the user's authorised channel list contains "Channel:" followed by its
        /// alias, or when its file marks it default. Its connection string then goes to
        /// _channelConnectionStrings and to listNotMainDb, and its alias into the list box.
        /// </summary>
        private void LoadChanel()
        {
            string Username = TVAMSContext.GetCurrentUsername();
            // Entries returned here are compared with "Channel:" plus the alias read from each
            // file.
            IList<string> lstUserChannel = BusinessServices.BusinessRuleServices.Resource.FindAuthorChannelByUser(Username);

            DBAccess _dbAccess = DBAccess.CreateInstance();
            //Check all xml file config
            foreach (string file in Directory.GetFiles(Application.StartupPath, "config*.xml"))
            {
                // Each file gets its own reader, closed after the scan.
                XmlTextReader _reader = new XmlTextReader(file);
                _reader.WhitespaceHandling = WhitespaceHandling.None;
                // With XmlResolver set to null the reader does not fetch external resources that a
                // file refers to.
                _reader.XmlResolver = null;

                // These locals are reset for each file so one file's default flag or alias is not
                // carried over to the next.
                bool _isDefaultDatabase = false;
                string _subLastNodeName = "";
                string config = string.Empty;
                // Only the last "database" element in each file counts, because later elements
                // overwrite the fields. A file with no such element is skipped.
                _connectionString = null;
                while (_reader.Read())
                {
                    if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "database")
                    {
                        // Convert.ToString of a missing attribute keeps null, so a database
                        // element without connectionstring leaves nothing to decrypt and the file
                        // is skipped below.
                        _connectionString = Convert.ToString(_reader.GetAttribute("connectionstring"));
                        // Convert.ToBoolean of a missing attribute gives false, so such a database
                        // is non-default; text that is neither true nor false throws a
                        // FormatException.
                        _isDefaultDatabase = Convert.ToBoolean(_reader.GetAttribute("default"));
                        _subLastNodeName = Convert.ToString(_reader.GetAttribute("alias"));
                        config = Convert.ToString(_reader.GetAttribute("Configuration"));
                    }
                }
                _reader.Close();
                if (string.IsNullOrEmpty(_connectionString))
                    continue;
                // The decrypted string is split on ';' and read by position: segment 0 as server,
                // 1 as database, 3 as user and 4 as password, with segment 2 skipped. A string
                // with fewer than five segments throws IndexOutOfRangeException. Example:
                // "Server=S;Database=D;X=1;User=U;Password=P" gives S, D, U and P.
                _connectionString = Crypto.ActionDecrypt(_connectionString);
                string[] t = _connectionString.Split(';');
                _server = GetValue(t[0]);
                _database = GetValue(t[1]);
                _userID = GetValue(t[3]);
                _password = GetValue(t[4]);
                // Channels that fail this test are read and decrypted but not listed, so they take
                // no part in any report.
                if (lstUserChannel.Contains("Channel:" + _subLastNodeName) || _isDefaultDatabase)
                {
                    
                    _channelConnectionStrings.Add(_connectionString);
                    checkedListBox_choseChanel.Items.Add(_subLastNodeName);
                    // Each listed channel starts out checked. Its index in the list box matches
                    // its index in _channelConnectionStrings, and getlistChanelChecked and
                    // getListUserDatabase depend on that match.
                    checkedListBox_choseChanel.SetItemChecked(checkedListBox_choseChanel.Items.Count-1, true);
                    // If several files are marked default, each Insert at 0 pushes the earlier one
                    // back, so the last default file read ends up first.
                    if (_isDefaultDatabase)
                        listNotMainDb.Insert(0, _connectionString);
                    else
                        listNotMainDb.Add(_connectionString);
                }
            }
        }
        /// <summary>
        /// Looks up the configuration whose ID equals configuration, takes its second column as a
        /// channel ID and reads that channel's Code from the Chanel table over _connectionString,
        /// the last connection LoadChanel decrypted. If the configuration is not found it returns
        /// an empty string; if several Chanel rows match, the last one read wins.
        /// </summary>
        public string getChannelFromDB(string configuration)
        {
            string[][] result;
            DataTranslationServices.DT.ConfigurationDT.GetConfigurationsByCol(DataTranslationServices.DT.ConfigurationColumns.ID, configuration, out result);
            string channel = string.Empty;
            // result[0] is read before this check passes, so an empty outer array would throw here
            // rather than return empty.
            if (result != null && result[0] != null)
            {
                string channelID = result[0][1].ToString();
                SqlConnection conn = new SqlConnection(_connectionString);
                try
                {
                    conn.Open();
                    string sql = "Select Code from Chanel where ID = @ID";
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    // The channel ID is passed as a command parameter rather than spliced into the
                    // SQL text.
                    cmd.Parameters.AddWithValue("@ID", channelID);
                    SqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        channel = reader.GetValue(0).ToString();
                    }
                    reader.Close();
                    cmd.Dispose();
                    conn.Close();
                    return channel;
                }
                catch
                {
                    // On failure the connection is closed, the user is warned and an empty string
                    // is returned.
                    conn.Close();
                    XtraMessageBox.Show("Không thể kết nối đến " + _database);
                }
            }
            return channel;
        }
        /// <summary>
        /// Builds ListUserDatabase once from the load handler, after LoadChanel. listNotMainDb[0]
        /// gets the current user's own ID; each other database is searched for an AppUser row with
        /// the same user name and password, recording its ID or, if none, the channel name in
        /// ListInCorrectUsPass. Dictionary.Add throws on an existing key, so a second call, or one
        /// connection string listed twice, raises an ArgumentException.
        /// </summary>
        public void getListUserDatabase()
        {
            string Username = TVAMSContext.GetCurrentUsername();
            AppUserDTO _appUser = (AppUserDTO)BusinessServices.BusinessObjects.AppUser.GetUserByUserName(Username);
            
            if (listNotMainDb.Count > 0)
            {
                ListUserDatabase.Add(listNotMainDb[0], _appUser.ID);
            }
               
           // Starting at 1 skips the first database, already mapped above; with a single channel
           // the loop does not run.
           for (int i = 1; i < listNotMainDb.Count; i++)
           {
               DBAccess _dbAccess = DBAccess.CreateInstance();

               // The name and password come from the current user's record and are escaped by
               // DBVar as string literals; the query runs against one database at a time by
               // passing a one-item connection list.
               string sql = string.Format("Select ID from AppUser where UserName={0} and Password={1}", DBVar.EscByVarType(_appUser.UserName, DBVar.Type.DBString), DBVar.EscByVarType(_appUser.Password, DBVar.Type.DBString));
               DataSet ds = new DataSet();
               IList<string> il = new List<string>();
               il.Add(listNotMainDb[i]);
               _dbAccess.ExecuteQuery(sql, out ds, il);
               if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
               {
                   // The first cell of the first row is cast to Guid, so the ID column must come
                   // back as a uniqueidentifier or the cast throws.
                   ListUserDatabase.Add(listNotMainDb[i], (Guid)ds.Tables[0].Rows[0][0]);
               }
               else 
               {
                   // The connection string is mapped back to its list box item by its position in
                   // _channelConnectionStrings. Two config files with the same connection string would
                   // both map to the first one.
                   int _index = _channelConnectionStrings.IndexOf(il[0]);
                   // The list box item at that index supplies the channel name shown later in the
                   // warning.
                   string _channel = checkedListBox_choseChanel.Items[_index].ToString();
                   ListInCorrectUsPass.Add(_channel);
               }
           }
        }
        /// <summary>
        /// Extracts the value from one "key=value" segment of a connection string, and an empty or
        /// null segment gives "". Example: "Database=Main" gives "Main"; a segment without '=' is
        /// returned whole because IndexOf gives -1 and Substring then starts at 0.
        /// </summary>
        private string GetValue(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return "";
            }
            // Returns the text after the first '=', so a value that itself holds '=' is kept whole.
            return word.Substring(word.IndexOf('=') + 1);
        }

        /// <summary>
        /// Resolves the contract from the code inside the contract picker's text and, when found
        /// with a non-empty ID, sets it as ParentID of the section picker. If no contract is found
        /// the earlier ParentID stays as it was.
        /// </summary>
        private void SetSectionParent()
        {
            ContractDTO _contract = BusinessServices.BusinessRuleServices.Contract.GetContractByCode(ObjectModel.GetCodeFrom(buttonEditUserCtrl_Contract.EditButtonText));
            if (_contract != null)
            {
                Guid _contractId = _contract.ID;
                if (_contractId != Guid.Empty)
                {
                    this.buttonEditUserCtrl_ContractSection.ParentID = _contractId;
                }
            }
        }
        /// <summary>
        /// Runs when the section picker's button is pressed and shows a warning if the contract
        /// picker has no text; the handler itself changes nothing else.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.buttonEditUserCtrl_Contract.buttonEdit1.Text))
            {
                XtraMessageBox.Show("Bạn chưa chọn hợp đồng, phải chọn hợp đồng trước khi chọn điều khoản", "Chọn hợp đồng", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Registration sheet query: one row per product, tape, duration, book schedule, position
        /// and book date, with the position placed in the dateN column for that day of the month
        /// and null in the other thirty. Book drops everything up to the first ':' of the schedule
        /// code. These column names are the ones PrintPhieuDangKy reads when it merges rows.
        /// </summary>
        public string PhieuDangKyQC
        {
            get
            {
                string sqr = @"select Substring(bk.BS_Code, charindex(':', bk.BS_Code) + 1, len(bk.BS_Code)) as Book, t.P_Name as Product, t.T_Code as TapeCode, t.T_Duration as TapeDur, bk.SP_Position as Pos, bk.SP_BookDate as BookDate, case when bk.SP_Position != 'A' then 1 else 0 end as Priority, case when day(bk.SP_BookDate) = 1 then bk.SP_Position else null end as date1, case when day(bk.SP_BookDate) = 2 then bk.SP_Position else null end as date2, case when day(bk.SP_BookDate) = 3 then bk.SP_Position else null end as date3, case when day(bk.SP_BookDate) = 4 then bk.SP_Position else null end as date4, case when day(bk.SP_BookDate) = 5 then bk.SP_Position else null end as date5, case when day(bk.SP_BookDate) = 6 then bk.SP_Position else null end as date6, case when day(bk.SP_BookDate) = 7 then bk.SP_Position else null end as date7, case when day(bk.SP_BookDate) = 8 then bk.SP_Position else null end as date8, case when day(bk.SP_BookDate) = 9 then bk.SP_Position else null end as date9, case when day(bk.SP_BookDate) = 10 then bk.SP_Position else null end as date10, case when day(bk.SP_BookDate) = 11 then bk.SP_Position else null end as date11, case when day(bk.SP_BookDate) = 12 then bk.SP_Position else null end as date12, case when day(bk.SP_BookDate) = 13 then bk.SP_Position else null end as date13, case when day(bk.SP_BookDate) = 14 then bk.SP_Position else null end as date14, case when day(bk.SP_BookDate) = 15 then bk.SP_Position else null end as date15, case when day(bk.SP_BookDate) = 16 then bk.SP_Position else null end as date16, case when day(bk.SP_BookDate) = 17 then bk.SP_Position else null end as date17, case when day(bk.SP_BookDate) = 18 then bk.SP_Position else null end as date18, case when day(bk.SP_BookDate) = 19 then bk.SP_Position else null end as date19, case when day(bk.SP_BookDate) = 20 then bk.SP_Position else null end as date20, case when day(bk.SP_BookDate) = 21 then bk.SP_Position else null end as date21, case when day(bk.SP_BookDate) = 22 then bk.SP_Position else null end as date22, case when day(bk.SP_BookDate) = 23 then bk.SP_Position else null end as date23, case when day(bk.SP_BookDate) = 24 then bk.SP_Position else null end as date24, case when day(bk.SP_BookDate) = 25 then bk.SP_Position else null end as date25, case when day(bk.SP_BookDate) = 26 then bk.SP_Position else null end as date26, case when day(bk.SP_BookDate) = 27 then bk.SP_Position else null end as date27, case when day(bk.SP_BookDate) = 28 then bk.SP_Position else null end as date28, case when day(bk.SP_BookDate) = 29 then bk.SP_Position else null end as date29, case when day(bk.SP_BookDate) = 30 then bk.SP_Position else null end as date30, case when day(bk.SP_BookDate) = 31 then bk.SP_Position else null end as date31 from vwBooking bk inner join vwContract c   
                             on bk.BS_ContractSectionID = c.CS_ID   
                             left join vwBlock bl on bl.SB_ID = bk.S_SubBlockID  and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                             inner join vwTape t on bk.BS_TapeID = t.T_ID   
                        Where bk.SP_Status in (0, 1, 4) and {0} and {1} and {2} and {3} and {4} and {5} and {6} and {7} and {8} and {9}group by t.P_Name, t.T_Code, t.T_Duration, bk.BS_Code, bk.SP_Position, bk.SP_BookDate order by t.P_Name, t.T_Code, t.T_Duration, bk.BS_Code , bk.SP_Position, bk.SP_BookDate";
                // The ten placeholders take, in order, the customer list, contract, section,
                // schedule, product, tape, the book-date range and the block start and end times;
                // each filter left off becomes (1 = 1), so the AND chain stays valid.
                return string.Format(sqr, GetCustomersPara(ChooseType.Customer, "c.Cus_Code"), Paramenterized("c.C_Code", "=", Contract), Paramenterized("c.CS_Code", "=", ContractSection), Paramenterized("bk.BS_Code", "=", BookSchedule), Paramenterized("t.P_Code", "=", Product), Paramenterized("t.T_Code","=", Tape), Paramenterized("bk.SP_BookDate", ">=", this.FromDate), Paramenterized("bk.SP_BookDate", "<=", this.ToDate), Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime), Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime));
            }
        }
        /// <summary>
        /// Lists bookings with SP_IsBroadcast = 0 and status 0, 1 or 4, per customer, contract,
        /// section, schedule, block and cut; {10} takes the block list and {11} the CType
        /// condition.
        /// </summary>
        public string BangKeSpotKhongPhat
        {
            get
            {
                string sql = @"select c.Cus_PrintedName as [Khách hàng], c.C_Code as [Hợp đồng], c.CS_Code as [Điều khoản],
                    b.BS_Code as [Lịch book],  bl.BN_Name as [Chương trình],
                    bl.SB_Name as [CUT], 
                    year(b.SP_BookDate) AS [Năm], 
                    month(b.SP_BookDate) AS [Tháng], 
                    b.SP_BookDate AS [Ngày], 
                    dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                    dbo.myQuater(b.SP_BookDate) AS [Quý], 
                    b.SP_Position as [Vị trí], b.SP_Amount as [Giá], b.SP_Priority as [Ưu tiên]
                    from vwBooking b left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                    inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                    inner join vwTape t on b.BS_TapeID = t.T_ID
                    where b.SP_IsBroadcast = 0 and b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                    order by c.Cus_PrintedName, c.C_Code, c.CS_Code, BS_Code, bl.BN_Name, bl.SB_Name, b.SP_BookDate
                        ";
                return string.Format(sql, GetCustomersPara(ChooseType.Customer, "c.Cus_Code"), Paramenterized("c.C_Code", "=", Contract), Paramenterized("c.CS_Code", "=", ContractSection), Paramenterized("b.BS_Code", "=", BookSchedule)
                    , Paramenterized("t.T_Code", "=", Tape), Paramenterized("t.P_Code", "=", Product), Paramenterized("bl.B_StartTime", ">=", FromBlockTime), Paramenterized("bl.B_EndTime", "<=", ToBlockTime), Paramenterized("b.SP_BookDate", ">=", FromDate), Paramenterized("b.SP_BookDate", "<=", ToDate), GetCustomersPara(ChooseType.Block, "bl.B_Code"), CType);
            }
        }

        /// <summary>
        /// Turns one optional text filter into a SQL condition. A null or empty value gives (1 =
        /// 1), which leaves an AND chain unchanged; otherwise the code part is taken with
        /// ObjectModel.GetCodeFrom and escaped by DBVar as a string literal. Example: an unchecked
        /// contract gives (1 = 1).
        /// </summary>
        private static string Paramenterized(string field, string op, string value)
        {
            if (string.IsNullOrEmpty(value))
                return "(1 = 1)";
            return string.Format("{0} {1} {2}", field, op, DBVar.EscByVarType(ObjectModel.GetCodeFrom(value), DBVar.Type.DBString));
        }

        /// <summary>
        /// Any value before year 1900, including DateTime.MinValue from an unchecked filter, counts
        /// as no filter; other values are quoted in the text form that
        /// DateTimeUtil.StandardizeDateTime produces.
        /// </summary>
        private static string Paramenterized(string field, string op, DateTime value)
        {
            if (value < new DateTime(1900, 1, 1))
                return "(1 = 1)";
            return string.Format("{0} {1} '{2}'", field, op, DateTimeUtil.StandardizeDateTime(value));
        }

        /// <summary>
        /// Price list: each sub-block's time window, a position label from its Order (0 gives
        /// Trước, 1 to 9 Giữa, anything else Sau), weekday, price code, unit, amount and
        /// calculation type. Example: Order 5 maps to Giữa. Only the slot date range and the block
        /// list filter this query.
        /// </summary>
        public string BangGiaPS
        {
            get
            {
                string raw = "select CONVERT(varchar(5), sb.StartTime, 14) + '-' + CONVERT(varchar(5), sb.EndTime, 14) as [Thời gian],\r\n                            sb.Name as [Mã giờ quảng cáo], case when sb.[Order] = 0 then N'Trước' when sb.[Order] > 0 and sb.[Order] < 10 then N'Giữa' else N'Sau' end as [Vị trí],\r\n                            dbo.[mySmallIntWeekDay](sl.WeekDay) as [Thứ], bl.PrintedName as [Nội dung],\r\n                            p.Code as [Bảng giá], pd.Unit as [Đơn giá], pd.Amount as [Giá trị],\r\n                            case when pd.PriceType = 0 then N'Bằng đơn giá' else N'Qui tắc tam xuất' end as [Cách tính],\r\n                            sl.StartDate as [Áp dùng từ],  sl.EndDate as [Áp dụng đến]\r\n                        from Price p inner join AdType_Price ap on p.ID = ap.PriceID\r\n                            inner join PriceDetail pd on pd.AdType_PriceID = ap.ID\r\n                            inner join Slot sl on sl.PriceID = p.ID\r\n                            inner join SubBlock sb on sl.SubBlockID = sb.ID\r\n                            inner join Block bl on sb.BlockID = bl.ID\r\n                        where {0} and {1} and {2}\r\n                        group by sb.StartTime, sb.EndTime, sb.[Order], sb.Name, bl.PrintedName, p.Code, pd.Unit, pd.Amount, pd.PriceType, sl.WeekDay, sl.StartDate, sl.EndDate\r\n                        order by sb.StartTime, sb.EndTime, sb.[Order], sb.Name, bl.PrintedName, pd.Unit, pd.Amount, pd.PriceType, sl.WeekDay\r\n                        ";

                return string.Format(raw,
                    Paramenterized("sl.StartDate", ">=", FromDate),
                    Paramenterized("sl.EndDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.Code"));
            }
        }

        /// <summary>
        /// Sums bookings per customer, contract, section, schedule, tape, block and day, with
        /// counts of all spots, priority spots and 30-second equivalents; money columns pass
        /// through dbo.ToMoney with the user ID from {12}. The inner join to DaySession on the
        /// block's day session drops bookings whose left-joined block did not match.
        /// </summary>
        public string BangTongKetQuangCaoVaViTriUT
        {
            get
            {
                string raw = "select c.Cus_PrintedName as [Khách hàng], c.C_Code as [Mã HĐ],\r\n                    c.C_Content as [Nội dung], \r\n                    --c.CT_Name as [Loại HĐ],\r\n                    c.CS_Code as [Mã ĐK], \r\n                    --c.C_SignSource as [Đơn vị ký], ch.Name as [Kênh],\r\n                    --blockTaiTro.PrintedName as [Block tài trợ], \r\n                    dbo.myWeekDay(b.SP_BookDate) as [Thứ],\r\n                    DAY(b.SP_BookDate) as [Ngày], MONTH(b.SP_BookDate) as [Tháng],\r\n                    YEAR(b.SP_BookDate) as [Năm], b.BS_Code as [Mã book],\r\n                    dbo.myQuater(b.SP_BookDate) AS [Quý], \r\n                    t.T_Duration as [Thời lượng], \r\n                    --SUM(t.T_Duration) as [Tổng T/L],\r\n                    [dbo].[ToMoney]({12}, c.C_ID, b.SP_GrossAmount, 1) as [Giá trị], b.SP_GrossPriorityAmount as [Giá trị ưu tiên],\r\n                    [dbo].[ToMoney]({12}, c.C_ID, b.SP_GrossAmount + b.SP_GrossPriorityAmount, 1) as [Thành tiền],\r\n                    COUNT(b.SP_IsPriority) as [Spot ưu tiên], count(b.IsRepaird) as [Spot trả trước],\r\n                    COUNT(b.SP_ID) as [Số spot], SUM(t.STD_Spot30Ratio) as [Số spot 30s],\r\n                    b.SP_Position as [Vị trí], t.P_Name as [Sản phẩm],\r\n                    t.T_Code as [Mã băng], ds.Name as [Buổi],  bl.BN_Name as [Block],\r\n                    bl.SB_Name as [Block phụ]\r\n                from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID\r\n                inner join vwTape t on b.BS_TapeID = t.T_ID\r\n                left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n                inner join Chanel ch on b.BS_ChanelID = ch.ID\r\n                inner join DaySession ds on bl.B_DaySessionID = ds.ID\r\n                left join Block blockTaiTro on c.C_BlockID = blockTaiTro.ID\r\n                    --where b.SP_IsBroadcast = 0 and b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}\r\n                    where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}\r\n                    group by\r\n                c.Cus_PrintedName , c.C_Code, c.C_ID,\r\n                c.C_Content, c.CT_Name ,\r\n                c.CS_Code, c.C_SignSource, ch.Name,\r\n                c.C_BlockID, dbo.myWeekDay(b.SP_BookDate),\r\n                t.T_Duration, \r\n                t.T_Code, ds.Name,  bl.BN_Name,\r\n                bl.SB_Name, blockTaiTro.PrintedName,\r\n                b.SP_BookDate, b.BS_Code,\r\n                b.SP_GrossAmount , b.SP_GrossPriorityAmount ,\r\n                b.SP_Position, t.P_Name \r\n                        ";

                return string.Format(raw,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID
                    );
            }
        }

        /// <summary>
        /// Revenue detail for contracts with C_CType = 1 only. A Program row matches when its flag
        /// for the booking's S_WeekDay is set (0 pairs with Su, 1 to 6 with Mo to Sa) and the book
        /// date lies within the program's dates. Chanel is joined on 1=1, so each booking row pairs
        /// with every Chanel row and the channel code joins the grouping.
        /// </summary>
        public string ChiTietDoanhThuGRP
        {
            get
            {
                string raw = "select c.C_Code as [Hợp đồng], bl.BN_BroadcastTime as [Giờ phát sóng], \r\n\tb.SP_GPRP as [GPRP],\r\n\tSUM(b.SP_GrossAmount) as [Giá trị],\r\n\tbl.BN_Name as [Block],\r\n    pg.Name as [Chương trình],\r\n    t.T_Name as [Tên băng], \r\n    COUNT(b.SP_ID) as [Số spot], \r\n    year(b.SP_BookDate) AS [Năm], \r\n    month(b.SP_BookDate) AS [Tháng], \r\n    b.SP_BookDate AS [Ngày], \r\n    dbo.myWeekDay(b.SP_BookDate) AS [Thứ], \r\n    dbo.myQuater(b.SP_BookDate) AS [Quý], \r\n    pc.Name as [Nhóm sản phẩm],\r\n    bl.SB_Name as [CUT], b.SP_Note as [Ghi chú], b.BS_Code as [Lịch book], t.T_Code [Mã băng],\r\n    t.T_Duration as [Thời lượng], t.P_Name as [Tên sản phẩm], c.Cus_PrintedName as [Khách hàng],\r\n    c.CG_Code as [Khách hàng cha] , ch.Code as [Kênh]\r\n    from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID and c.C_CType = 1\r\n    inner join vwTape t on b.BS_TapeID = t.T_ID\r\n    left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n    inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID\r\nleft join Program pg on pg.BlockID = bl.B_ID and \r\n\t\t\t\t\t\t\t\t\t((b.S_WeekDay = 1 and pg.Mo = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 2 and pg.Tu = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 3 and pg.We = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 4 and pg.Th = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 5 and pg.Fr = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 6 and pg.Sa = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime\r\n    left join Chanel ch on 1=1\r\nwhere b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}\r\ngroup by c.CG_Code, c.C_Code, bl.BN_BroadcastTime, bl.SB_Name, bl.BN_Name, pg.Name, c.Cus_PrintedName, c.C_ID,\r\n    c.CS_Discount, c.CS_PriorityDiscount, b.P_Discount, b.P_PriorityDiscount, pc.Name, t.T_Name, t.T_Duration, t.P_Name, t.T_Code,\r\n    t.P_ProductCategoryID, b.BS_Code, b.SP_BookDate, b.SP_Position, b.SP_Amount, b.SP_PriorityAmount, b.SP_GPRP,\r\n    b.SP_GrossAmount, b.SP_Note , ch.Code\r\n                        ";

                return string.Format(raw,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType);
            }
        }

        /// <summary>
        /// Builds the broadcast revenue query once for each database in ListUserDatabase and stores
        /// the text for checked channels in ListQueryConnectString. It returns the text built for
        /// listNotMainDb[0], or an empty string when that database is not checked.
        /// </summary>
        public string DoanhThuPhatSong
        {
            get
            {
                // Lấy danh sách các kênh được chọn
                IList<string> checkedConnectionStrings = getlistChanelChecked();

                // tạo câu lệnh cho từng db
                string Query = "";

                // ListUserDatabase holds only databases where the user was found, so channels
                // recorded in ListInCorrectUsPass never get a query here.
                foreach (var item in ListUserDatabase)
                {
                    // Rows are grouped by month, so each row fills one month column. Only blocks
                    // with B_Status = 2 count. The net amount is gross × (100 − discount)/100 plus
                    // priority × (100 − priority discount)/100, times 1000 × (100 − bonus)/100.
                    // Example: gross 10 at 20%, priority 2 at 50% and bonus 10 give (8 + 1) × 1000
                    // × 0.9 = 8100 before dbo.ToMoney.
                    string QueryFormat = "select bl.BN_BroadcastTime as BroadcastTime,  ch.Code as [Kênh],\r\n                        case when pg.Name is null then bl.BN_Name else pg.Name end as [B_PrintedName], bl.BG_Code, bl.SB_Name,\r\n                        case when month(bk.SP_BookDate) = 1 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Jan,\r\n\t                    case when month(bk.SP_BookDate) = 1 then count(distinct bk.SP_ID) else 0 end as JanBook,\r\n                        case when month(bk.SP_BookDate) = 2 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Feb,\r\n\t                    case when month(bk.SP_BookDate) = 2 then count(distinct bk.SP_ID) else 0 end as FebBook,\r\n                        case when month(bk.SP_BookDate) = 3 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Mar,\r\n\t                    case when month(bk.SP_BookDate) = 3 then count(distinct bk.SP_ID) else 0 end as MarBook,\r\n                        case when month(bk.SP_BookDate) = 4 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Apr,\r\n\t                    case when month(bk.SP_BookDate) = 4 then count(distinct bk.SP_ID) else 0 end as AprBook,\r\n                        case when month(bk.SP_BookDate) = 5 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as May,\r\n\t                    case when month(bk.SP_BookDate) = 5 then count(distinct bk.SP_ID) else 0 end as MayBook,\r\n                        case when month(bk.SP_BookDate) = 6 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Jun,\r\n\t                    case when month(bk.SP_BookDate) = 6 then count(distinct bk.SP_ID) else 0 end as JunBook,\r\n                        case when month(bk.SP_BookDate) = 7 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Jul,\r\n\t                    case when month(bk.SP_BookDate) = 7 then count(distinct bk.SP_ID) else 0 end as JulBook,\r\n                        case when month(bk.SP_BookDate) = 8 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Aug,\r\n\t                    case when month(bk.SP_BookDate) = 8 then count(distinct bk.SP_ID) else 0 end as AugBook,\r\n                        case when month(bk.SP_BookDate) = 9 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Sep,\r\n\t                    case when month(bk.SP_BookDate) = 9 then count(distinct bk.SP_ID) else 0 end as SepBook,\r\n                        case when month(bk.SP_BookDate) = 10 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Oct,\r\n\t                    case when month(bk.SP_BookDate) = 10 then count(distinct bk.SP_ID) else 0 end as OctBook,\r\n                        case when month(bk.SP_BookDate) = 11 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Nov,\r\n\t                    case when month(bk.SP_BookDate) = 11 then count(distinct bk.SP_ID) else 0 end as NovBook,\r\n                        case when month(bk.SP_BookDate) = 12 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Dec,\r\n\t                    case when month(bk.SP_BookDate) = 12 then count(distinct bk.SP_ID) else 0 end as DecBook\r\n                        \r\n                    from vwBooking bk inner join vwContract c on bk.BS_ContractSectionID = c.CS_ID\r\n                        left join vwBlock bl on bk.S_SubBlockID = bl.SB_ID and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n                        inner join vwTape t on bk.BS_TapeID = t.T_ID \r\n                        --left join Program pg on pg.BlockID = bl.B_ID and pg.StartTime <= bk.SP_BookDate and pg.EndTime >= bk.SP_BookDate\r\n                        --left join Program pg on pg.ID = bk.S_ProgramID\r\n                        left join Program pg on pg.BlockID = bl.B_ID and \r\n\t\t\t\t\t\t\t\t\t((bk.S_WeekDay = 1 and pg.Mo = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 2 and pg.Tu = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 3 and pg.We = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 4 and pg.Th = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 5 and pg.Fr = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 6 and pg.Sa = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 0 and pg.Su = 1)) and bk.SP_BookDate between pg.StartTime and pg.EndTime\r\n                        left join Chanel ch on 1=1\r\n                    Where bk.SP_Status in (0, 1, 4) and bl.B_Status = 2 and {0} and {1} and {2} and {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} \r\n                    group by bl.BN_BroadcastTime, bl.BN_Name, pg.Name, bl.SB_Name,bl.BG_Code, month(bk.SP_BookDate), c.C_ID , ch.Code\r\n                        order by bl.BN_Name, pg.Name ";
                    // {11} receives this database's quoted user ID, so each database's query
                    // converts money with the ID valid in that database.
                    string databaseQuery = string.Format(QueryFormat,
                        GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                        Paramenterized("c.C_Code", "=", Contract),
                        Paramenterized("c.CS_Code", "=", ContractSection),
                        Paramenterized("bk.BS_Code", "=", BookSchedule),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("bk.SP_BookDate", ">=", FromDate),
                        Paramenterized("bk.SP_BookDate", "<=", ToDate),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                        "'" + item.Value.ToString() + "'"
                    );

                    // Reading this getter again without clearing ListQueryConnectString throws,
                    // because the same keys would be added twice.
                    if (checkedConnectionStrings.Contains(item.Key)) // Chỉ lấy những kênh được chọn.
                    {
                        // khởi tạo giá trị cho query ở form này
                        if (listNotMainDb[0].Equals(item.Key))
                        {
                            Query = databaseQuery;
                        }
                        // tạo dữ liệu cho query trên các db khác
                        ListQueryConnectString.Add(item.Key, databaseQuery);
                    }
                }
                return Query;
            }
        }

        /// <summary>
        /// Contract-section details joined from Customer, Contract, ContractSection and
        /// ContractType; only the contract and customer-list filters apply, and the text is built
        /// by concatenation rather than placeholders.
        /// </summary>
        private string TinhHinhTraQuyenLoiQuangCaoRpt
        {
            get
            {
                string raw =
                    "SELECT Contract.Code as [Tên], ContractSection.Discount as [Chiết khấu], ContractSection.Value as [Giá trị điều khoản], ContractType.Code as [Loại HĐ], Contract.Content as [Nội dung], ContractSection.ExcludeValue as [Giá trị trao đổi], ContractSection.MaxBookValue as [Giá trị book tối đa] FROM Customer inner join Contract on Contract.CustomerID = Customer.ID inner join ContractSection on ContractSection.ContractID = Contract.ID inner join ContractType on Contract.ContractTypeID = ContractType.ID WHERE " + Paramenterized("Contract.Code", "=", Contract) + " AND " + GetCustomersPara(ChooseType.Customer, "Customer.Code");

                return raw;
            }
        }

        /// <summary>
        /// Always yields (1 = 1); it fills the {11} slot of the report queries without restricting
        /// rows.
        /// </summary>
        private string CType
        {
            get
            {
                return " (1 = 1) ";
            }
        }


        /// <summary>
        /// Lists contract sections that have at least one booking passing the filters, reached
        /// through vwBooking, with income policy and status shown as text. Here the date range
        /// filters the contract's SignDate, not the book dates, and {0} to {10} run from the
        /// customer list to the block list.
        /// </summary>
        public string BangKeHopDong
        {
            get
            {
                string bkhd = "SELECT cus.PrintedName as [Tên Khách Hàng], c.Code AS [Mã Số Hợp Đồng], c.SignDate AS [Ngày Ký], CASE WHEN cs.IncomePolicy = 0 THEN N'Không tính doanh thu' WHEN cs.IncomePolicy = 1 THEN N'Tiền Book' WHEN cs.IncomePolicy = 2 THEN N'Giá trị thu của điều khoản' END AS [Tính Doanh Thu],cs.Value AS [Giá Trị Điều Khoản],cs.ExcludeValue AS [Giá trị Trao Đổi],cs.Discount AS [Chiếc Khấu],CASE WHEN c.Status = 0 THEN N'Đang Thực Hiện' WHEN c.Status = 1 THEN N'Kết Thúc' END AS [Tình Trạng],c.Content AS [Nội Dung]\r\n                    ,ct.Name as [Loại hợp đồng], cus.Code as [Mã khách hàng], c.ValidFrom as [Ngày bắt đầu], c.ValidTo as [Ngày kết thúc]\r\n                    ,cs.ValidFrom as [Ngày bắt đầu điều khoản], cs.ValidTo as [Ngày kết thúc điều khoản]\r\n                 FROM Customer cus, Contract c, ContractSection cs inner join vwBooking bk on bk.BS_ContractSectionID = cs.ID inner join vwTape t on bk.BS_TapeID = t.T_ID left join vwBlock bl on bk.S_SubBlockID = bl.SB_ID  and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n                    inner join ContractType ct on cs.ContractTypeID = ct.ID\r\n                    WHERE c.CustomerID = cus.ID AND cs.ContractID = c.ID AND {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7} AND {8} AND {9} AND {10}\r\n                    group by cus.PrintedName, cus.Name, c.Code , c.SignDate, c.Code, cs.IncomePolicy, cs.Value, cs.ExcludeValue, cs.Discount, c.Status, c.Content, cs.Code \r\n                    ,ct.Name, cus.Code, c.ValidFrom, c.ValidTo\r\n                    ,cs.ValidFrom, cs.ValidTo\r\n                    ORDER BY c.Code, c.SignDate, cs.Code";

                return string.Format(bkhd,
                        GetCustomersPara(ChooseType.Customer, "cus.Code"),
                        Paramenterized("c.Code", "=", Contract),
                        Paramenterized("cs.Code", "=", ContractSection),
                        Paramenterized("bk.BS_Code", "=", BookSchedule),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        Paramenterized("c.SignDate", ">=", FromDate),
                        Paramenterized("c.SignDate", "<=", ToDate),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"));
            }
        }

        public string BangKeQuangCao
        {
            //Bảng kê quảng cáo
            get
            {
                // Advertising list per customer, contract, section, date, block, tape and
                // position. StdDuration is cross-joined and kept where MinDur < duration ≤ MaxDur,
                // and its Ratio is summed as the 30-second count. Thành tiền is SUM(gross × (100 −
                // discount)/100) × 1000 × (100 − bonus)/100; gross 10, discount 20 and bonus 10
                // give 7200 before dbo.ToMoney. The inner join to vwBlock leaves out bookings with
                // no block for that date.
                string query = "SELECT c.CUS_Name AS [Khách hàng], c.C_Code AS [Hợp đồng], c.CS_Code AS [Điều khoản], " +
                "year(b.SP_BookDate) AS [Năm], month(b.SP_BookDate) AS [Tháng], b.SP_BookDate AS [Ngày], dbo.myWeekDay(b.SP_BookDate) AS [Thứ], " +
                "dbo.myQuater(b.SP_BookDate) AS [Quý], b.BS_Code AS [Mã lịch], " +
                "bl.BN_Name AS [Block], bl.B_Code AS [Mã Block], bl.BN_BroadcastTime AS [Vệt giờ], " +
                "t.T_Code AS [Mã băng], t.T_Name AS [Tên băng], t.T_Duration AS [Thời lượng], " +
                "isnull(t.T_Duration, 0)*count(*) AS [Tổng T/L], " +
                "c.CT_Name as [Loại], " + 
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_Amount)*1000.0, 1) AS [Đơn giá], " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossAmount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100)*1000.0*(100 - c.CS_BonusDiscount)/100, 0) AS [Thành tiền], " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossPriorityAmount)*1000.0, 1) AS [Giá ưu tiên], " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossAmount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100)*1000.0*(100 - c.CS_BonusDiscount)/100, 0) + " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossPriorityAmount)*1000.0, 1) AS [Tổng cộng], " +
                "SUM(b.SP_IsPriority) AS [Spot ưu tiên], COUNT(*) AS[Số spot], " +
                "sum(case when b.SP_Position <> 'A' then 1 else 0 end) AS [Số spot ƯT], " +
                "SUM(std.Ratio) AS [Số spot 30s], " +
                "t.P_Name AS [Sản phẩm], " +
                "[dbo].[ToMoney]({12}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) AS [Chiết khấu], " +
				"[dbo].[ToMoney]({12}, c.C_ID, c.CS_BonusDiscount, 0) AS [Chiết khấu thưởng], " +
                "bl.BG_Name AS [Nhóm Block], SUM(t.T_Duration) AS [T/L sử dụng], bl.SB_MaxDuration AS [T/L tối đa], pg.Name AS [Chương trình], " +
                "b.SP_Position AS [Vị trí], b.SP_Ord AS [Thứ tự], bl.SB_Name as [CUT] " +
                "FROM vwBooking b INNER JOIN vwContract c ON b.BS_ContractSectionID = c.CS_ID " +
                "INNER JOIN vwTape t ON b.BS_TapeID = t.T_ID " +
                "INNER JOIN vwBlock bl ON b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate " +
                "left join Program pg on pg.BlockID = bl.B_ID and \r\n\t\t\t\t\t\t\t\t\t" +
                "((b.S_WeekDay = 1 and pg.Mo = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 2 and pg.Tu = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 3 and pg.We = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 4 and pg.Th = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 5 and pg.Fr = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 6 and pg.Sa = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime  " +
                "INNER JOIN Chanel cn ON b.BS_ChanelID = cn.ID, StdDuration std WHERE std.MinDur < t.T_Duration AND t.T_Duration <= std.MaxDur " +
                "and b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}" +
                "GROUP BY c.C_SignSource, c.CUS_Name, c.C_ID, c.C_Code, C.C_Content, C.CS_Code, C.CS_Discount, c.CS_BonusDiscount, b.P_Discount, t.T_Code, t.T_Name, t.T_Duration, t.P_Name, bl.BN_BroadcastTime, bl.B_Code, bl.BN_Name, bl.SB_Name, c.CT_Name, bl.B_Name, bl.BG_PrintedName, pg.Name, bl.BG_Name, bl.SB_Name, bl.SB_MaxDuration, cn.Name, year(b.SP_BookDate),month(b.SP_BookDate), day(b.SP_BookDate), " +
                "b.SP_BookDate,b.BS_Code, dbo.myWeekDay(b.SP_BookDate), b.SP_Position, b.SP_Ord ";

                // {12} takes UserID for dbo.ToMoney; {11} takes CType.
                return string.Format(query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID);
            }
        }

        public string BangKeTheoDoiViTriUUTien
        {
            //Bảng kê theo dõi vị trí ưu tiên
            get
            {
                // Tracks priority positions per booking day: Spot ưu tiên counts spots not in
                // position 'A', the -all column adds 'A' spots marked pending, the requested count
                // is spots with a spot or book note, and the remaining column is requested minus
                // priority. Example: 5 noted spots of which 3 are not 'A' leave 2.
                string query = @"SELECT 
                    c.Cus_Name AS [Khách hàng], 
                    c.C_Code AS [Hợp đồng], 
                    c.CS_Code as [Điều khoản],   
                    c.C_SignSource as [ĐV Ký], 
                    c.CT_Name as [Loại], 
                    YEAR(b.SP_BookDate) as [Năm], 
                    MONTH(b.SP_BookDate) as [Tháng], 
                    b.SP_BookDate AS [Ngày], 
                    dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                    dbo.myQuater(b.SP_BookDate) AS [Quý], 
                    [dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossPriorityAmount), 1) as [Giá ưu tiên], 
                    SUM(case when b.SP_Position <> 'A' then 1 else 0 end) as [Spot ưu tiên], 
                    SUM(case when b.SP_Position <> 'A' then 1 else 0 end) + SUM(case when b.SP_Position = 'A' and b.SP_Pending = 1 then 1 else 0 end) as [Spot ưu tiên-all], 
                    --case when SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) = 0 then -1 else 1.0*SUM(case when b.SP_Position <> 'A' then 1 else 0 end) + SUM(case when b.SP_Position = 'A' and b.SP_Pending = 1 then 1 else 0 end)/SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) end as [Ưu tiên còn lại] ,
                    SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) - SUM(case when b.SP_Position <> 'A' then 1 else 0 end) as [Ưu tiên còn lại] ,
                    SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) as [Số spot ưu tiên yêu cầu],
                    bl.B_Name as [Block], 
                    bl.BG_Name as [Nhóm Block], 
                    bl.SB_Name as [CUT], 
                    t.p_Name as [Tên sản phẩm], 
                    b.SP_Position as [Vị trí], 
                    b.SP_Note as [Ghi chú spot], 
                    b.BS_Note as [Ghi chú book] ,
                    [dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_Amount), 1) as [Đơn giá],
                    b.BS_Code as [Mã lịch],
                    t.T_Name as [Tên băng]
                FROM    dbo.vwBooking b INNER JOIN 
                        dbo.vwContract c ON b.BS_ContractSectionID = c.CS_ID 
                        --INNER JOIN dbo.vwBlock bl ON b.S_SubBlockID = bl.SB_ID 
                        left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                        inner join vwTape t on t.T_ID = b.BS_TapeID 
                WHERE b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                GROUP BY c.C_SignSource, c.Cus_Name, c.C_ID, c.C_Code, c.CS_Code,  c.CT_Name, 
                        YEAR(b.SP_BookDate), dbo.myQuater(b.SP_BookDate),MONTH(b.SP_BookDate), dbo.myWeekDay(b.SP_BookDate), b.SP_BookDate, bl.B_Name,bl.BG_Name, bl.SB_Name, t.T_Name, t.p_Name, b.BS_Code, b.SP_Position, b.BS_Note, b.SP_Note ";
                return string.Format(query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID);
            }
        }

        public string BangKeTheoDoiThucBookQuaTungThoiKy
        {
            get
            {
                // Groups actual bookings by contract section, year, quarter, month, block and
                // block group. Giá trị uses SP_Amount and Thành tiền SP_GrossAmount, each × (100 −
                // discount)/100 × (100 − bonus)/100 with nulls counted as 0. Example: amount 50,
                // discount 10 and bonus 0 give 45 before dbo.ToMoney.
                string query = "SELECT c.Cus_Name AS [Khách hàng], c.C_Code AS [Hợp đồng], " +
                    "c.CT_Name as [Loại hợp đồng], " +
                    "C.C_Content as [Nội dung], " +
                    "c.CS_Code as [Điều khoản],  c.C_SignSource as [ĐV Ký], " +                
                    "c.CS_Value as [Giá trị ĐK], c.CS_ExcludeValue as [GT trao đổi], (c.CS_Value + c.CS_ExcludeValue) as [Tổng giá trị], " +
                    "YEAR(b.SP_BookDate) as [Năm], MONTH(b.SP_BookDate) as [Tháng], dbo.myQuater(b.SP_BookDate) AS [Quý], " +
                    "[dbo].[ToMoney]({12}, c.C_ID, SUM(isnull(b.SP_Amount,0) * (100 - isnull(dbo.GetDiscount(c.CS_Discount, b.P_Discount),0))/100*(100 - c.CS_BonusDiscount)/100), 0) AS [Giá trị], " +
                    " [dbo].[ToMoney]({12}, c.C_ID, SUM(isnull(b.SP_GrossAmount,0) * (100 - isnull(dbo.GetDiscount(c.CS_Discount, b.P_Discount),0))/100*(100 - c.CS_BonusDiscount)/100), 0) as [Thành tiền], " +
                    "Count(*) AS [Số spot],  SUM(t.STD_Spot30Ratio) AS [Số spot 30s], " +
                    "bl.BN_Name as [Block], bl.BG_Name as [Nhóm Block] " +

                    "FROM    dbo.vwBooking b INNER JOIN " +
                    "dbo.vwContract c ON b.BS_ContractSectionID = c.CS_ID INNER JOIN " +
                            "dbo.vwBlock bl ON b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate " +
                            "INNER JOIN  " +
                        "dbo.vwTape t ON b.BS_TapeID = t.T_ID\t " +
                    "WHERE b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}" +
                    "GROUP BY c.C_SignSource, c.Cus_Name, c.C_Code, c.C_ID,  c.CS_Code,  c.CT_Name, c.CS_Value,c.CS_ExcludeValue, " +
                    "YEAR(b.SP_BookDate), dbo.myQuater(b.SP_BookDate),MONTH(b.SP_BookDate), " +
                    "bl.BN_Name,bl.BG_Name,c.C_Content ";
                return string.Format(query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID);
            }
        }

        /// <summary>
        /// Builds the benefit-tracking query in two passes. The WHERE clause is formatted first
        /// with its own twelve arguments, so its placeholders are already filled when the outer
        /// string.Format runs; the outer pass then fills {0} in the opening and in-period sums with
        /// the quoted start date.
        /// </summary>
        public string BangKeTheoDoiTraQuyenLoi
        {
            get
            {
                // When FromDate is DateTime.MinValue the start date falls back to
                // DateTimeUtil.MinDate, so the comparisons in the sums still receive a date.
                string fromDateStr = DateTimeUtil.StandardizeDateTime(FromDate);
                if (FromDate == DateTime.MinValue)
                    fromDateStr = DateTimeUtil.MinDate.ToString();
                string toDateStr = "";
                if (ToDate == DateTime.MinValue)
                    toDateStr = DateTimeUtil.MinDate.ToString();

                // The remaining columns subtract the net booked total from the section value and
                // from the exchange value, each divided by 1000 first; UserID is concatenated
                // straight into every dbo.ToMoney call instead of going through a placeholder.
                string query = "SELECT  year(b.SP_BookDate) AS [Năm], month(b.SP_BookDate) AS [Tháng], " +
                    "b.SP_BookDate AS [Ngày], dbo.myWeekDay(b.SP_BookDate) AS [Thứ], dbo.myQuater(b.SP_BookDate) AS [Quý], " +
                    "c.Cus_Name AS [Khách hàng], " +
                    "c.C_Code AS [Hợp đồng], c.CS_Code as [Điều khoản],  c.C_SignSource as [ĐV Ký], c.CT_Name as [Loại], c.C_Content as [Nội dung], " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_Value/1000, 1) as [Giá trị điều khoản], " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_ExcludeValue/1000, 1) as [Giá trị trao đổi], " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, SUM(case when b.SP_BookDate < {0} THEN 1 ELSE 0 END * b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) AS [Số đầu kỳ],  " +
                    
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, SUM(case when b.SP_BookDate >= {0} THEN 1 ELSE 0 END * b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) AS [Thực book trong kỳ],  " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_ExcludeValue/1000 - SUM(b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) as [Còn lại trao đổi], " +

                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_Value/1000 - SUM(b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) as [Còn lại điều khoản] " +
                    "FROM dbo.vwBooking b INNER JOIN dbo.vwContract c ON b.BS_ContractSectionID = c.CS_ID " +
                    "INNER JOIN dbo.vwBlock bl ON b.S_SubBlockID = bl.SB_ID inner join vwTape t on b.BS_TapeID = t.T_ID  " +
                    string.Format(" WHERE b.SP_Status in (0, 1, 4) and {0} and {1} and {2} and {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}",
                        GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                        Paramenterized("c.C_Code", "=", Contract),
                        Paramenterized("c.CS_Code", "=", ContractSection),
                        Paramenterized("b.BS_Code", "=", BookSchedule),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("b.SP_BookDate", ">=", FromDate),
                        Paramenterized("b.SP_BookDate", "<=", ToDate),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                        CType) +
                    "GROUP BY b.SP_BookDate, c.C_SignSource, c.Cus_Name, c.C_ID, c.C_Code, c.CS_Code, c.CT_Name, c.CS_ExcludeValue, c.C_Content, c.CS_Value ";


                return string.Format(query,
                    "'" + fromDateStr + "'",
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    "'" + toDateStr + "'");

            }

        }

    
        /// <summary>
        /// Runs the GRP sales list directly on the checked channels. Gross value: a nonzero
        /// PurchaseGRP gives PurchaseGRP × CPRP; otherwise a GPRP total up to MaxGRP gives CPRP ×
        /// total, and a larger total gives CPRP × MaxGRP. Example with CPRP 100 and MaxGRP 10:
        /// total 8 gives 800, total 12 gives 1000, PurchaseGRP 5 gives 500. CountSpots counts spots
        /// with status 0, 1 or 4 per section, tape and starting month of the schedule.
        /// </summary>
        public DataSet GetBangKeGRP()
        {
            string query = @"
select cus.PrintedName as Cus_PrintedName, ct.Code as C_Code
, t.Name as T_Name, p.Name as P_Name
, YEAR(grp.BookMonth)as [Year], MONTH(grp.BookMonth) as [Month], t.Code as T_Code, t.Duration as T_Duration
, sum(grp.RequestGRP) as CS_RequestRating, sum(grp.GPRP) as GPRP, grp.CPRP, e.Name as Emp
, grp.MaxGRP as CS_MaxGRP
--,bs.Code
, CountSpots.SpotNum as Spots
,case when grp.PurchaseGRP <> 0 then grp.PurchaseGRP*grp.CPRP when sum(grp.GPRP) <= grp.MaxGRP then grp.CPRP*sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.CPRP*grp.MaxGRP else grp.PurchaseGRP*grp.CPRP end as GrossValue
,case when grp.PurchaseGRP <> 0 then grp.PurchaseGRP*grp.CPRP when sum(grp.GPRP) <= grp.MaxGRP then sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.MaxGRP else grp.PurchaseGRP end as GrossGRP
,cs.Discount + cs.BonusDiscount as Discount
from GRP grp inner join Tape t on grp.TapeID = t.ID
inner join ContractSection cs on grp.ContractSectionID = cs.ID --and cs.CType = 0
inner join (select bs.ContractSectionID, bs.TapeID, YEAR(bs.ValidFrom) as [Year], MONTH(bs.ValidFrom) as [Month], count(sp.ID) as SpotNum from 
BookScheduler bs 
inner join Spot sp on sp.BookScheudlerID = bs.ID
where sp.Status in (0, 1, 4)
group by bs.ContractSectionID, bs.TapeID, YEAR(bs.ValidFrom), MONTH(bs.ValidFrom)
) CountSpots on CountSpots.ContractSectionID = cs.ID and CountSpots.TapeID = t.ID and CountSpots.[Year] = YEAR(grp.BookMonth) and CountSpots.[Month] = MONTH(grp.BookMonth)
inner join Contract ct on cs.ContractID = ct.ID
inner join Customer cus on ct.CustomerID = cus.ID
inner join Product p on t.ProductID = p.ID
inner join Employee e on e.ID = ct.EmployeeID
where {0} AND {1} AND {2} AND {3} and {4} and {5} and {6}
group by YEAR(grp.BookMonth), MONTH(grp.BookMonth), e.Name, cus.PrintedName, ct.Code, cs.Discount, cs.BonusDiscount, t.Code, t.Duration, t.Name, p.Name
, grp.ID, grp.CPRP, grp.MaxGRP, grp.PurchaseGRP, cs.id, CountSpots.SpotNum--, bs.Code--, cs.id,
order by YEAR(grp.BookMonth), MONTH(grp.BookMonth), p.Name, t.Name, t.Duration, t.Code";
            // Seven filters apply: customer list, contract, section, tape, product and the
            // BookMonth range; the block filters play no part here.
            query = string.Format(query,
                            GetCustomersPara(ChooseType.Customer, "cus.Code"),
                            Paramenterized("ct.Code", "=", Contract),
                            Paramenterized("cs.Code", "=", ContractSection),
                            Paramenterized("t.Code", "=", Tape),
                            Paramenterized("p.Code", "=", Product),
                            Paramenterized("grp.BookMonth", ">=", FromDate),
                            Paramenterized("grp.BookMonth", "<=", ToDate));

            DBAccess dA = DBAccess.CreateInstance();
            DataSet result = new DataSet();
            // The query runs on every checked channel in one call, and the data set is returned as
            // DBAccess fills it.
            dA.ExecuteQuery(query, out result, getlistChanelChecked());
            return result;

        }

        public DataSet GetTheoDoiDiscountGRP()
        {
            // Sums GRP value per customer, contract section and month: the inner query gives each
            // tape GRP30 = 30-second ratio × GPRP, and the outer query adds GRP30 × CPRP. Example:
            // ratio 1.5, GPRP 4 and CPRP 100 contribute 600. Only contracts with C_CType = 1 are
            // read.
            string query = @"select grp.Cus_PrintedName, grp.Cus_Address, grp.Cus_Phone, grp.Cus_Fax, grp.C_Code, grp.CS_Code, SUM(grp.GRP30*grp.CPRP) as [Value], grp.Year as [Year], grp.Month as [Month], grp.CS_Discount, grp.CS_BonusDiscount
from (
select  c.Cus_PrintedName, c.Cus_Address, c.Cus_Phone, c.Cus_Fax, c.CS_Code, c.C_Code, c.CS_Discount, c.CS_BonusDiscount, year(b.SP_BookDate)as [Year], 
	month(b.SP_BookDate) as [Month],t.T_Code, 
	t.T_Name, t.T_Duration, t.P_Name,g.GPRP as GPRP,
	count(*) as Spots, g.RequestGRP as CS_RequestRating, 
	g.MaxGRP as CS_MaxGRP, 
	case when g.GPRP < g.MaxGRP then g.GPRP else g.MaxGRP end as GrossGRP, 
		g.CPRP as CPRP,  (case when g.GPRP < g.MaxGRP then g.GPRP else g.MaxGRP end)*g.CPRP as GrossValue,t.STD_Spot30Ratio*g.GPRP as GRP30, e.Name as Emp 
    from vwContract c inner join vwBooking b on c.CS_ID = b.BS_ContractSectionID                               
		inner join vwTape t on b.BS_TapeID = t.T_ID inner join GRP g on g.ContractSectionID = c.CS_ID and YEAR(g.BookMonth) = YEAR(b.SP_BookDate) and MONTH(g.BookMonth) = MONTH(b.SP_BookDate)
		left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
		inner join Employee e on e.ID = c.C_EmployeeID inner join (             
		select contractsectionID, sum(gprp) as gprp from BookScheduler bsch group by contractsectionID) book on book.contractsectionID = c.CS_ID
					where c.C_CType = 1 and b.SP_Status in (0, 1, 4)  AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10}
        group by c.Cus_PrintedName, c.Cus_Address, c.Cus_Phone, c.Cus_Fax, c.C_Code, c.CS_Code, c.CS_Discount, c.CS_BonusDiscount, year(b.SP_BookDate), month(b.SP_BookDate), e.Name, t.P_Name,t.T_Code, t.T_Name, t.T_Duration, t.STD_Spot30Ratio, g.GPRP, g.RequestGRP, g.MaxGRP, g.CPRP--, book.GPRP
                ) grp
                
group by grp.Cus_PrintedName, grp.Cus_Address, grp.Cus_Phone, grp.Cus_Fax, grp.Year, grp.Month, grp.C_Code, grp.CS_Code, grp.CS_Discount, grp.CS_BonusDiscount";
            query = string.Format(query,
                GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                Paramenterized("c.C_Code", "=", Contract),
                Paramenterized("c.CS_Code", "=", ContractSection),
                Paramenterized("b.BS_Code", "=", BookSchedule),
                Paramenterized("t.T_Code", "=", Tape),
                Paramenterized("t.P_Code", "=", Product),
                Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                Paramenterized("b.SP_BookDate", ">=", FromDate),
                Paramenterized("b.SP_BookDate", "<=", ToDate),
                GetCustomersPara(ChooseType.Block, "bl.B_Code")
                );
            DBAccess dA = DBAccess.CreateInstance();
            DataSet result = new DataSet();
            dA.ExecuteQuery(query, out result, getlistChanelChecked());
            return result;
        }

        public DataSet GetBangTheoDoiTLPS()
        {
            // Per-block monthly grid: dateN is the day's total tape duration divided by 60, sdateN
            // the spot count and pdateN the duration as a percentage of b_MaxBookDuration. The
            // inner query groups by book date and block, so each row fills one day, and the outer
            // query sums per block and month. Example: three tapes of 30 in a block with maximum
            // 300 give 1.5 and 30.
            string query = string.Format(@"select TLPS.Block as [Block], TLPS.BN_BroadcastTime as [BroadcastTime], TLPS.[MaxBlock] as [MaxBlock],
        month( TLPS.SpotDate) as SpotDate,
        year( TLPS.SpotDate) as [Year],
		SUM(TLPS.date1) as date1, 
        SUM(TLPS.date2) as date2, 
        SUM(TLPS.date3) as date3,
        SUM(TLPS.date4) as date4,
        SUM(TLPS.date5) as date5, 
        SUM(TLPS.date6) as date6, 
        SUM(TLPS.date7) as date7,
        SUM(TLPS.date8) as date8,
        SUM(TLPS.date9) as date9, 
        SUM(TLPS.date10) as date10, 
        SUM(TLPS.date11) as date11, 
        SUM(TLPS.date12) as date12, 
        SUM(TLPS.date13) as date13, 
        SUM(TLPS.date14) as date14,
        SUM(TLPS.date15) as date15, 
        SUM(TLPS.date16) as date16, 
        SUM(TLPS.date17) as date17, 
        SUM(TLPS.date18) as date18, 
        SUM(TLPS.date19) as date19, 
        SUM(TLPS.date20) as date20, 
        SUM(TLPS.date21) as date21, 
        SUM(TLPS.date22) as date22, 
        SUM(TLPS.date23) as date23, 
        SUM(TLPS.date24) as date24, 
        SUM(TLPS.date25) as date25, 
        SUM(TLPS.date26) as date26, 
        SUM(TLPS.date27) as date27, 
        SUM(TLPS.date28) as date28, 
        SUM(TLPS.date29) as date29, 
        SUM(TLPS.date30) as date30, 
        SUM(TLPS.date31) as date31,
        
        SUM(TLPS.sdate1) as sdate1, 
        SUM(TLPS.sdate2) as sdate2, 
        SUM(TLPS.sdate3) as sdate3,
        SUM(TLPS.sdate4) as sdate4,
        SUM(TLPS.sdate5) as sdate5, 
        SUM(TLPS.sdate6) as sdate6, 
        SUM(TLPS.sdate7) as sdate7,
        SUM(TLPS.sdate8) as sdate8,
        SUM(TLPS.sdate9) as sdate9, 
        SUM(TLPS.sdate10) as sdate10, 
        SUM(TLPS.sdate11) as sdate11, 
        SUM(TLPS.sdate12) as sdate12, 
        SUM(TLPS.sdate13) as sdate13, 
        SUM(TLPS.sdate14) as sdate14,
        SUM(TLPS.sdate15) as sdate15, 
        SUM(TLPS.sdate16) as sdate16, 
        SUM(TLPS.sdate17) as sdate17, 
        SUM(TLPS.sdate18) as sdate18, 
        SUM(TLPS.sdate19) as sdate19, 
        SUM(TLPS.sdate20) as sdate20, 
        SUM(TLPS.sdate21) as sdate21, 
        SUM(TLPS.sdate22) as sdate22, 
        SUM(TLPS.sdate23) as sdate23, 
        SUM(TLPS.sdate24) as sdate24, 
        SUM(TLPS.sdate25) as sdate25, 
        SUM(TLPS.sdate26) as sdate26, 
        SUM(TLPS.sdate27) as sdate27, 
        SUM(TLPS.sdate28) as sdate28, 
        SUM(TLPS.sdate29) as sdate29, 
        SUM(TLPS.sdate30) as sdate30, 
        SUM(TLPS.sdate31) as sdate31,
        
        SUM(TLPS.pdate1) as pdate1, 
        SUM(TLPS.pdate2) as pdate2, 
        SUM(TLPS.pdate3) as pdate3,
        SUM(TLPS.pdate4) as pdate4,
        SUM(TLPS.pdate5) as pdate5, 
        SUM(TLPS.pdate6) as pdate6, 
        SUM(TLPS.pdate7) as pdate7,
        SUM(TLPS.pdate8) as pdate8,
        SUM(TLPS.pdate9) as pdate9, 
        SUM(TLPS.pdate10) as pdate10, 
        SUM(TLPS.pdate11) as pdate11, 
        SUM(TLPS.pdate12) as pdate12, 
        SUM(TLPS.pdate13) as pdate13, 
        SUM(TLPS.pdate14) as pdate14,
        SUM(TLPS.pdate15) as pdate15, 
        SUM(TLPS.pdate16) as pdate16, 
        SUM(TLPS.pdate17) as pdate17, 
        SUM(TLPS.pdate18) as pdate18, 
        SUM(TLPS.pdate19) as pdate19, 
        SUM(TLPS.pdate20) as pdate20, 
        SUM(TLPS.pdate21) as pdate21, 
        SUM(TLPS.pdate22) as pdate22, 
        SUM(TLPS.pdate23) as pdate23, 
        SUM(TLPS.pdate24) as pdate24, 
        SUM(TLPS.pdate25) as pdate25, 
        SUM(TLPS.pdate26) as pdate26, 
        SUM(TLPS.pdate27) as pdate27, 
        SUM(TLPS.pdate28) as pdate28, 
        SUM(TLPS.pdate29) as pdate29, 
        SUM(TLPS.pdate30) as pdate30, 
        SUM(TLPS.pdate31) as pdate31
from (
select 
        bl.B_Code as Block, bl.BN_BroadcastTime,
        case when day(bk.SP_BookDate) = 1 then 1.0*SUM(t.T_Duration)/60 else 0 end as date1, 
        case when day(bk.SP_BookDate) = 2 then 1.0*SUM(t.T_Duration)/60 else 0 end as date2, 
        case when day(bk.SP_BookDate) = 3 then 1.0*SUM(t.T_Duration)/60 else 0 end as date3,
        case when day(bk.SP_BookDate) = 4 then 1.0*SUM(t.T_Duration)/60 else 0 end as date4,
        case when day(bk.SP_BookDate) = 5 then 1.0*SUM(t.T_Duration)/60 else 0 end as date5, 
        case when day(bk.SP_BookDate) = 6 then 1.0*SUM(t.T_Duration)/60 else 0 end as date6, 
        case when day(bk.SP_BookDate) = 7 then 1.0*SUM(t.T_Duration)/60 else 0 end as date7, 
        case when day(bk.SP_BookDate) = 8 then 1.0*SUM(t.T_Duration)/60 else 0 end as date8,
        case when day(bk.SP_BookDate) = 9 then 1.0*SUM(t.T_Duration)/60 else 0 end as date9, 
        case when day(bk.SP_BookDate) = 10 then 1.0*SUM(t.T_Duration)/60 else 0 end as date10, 
        case when day(bk.SP_BookDate) = 11 then 1.0*SUM(t.T_Duration)/60 else 0 end as date11, 
        case when day(bk.SP_BookDate) = 12 then 1.0*SUM(t.T_Duration)/60 else 0 end as date12, 
        case when day(bk.SP_BookDate) = 13 then 1.0*SUM(t.T_Duration)/60 else 0 end as date13, 
        case when day(bk.SP_BookDate) = 14 then 1.0*SUM(t.T_Duration)/60 else 0 end as date14,
        case when day(bk.SP_BookDate) = 15 then 1.0*SUM(t.T_Duration)/60 else 0 end as date15, 
        case when day(bk.SP_BookDate) = 16 then 1.0*SUM(t.T_Duration)/60 else 0 end as date16, 
        case when day(bk.SP_BookDate) = 17 then 1.0*SUM(t.T_Duration)/60 else 0 end as date17, 
        case when day(bk.SP_BookDate) = 18 then 1.0*SUM(t.T_Duration)/60 else 0 end as date18, 
        case when day(bk.SP_BookDate) = 19 then 1.0*SUM(t.T_Duration)/60 else 0 end as date19, 
        case when day(bk.SP_BookDate) = 20 then 1.0*SUM(t.T_Duration)/60 else 0 end as date20, 
        case when day(bk.SP_BookDate) = 21 then 1.0*SUM(t.T_Duration)/60 else 0 end as date21, 
        case when day(bk.SP_BookDate) = 22 then 1.0*SUM(t.T_Duration)/60 else 0 end as date22, 
        case when day(bk.SP_BookDate) = 23 then 1.0*SUM(t.T_Duration)/60 else 0 end as date23, 
        case when day(bk.SP_BookDate) = 24 then 1.0*SUM(t.T_Duration)/60 else 0 end as date24, 
        case when day(bk.SP_BookDate) = 25 then 1.0*SUM(t.T_Duration)/60 else 0 end as date25, 
        case when day(bk.SP_BookDate) = 26 then 1.0*SUM(t.T_Duration)/60 else 0 end as date26, 
        case when day(bk.SP_BookDate) = 27 then 1.0*SUM(t.T_Duration)/60 else 0 end as date27, 
        case when day(bk.SP_BookDate) = 28 then 1.0*SUM(t.T_Duration)/60 else 0 end as date28, 
        case when day(bk.SP_BookDate) = 29 then 1.0*SUM(t.T_Duration)/60 else 0 end as date29, 
        case when day(bk.SP_BookDate) = 30 then 1.0*SUM(t.T_Duration)/60 else 0 end as date30, 
        case when day(bk.SP_BookDate) = 31 then 1.0*SUM(t.T_Duration)/60 else 0 end as date31, 
        
        case when day(bk.SP_BookDate) = 1 then count(bk.SP_ID) else 0 end as sdate1, 
        case when day(bk.SP_BookDate) = 2 then count(bk.SP_ID) else 0 end as sdate2, 
        case when day(bk.SP_BookDate) = 3 then count(bk.SP_ID) else 0 end as sdate3,
        case when day(bk.SP_BookDate) = 4 then count(bk.SP_ID) else 0 end as sdate4,
        case when day(bk.SP_BookDate) = 5 then count(bk.SP_ID) else 0 end as sdate5, 
        case when day(bk.SP_BookDate) = 6 then count(bk.SP_ID) else 0 end as sdate6, 
        case when day(bk.SP_BookDate) = 7 then count(bk.SP_ID) else 0 end as sdate7, 
        case when day(bk.SP_BookDate) = 8 then count(bk.SP_ID) else 0 end as sdate8,
        case when day(bk.SP_BookDate) = 9 then count(bk.SP_ID) else 0 end as sdate9, 
        case when day(bk.SP_BookDate) = 10 then count(bk.SP_ID) else 0 end as sdate10, 
        case when day(bk.SP_BookDate) = 11 then count(bk.SP_ID) else 0 end as sdate11, 
        case when day(bk.SP_BookDate) = 12 then count(bk.SP_ID) else 0 end as sdate12, 
        case when day(bk.SP_BookDate) = 13 then count(bk.SP_ID) else 0 end as sdate13, 
        case when day(bk.SP_BookDate) = 14 then count(bk.SP_ID) else 0 end as sdate14,
        case when day(bk.SP_BookDate) = 15 then count(bk.SP_ID) else 0 end as sdate15, 
        case when day(bk.SP_BookDate) = 16 then count(bk.SP_ID) else 0 end as sdate16, 
        case when day(bk.SP_BookDate) = 17 then count(bk.SP_ID) else 0 end as sdate17, 
        case when day(bk.SP_BookDate) = 18 then count(bk.SP_ID) else 0 end as sdate18, 
        case when day(bk.SP_BookDate) = 19 then count(bk.SP_ID) else 0 end as sdate19, 
        case when day(bk.SP_BookDate) = 20 then count(bk.SP_ID) else 0 end as sdate20, 
        case when day(bk.SP_BookDate) = 21 then count(bk.SP_ID) else 0 end as sdate21, 
        case when day(bk.SP_BookDate) = 22 then count(bk.SP_ID) else 0 end as sdate22, 
        case when day(bk.SP_BookDate) = 23 then count(bk.SP_ID) else 0 end as sdate23, 
        case when day(bk.SP_BookDate) = 24 then count(bk.SP_ID) else 0 end as sdate24, 
        case when day(bk.SP_BookDate) = 25 then count(bk.SP_ID) else 0 end as sdate25, 
        case when day(bk.SP_BookDate) = 26 then count(bk.SP_ID) else 0 end as sdate26, 
        case when day(bk.SP_BookDate) = 27 then count(bk.SP_ID) else 0 end as sdate27, 
        case when day(bk.SP_BookDate) = 28 then count(bk.SP_ID) else 0 end as sdate28, 
        case when day(bk.SP_BookDate) = 29 then count(bk.SP_ID) else 0 end as sdate29, 
        case when day(bk.SP_BookDate) = 30 then count(bk.SP_ID) else 0 end as sdate30, 
        case when day(bk.SP_BookDate) = 31 then count(bk.SP_ID) else 0 end as sdate31, 
        
        case when day(bk.SP_BookDate) = 1 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate1, 
        case when day(bk.SP_BookDate) = 2 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate2, 
        case when day(bk.SP_BookDate) = 3 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate3,
        case when day(bk.SP_BookDate) = 4 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate4,
        case when day(bk.SP_BookDate) = 5 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate5, 
        case when day(bk.SP_BookDate) = 6 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate6, 
        case when day(bk.SP_BookDate) = 7 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate7, 
        case when day(bk.SP_BookDate) = 8 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate8,
        case when day(bk.SP_BookDate) = 9 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate9, 
        case when day(bk.SP_BookDate) = 10 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate10, 
        case when day(bk.SP_BookDate) = 11 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate11, 
        case when day(bk.SP_BookDate) = 12 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate12, 
        case when day(bk.SP_BookDate) = 13 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate13, 
        case when day(bk.SP_BookDate) = 14 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate14,
        case when day(bk.SP_BookDate) = 15 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate15, 
        case when day(bk.SP_BookDate) = 16 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate16, 
        case when day(bk.SP_BookDate) = 17 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate17, 
        case when day(bk.SP_BookDate) = 18 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate18, 
        case when day(bk.SP_BookDate) = 19 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate19, 
        case when day(bk.SP_BookDate) = 20 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate20, 
        case when day(bk.SP_BookDate) = 21 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate21, 
        case when day(bk.SP_BookDate) = 22 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate22, 
        case when day(bk.SP_BookDate) = 23 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate23, 
        case when day(bk.SP_BookDate) = 24 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate24, 
        case when day(bk.SP_BookDate) = 25 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate25, 
        case when day(bk.SP_BookDate) = 26 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate26, 
        case when day(bk.SP_BookDate) = 27 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate27, 
        case when day(bk.SP_BookDate) = 28 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate28, 
        case when day(bk.SP_BookDate) = 29 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate29, 
        case when day(bk.SP_BookDate) = 30 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate30, 
        case when day(bk.SP_BookDate) = 31 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate31, 
        1.0*bl.b_MaxBookDuration/60 [MaxBlock],
        bk.SP_BookDate as SpotDate 
         from vwBooking bk left join vwBlock bl on bk.S_SubBlockID = bl.SB_ID and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join vwTape t on bk.BS_TapeID = t.T_ID
                            inner join vwContract c on bk.BS_ContractSectionID = c.CS_ID
	 where bk.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11} 
        group by bk.SP_BookDate, 
            bl.B_StartTime, bl.B_EndTime, bl.BN_BroadcastTime, bl.B_Code, bl.b_MaxBookDuration
            ) TLPS
            
group by year( TLPS.SpotDate), month( TLPS.SpotDate), TLPS.Block, TLPS.BN_BroadcastTime, TLPS.[MaxBlock]
order by year( TLPS.SpotDate), month( TLPS.SpotDate), TLPS.BN_BroadcastTime"
                    , Paramenterized("c.C_Code", "=", this.Contract)
                    , Paramenterized("c.CS_Code", "=", this.ContractSection)
                    , Paramenterized("bk.BS_Code", "=", this.BookSchedule)
                    , Paramenterized("t.T_Code", "=", this.Tape)
                    , Paramenterized("t.P_Code", "=", this.Product)
                    , Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime)
                    , Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime)
                    , Paramenterized("bk.SP_BookDate", ">=", this.FromDate)
                    , Paramenterized("bk.SP_BookDate", "<=", this.ToDate)
                    , GetCustomersPara(ChooseType.Block, "bl.B_Code")
                    , GetCustomersPara(ChooseType.Customer, "c.Cus_Code")
                    ,CType);
            // Arguments here run contract first and end with the block list in {9}, the customer
            // list in {10} and CType in {11}; the query then runs on all checked channels at once.
            DBAccess ins = DBAccess.CreateInstance();
            DataSet data = new DataSet();
            
            ins.ExecuteQuery(query, out data, getlistChanelChecked());
            return data;
        }
        /// <summary>
        /// Block use per day: spots, sub-block maximum, duration used, remaining = maximum − used
        /// and rate = used / maximum. Example: maximum 600 and 450 used give 150 remaining and a
        /// rate of 0.75. Being a method, it builds a new string each call, so the View handler
        /// builds it twice.
        /// </summary>
        public string ThoiLuongTongHop()
        {
            return string.Format(@"select 
                bl.BN_Name as [Block],
                bl.B_Code as [Mã Block],
                bl.SB_Name as [Khung chương trình],
                year(b.SP_BookDate) AS [Năm], 
                month(b.SP_BookDate) AS [Tháng], 
                b.SP_BookDate AS [Ngày], 
                dbo.myWeekDay(b.SP_BookDate) AS [Thứ],
                dbo.myQuater(b.SP_BookDate) AS [Quý]
                ,COUNT(b.SP_ID) as [Số spot]
                ,bl.SB_MaxDuration as [Thời lượng tối đa]
                ,SUM(t.T_Duration) as [Thời lượng sử dụng]
                ,bl.SB_MaxDuration - SUM(t.T_Duration) as [Thời lượng còn lại]
                ,SUM(1.0*t.T_Duration)/bl.SB_MaxDuration as [Tỷ lệ Book] , ch.Code as [Kênh]
                from vwBooking b left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                inner join vwTape t on b.BS_TapeID = t.T_ID
                inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                left join Chanel ch on 1=1
                where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                group by bl.BN_Name, bl.B_Code, bl.SB_Name, b.SP_BookDate,bl.SB_MaxDuration , ch.Code
                ", GetCustomersPara(ChooseType.Customer, "c.Cus_Code")
                    , Paramenterized("c.C_Code", "=", this.Contract)
                    , Paramenterized("c.CS_Code", "=", this.ContractSection)
                    , Paramenterized("b.BS_Code", "=", this.BookSchedule)
                    , Paramenterized("t.T_Code", "=", this.Tape)
                    , Paramenterized("t.P_Code", "=", this.Product)
                    , Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime)
                    , Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime)
                    , Paramenterized("b.SP_BookDate", ">=", this.FromDate)
                    , Paramenterized("b.SP_BookDate", "<=", this.ToDate)
                    , GetCustomersPara(ChooseType.Block, "bl.B_Code")
                    , CType);
        }
        /// <summary>
        /// Booked durations per date, block, cut, tape and position, with product category, brand,
        /// program and managing employee. Rows are ordered by date, broadcast time and SB_Order,
        /// the order in which CreateRemainingDur walks them. The block list goes in {9}, the
        /// customer list in {10}.
        /// </summary>
        public string ThoiLuong
        {
            get
            {
                return string.Format(@"select
                            bl.BN_BroadcastTime as [T/g PS],
                            year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            c.Cus_Name as [Khách hàng], bl.SB_Name as [CUT],
                            bl.SB_MaxDuration as [T/L tối đa], 
                            t.T_Duration as [T/L băng], COUNT(*) as [Số spot], 
                            count(b.SP_ID)*t.T_Duration as [T/L sử dụng],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as[Spot ưu tiên], 
                            sum(b.SpotFree) as[Spot free], 
                            b.SP_Position as [Vị trí],
                            b.BS_Code as [Lịch book], t.T_Code as [Mã băng],
                            t.T_Name as [Tên băng],
                            t.P_Name as [Sản phẩm],
                            pc.Name as [Nhóm sản phẩm],
                            bl.B_Code as [Mã Block],
                            bl.BN_Name as [Tên Block],
                            pg.Name as [Chương trình],
                            b.SP_Note as [Ghi chú spot],
                            b.BS_Note as [Ghi chú book],
                            c.CS_Code as [Điều khoản],
                            pro.BrandName as [Brand],
                            ch.Code as [Kênh],
                            em.Name as [Nhân viên quản lý]
                        from vwBooking b left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            --left join Program pg on pg.BlockID = bl.B_ID and pg.StartTime <= b.SP_BookDate and pg.EndTime >= b.SP_BookDate
                            --left join Program pg on pg.ID = b.S_ProgramID
                            left join Program pg on pg.BlockID = bl.B_ID and 
								((b.S_WeekDay = 1 and pg.Mo = 1) or 
								(b.S_WeekDay = 2 and pg.Tu = 1) or 
								(b.S_WeekDay = 3 and pg.We = 1) or 
								(b.S_WeekDay = 4 and pg.Th = 1) or 
								(b.S_WeekDay = 5 and pg.Fr = 1) or 
								(b.S_WeekDay = 6 and pg.Sa = 1) or 
								(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime
                            inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID
                            inner join Product pro on pro.ID = t.P_ID
                            left join Chanel ch on 1=1
                            left join Employee em on em.ID = c.C_EmployeeID
                        where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                        group by c.CS_Code, b.SP_BookDate, bl.BN_BroadcastTime, bl.B_Code, bl.BN_Name,
                            bl.SB_Name,bl.SB_Order , pg.Name, pc.Name,
                            bl.SB_MaxDuration, c.Cus_Name, b.BS_Code, t.T_Code,
                            t.T_Name, t.T_Duration, t.P_Name, b.SP_Position, b.BS_Note, b.SP_Note, pro.BrandName, ch.Code, em.Name
                        order by b.SP_BookDate, bl.BN_BroadcastTime,bl.SB_Order
                        "
                        , Paramenterized("c.C_Code", "=", this.Contract)
                        , Paramenterized("c.CS_Code", "=", this.ContractSection)
                        , Paramenterized("b.BS_Code", "=", this.BookSchedule)
                        , Paramenterized("t.T_Code", "=", this.Tape)
                        , Paramenterized("t.P_Code", "=", this.Product)
                        , Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime)
                        , Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime)
                        , Paramenterized("b.SP_BookDate", ">=", this.FromDate)
                        , Paramenterized("b.SP_BookDate", "<=", this.ToDate)
                        , GetCustomersPara(ChooseType.Block, "bl.B_Code")
                        , GetCustomersPara(ChooseType.Customer, "c.Cus_Code")
                        , CType);
            }
        }
        /// <summary>
        /// Builds an OR condition over the codes picked in the customer or block list. An unchecked
        /// box, an empty list or any other ChooseType gives (1 = 1). One code gives " (name = 'K1')
        /// "; codes K1, K2 and K3 give " ( name = 'K1' or name = 'K2' or name = 'K3' ) ".
        /// </summary>
        internal string GetCustomersPara(ChooseType type , string name)
        {
            string condition = " (";

            IList<ChoosenObj> objs=new List<ChoosenObj>();
            switch (type)
            {
                case ChooseType.Customer:
                    if (!checkEdit_Customer.Checked)
                    {
                        return "(1 = 1)";
                    }
                    objs = listChooseObjCtrl_Customers.Objs;
                    break;
                case ChooseType.Block:
                    if (!checkEdit_BlockList.Checked)
                    {
                        return "(1 = 1)";
                    }
                    objs = listChooseObjCtrl_Blocks.Objs;
                    break;

            }

            if (objs.Count==0)
            {
                return "(1 = 1)";
            }

            if (objs.Count == 1)
            {
                return " (" + name + " = '" + EscapeSqlLiteral(objs[0].Code) + "') ";
            }

            // Every code but the last is written followed by "or"; the last is appended without
            // one, and then the group is closed.
            for (int i = 0; i < objs.Count - 1; i++)
            {
                condition += string.Format(" {0} = '{1}' or", name, EscapeSqlLiteral(objs[i].Code));
            }
            condition += string.Format(" {0} = '{1}'", name, EscapeSqlLiteral(objs[objs.Count - 1].Code));
            condition += " ) ";
            return condition;
        }
        /// <summary>
        /// Doubles each single quote so a code such as A'B becomes A''B inside the literal; null
        /// stays null, which string.Format writes as nothing, giving ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the revenue query for each database in ListUserDatabase, with that database's
        /// quoted user ID in {12}, and stores the text for checked channels in
        /// ListQueryConnectString. It returns the text for listNotMainDb[0], or "" when that
        /// channel is unchecked; simpleButton_View_Click runs each stored query on its own
        /// connection and merges the results.
        /// </summary>
        public string DoanhThu
        {
            get
            {
                IList<string> checkedConnectionStrings = getlistChanelChecked();
                string result = "";
                foreach (KeyValuePair<string, Guid> keyValue in ListUserDatabase)
                {
                    // Thành tiền applies dbo.ToMoney to the net value of one spot, (gross −
                    // discount% of gross) × 1000 × (100 − bonus)/100, then multiplies by the spot
                    // count. Example: gross 10, discount 20 and bonus 10 give 7200 per spot, times
                    // 3 spots.
                    string query = @"select c.C_Code as [Hợp đồng], bl.BN_BroadcastTime as [Giờ phát sóng], [dbo].[ToMoney]({12}, c.C_ID, b.SP_Amount*1000.0, 1) as [Đơn giá], bl.BN_Name as [Chương trình],
                            t.T_Name as [Tên băng], [dbo].[ToMoney]({12}, c.C_ID, b.SP_PriorityAmount*1000.0, 1) as [Giá ưu tiên], [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount)*1000.0, 1) as [Giá gross], 
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount - (1.0*CS_Discount*b.SP_GrossAmount)/100)*1000, 0) as [Giá NET], [dbo].[ToMoney]({12}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) as [Discount]
                            , [dbo].[ToMoney]({12}, c.C_ID, c.CS_BonusDiscount, 0) as [Discount thưởng], SUM(b.SpotFree) as [Spot free],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as [Spot ưu tiên], 
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end)*[dbo].[ToMoney]({12}, c.C_ID, b.SP_GrossPriorityAmount*1000*(100-dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100*(100 - c.CS_BonusDiscount)/100, 1) as [Thành tiền ưu tiên],
                            COUNT(b.SP_ID) as [Số spot], 
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount)*1000.0, 1)*COUNT(b.SP_ID) as [Tổng cộng Gross],
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100)*1000*(100 - c.CS_BonusDiscount)/100, 1)*COUNT(b.SP_ID) as [Thành tiền],
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_GrossPriorityAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100 - b.SP_GrossPriorityAmount*(dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100)*1000, 0)*COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100 as [Tổng cộng],
--((b.SP_GrossAmount + b.SP_GrossPriorityAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100 - b.SP_GrossPriorityAmount*(dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100)*1000)*COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100 as [Tổng cộng],
                            year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            pc.Name as [Nhóm sản phẩm],
                            bl.SB_Name as [CUT], b.SP_Note as [Ghi chú], b.BS_Code as [Lịch book], t.T_Code [Mã băng],
                            t.T_Duration as [Thời lượng], t.P_Name as [Tên sản phẩm], c.Cus_PrintedName as [Khách hàng], c.Cus_Name as [Tên khách hàng], c.Cus_Code as [Mã khách hàng],
                            c.CG_Code as [Khách hàng cha], c.CS_Code as [Điều khoản],
                            pro.BrandName as [Brand], ch.Code as [Kênh]
                        from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID
                            inner join Product pro on pro.ID = t.P_ID
                            left join Chanel ch on 1=1
                        where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                        group by c.CG_Code, c.C_Code, c.CS_Code, bl.BN_BroadcastTime, bl.SB_Name, bl.BN_Name, c.Cus_PrintedName, c.Cus_Code, c.Cus_Name, c.C_ID,
                            c.CS_Discount, c.CS_BonusDiscount, c.CS_PriorityDiscount, b.P_Discount, b.P_PriorityDiscount, pc.Name, t.T_Name, t.T_Duration, t.P_Name, t.T_Code,
                            t.P_ProductCategoryID, b.BS_Code, b.SP_BookDate, b.SP_Position, b.SP_Amount, b.SP_PriorityAmount, b.SP_GrossPriorityAmount,
                            b.SP_GrossAmount, b.SP_Note, pro.BrandName, ch.Code
                        ";

                    var sqlQuery = string.Format(
                        query,
                        GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                        Paramenterized("c.C_Code", "=", Contract),
                        Paramenterized("c.CS_Code", "=", ContractSection),
                        Paramenterized("b.BS_Code", "=", BookSchedule),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        Paramenterized("b.SP_BookDate", ">=", FromDate),
                        Paramenterized("b.SP_BookDate", "<=", ToDate),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                        CType
                        , "'" + keyValue.Value.ToString() + "'"
                        );
                    // Queries are built for every mapped database, but only those whose channel is
                    // checked are kept.
                    if (checkedConnectionStrings.Contains(keyValue.Key))
                    {
                        if (listNotMainDb[0].Equals(keyValue.Key)) result = sqlQuery;
                        ListQueryConnectString.Add(keyValue.Key, sqlQuery);
                    }
                }
                return result;
            }
        }

       
        public string BangKeChiTietQCTH
        {
            get
            {
                

                // Detailed TV advertising list per book date, contract, product, tape and block.
                // Đơn giá Offer is SP_Amount × (100 − discount)/100 × (100 − bonus)/100, and Thành
                // tiền applies the same discounts to count × SP_GrossAmount × 1000. Example: 4
                // spots, gross 5, discount 10 and no bonus give 4 × 0.9 × 5 × 1000 = 18000 before
                // dbo.ToMoney.
                string query = @"select
		                    year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            c.C_Code as [Mã hợp đồng], c.Cus_PrintedName as [Khách hàng],
                            t.P_Name as [Sản phẩm], bl.BN_Name as [Chương trình],
                            t.T_Code as [Mã băng],
                            t.T_Duration as [Thời lượng],
                            [dbo].[ToMoney]({12}, c.C_ID, b.SP_Amount*1000.0, 1) as [Đơn giá],
                            COUNT(b.SP_ID) as [Số kỳ] ,
                            [dbo].[ToMoney]({12}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) as [Chiết khấu],
                            [dbo].[ToMoney]({12}, c.C_ID, c.CS_BonusDiscount, 0) as [Chiết khấu thưởng],
                            [dbo].[ToMoney]({12}, c.C_ID, (100.0 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100.0*b.SP_Amount*(100 - c.CS_BonusDiscount)/100, 0) as [Đơn giá Offer],
                            [dbo].[ToMoney]({12}, c.C_ID, COUNT(b.SP_ID)*(100.0 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100.0*b.SP_GrossAmount*1000*(100 - c.CS_BonusDiscount)/100, 0) as [Thành tiền],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as [Số spot ƯT],
                            [dbo].[ToMoney]({12}, c.C_ID, b.SP_PriorityAmount*1000.0, 1) as [Đơn giá ƯT],
                            [dbo].[ToMoney]({12}, c.C_ID, b.SP_PriorityAmount * count(b.SP_IsPriority)*1000.0, 1) as [Thành tiền ƯT],
                            [dbo].[ToMoney]({12}, c.C_ID, COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100*(100.0 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100.0*b.SP_GrossAmount*1000 + b.SP_PriorityAmount * count(b.SP_IsPriority)*1000.0, 0) as [Tổng cộng]

                            from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                        where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                            group by b.SP_BookDate, c.Cus_PrintedName, c.C_ID, c.C_Code, c.CS_Discount, c.CS_BonusDiscount, b.P_Discount, t.P_Name, t.T_Code, t.T_Duration, bl.BN_Name,
                            b.SP_Amount, SP_GrossAmount, b.P_Discount, b.SP_IsPriority, b.SP_PriorityAmount
                        ";

                return string.Format(
                    query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType, UserID
                    );
            }
        }

        /// <summary>
        /// Replaced by an empty ReportName at the start of each View click; branches that end in
        /// the grid report set its ID, Name and Query, while branches that preview their own report
        /// leave it empty.
        /// </summary>
        public ReportName CurrentReport { get; set; }
      
        /// <summary>
        /// Runs and shows the checked report. ListQueryConnectString is cleared first because the
        /// revenue builders add to it. Each report branch executes its query on the checked
        /// channels and sets CurrentReport; the GRP list, broadcast revenue, GRP discount,
        /// duration-tracking and GRP total reports preview their own XtraReport and return, and the
        /// rest fall through to GridDataRpt.
        /// </summary>
        private void simpleButton_View_Click(object sender, EventArgs e)
        {
            ListQueryConnectString.Clear();
            CurrentReport = new ReportName();
            DBAccess dbAccess = DBAccess.CreateInstance();
            DataSet dataSet = new DataSet();

            // The GRP list needs no CurrentReport; it binds the first table to BangKeBanGRP and
            // previews it.
            if (radioButton_BangKeGRP.Checked)
            {
                TestProject.BangKeBanGRP rpt = new TestProject.BangKeBanGRP();
                dataSet = GetBangKeGRP();
                // Tables.Count counts tables, not rows, so a result table with zero rows still
                // goes on to the preview.
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.DataSource = dataSet.Tables[0];
                rpt.ShowPreview();
                return;
            }
            
                if (radioButton_BangKeHD.Checked)
            {
                
                dbAccess.ExecuteQuery(BangKeHopDong, out dataSet,getlistChanelChecked());
                CurrentReport.ID = "BangKeHopDong";
                CurrentReport.Name = "Bảng kê hợp đồng";
                // Reading the property again rebuilds the same string, including fresh block
                // lookups when block filtering is on.
                CurrentReport.Query = BangKeHopDong;

            }
            if (radioButton_BangKeQC.Checked)
            {
               dbAccess.ExecuteQuery(BangKeQuangCao, out dataSet,getlistChanelChecked());
                // The check stops only when no table came back; a table with zero rows still
                // reaches the grid.
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeQuangCao";
                CurrentReport.Name = "Bảng kê quảng cáo";
                CurrentReport.Query = BangKeQuangCao;
            }

            if (radioButton_BangKeThucBook.Checked)
            {
                dbAccess.ExecuteQuery(BangKeTheoDoiThucBookQuaTungThoiKy, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeTheoDoiThucBookQuaTungThoiKy";
                CurrentReport.Name = "Bảng kê thực book qua từng thời kỳ";
                CurrentReport.Query = BangKeTheoDoiThucBookQuaTungThoiKy;
            }

            if (radioButton_BangKeTraQuyenLoi.Checked)
            {
                dbAccess.ExecuteQuery(BangKeTheoDoiTraQuyenLoi, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeTheoDoiTraQuyenLoi";
                CurrentReport.Name = "Bảng kê theo dõi trả quyền lợi";
                CurrentReport.Query = BangKeTheoDoiTraQuyenLoi;
            }

            if (radioButton_BangKeVTUT.Checked)
            {
                dbAccess.ExecuteQuery(BangKeTheoDoiViTriUUTien, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeTheoDoiViTriUUTien";
                CurrentReport.Name = "Bảng kê theo dõi vị trí ưu tiên";
                CurrentReport.Query = BangKeTheoDoiViTriUUTien;
            }

            if (radioButton_TinhHinhTraQuyenLoi.Checked)
            {
                dbAccess.ExecuteQuery(TinhHinhTraQuyenLoiQuangCaoRpt, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "TinhHinhTraQuyenLoiQuangCaoRpt";
                CurrentReport.Name = "Tình hình trả quyền lợi quảng cáo";
                CurrentReport.Query = TinhHinhTraQuyenLoiQuangCaoRpt;
            }

            if (radioButton_TLTongHop.Checked)
            {
                dbAccess.ExecuteQuery(ThoiLuongTongHop(), out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "ThoiLuongTongHop";
                CurrentReport.Name = "Thời lượng tổng hợp";
                // ThoiLuongTongHop is a method, so this call builds the text a second time from
                // the same filters.
                CurrentReport.Query = ThoiLuongTongHop();
            }

            if (radioButton_ThoiLuong.Checked)
            {
                dbAccess.ExecuteQuery(ThoiLuong, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                // Adds the running remaining-duration column to the first table before the grid
                // shows it.
                CreateRemainingDur(dataSet);

                CurrentReport.ID = "ThoiLuong";
                CurrentReport.Name = "Báo cáo thời lượng";
                CurrentReport.Query = ThoiLuong;
            }
            if (radioButton_DoanhThuPS.Checked)
            {
                // Warns only about channels that failed the user lookup and are checked; those
                // channels get no query because ListUserDatabase has no entry for them.
                if (ListInCorrectUsPass.Count > 0)
                {
                    string Messg = "Username và Password không trùng khớp ở các kênh:\n";
                    bool exist = false;
                    foreach (string str in ListInCorrectUsPass)
                    {
                        if (checkedListBox_choseChanel.CheckedItems.Contains(str))
                        {
                            Messg += str + "\n"; exist = true;
                        }    
                    }
                    if (exist)
                       XtraMessageBox.Show(Messg, "Nhắc nhở");
                }

                int idc = 0;
                // Reading DoanhThu fills ListQueryConnectString; the loop then runs each
                // database's own query over a one-item connection list and merges the result into
                // dataSet, where DataSet.Merge combines tables of the same name.
                string doanhThuQuery = DoanhThu;
                DataSet dtset;
                IList<string> lstChnl;
                foreach (KeyValuePair<string, string> keyValue in ListQueryConnectString)
                {
                    dtset = new DataSet();
                    lstChnl = new List<string>();
                    lstChnl.Add(keyValue.Key);
                    dbAccess.ExecuteQuery(keyValue.Value, out dtset, lstChnl);
                    dataSet.Merge(dtset);
                    idc++;
                }
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "DoanhThu";
                CurrentReport.Name = "Báo cáo doanh thu";
                // CurrentReport keeps the main database's query, the one DoanhThu returned.
                CurrentReport.Query = doanhThuQuery;
            }
            if (radioButton_BangKeChiTietQCTH.Checked)
            {
                dbAccess.ExecuteQuery(BangKeChiTietQCTH, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeChiTietQuangCaoTH";
                CurrentReport.Name = "Bảng kê chi tiêt quảng cáo truyền hình";
                CurrentReport.Query = BangKeChiTietQCTH;
            }
            if (radioButton_BangKeChiTietQCTH.Checked)
            {
                dbAccess.ExecuteQuery(BangKeChiTietQCTH, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeChiTietQuangCaoTH";
                CurrentReport.Name = "Bảng kê chi tiêt quảng cáo truyền hình";
                CurrentReport.Query = BangKeChiTietQCTH;
            }
            if (radioButton_NotBroadcastYet.Checked)
            {
                dbAccess.ExecuteQuery(BangKeSpotKhongPhat, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeSpotKhongPhat";
                CurrentReport.Name = "Bảng kê spot không phát";
                CurrentReport.Query = BangKeSpotKhongPhat;
            }

            if (radioButton_BangTongKetQuangCaoVaViTriUT.Checked)
            {
                dbAccess.ExecuteQuery(BangTongKetQuangCaoVaViTriUT, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangTongKetQuangCaoVaViTriUT";
                CurrentReport.Name = "Bảng tổng kết quảng cáo và vị trí ưu tiên";
                CurrentReport.Query = BangTongKetQuangCaoVaViTriUT;
            }

            if (radioButton_BangGiaPS.Checked)
            {
                dbAccess.ExecuteQuery(BangGiaPS, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangGiaPS";
                CurrentReport.Name = "Bảng giá phát sóng";
                CurrentReport.Query = BangGiaPS;
            }

            if (radioButton_CusTape.Checked)
            {
                dbAccess.ExecuteQuery(CusTape, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "CusTape";
                CurrentReport.Name = "Danh sách khách hàng của băng hình";
                CurrentReport.Query = CusTape;
            }

            if (radioButton_ChiTietDoanhThuGRP.Checked)
            {
                dbAccess.ExecuteQuery(ChiTietDoanhThuGRP, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu"); 
                    return;
                }
                CurrentReport.ID = "ChiTietDoanhThuGRP";
                CurrentReport.Name = "Chi tiết doanh thu phát sóng GRP";
                CurrentReport.Query = ChiTietDoanhThuGRP;
            }


            

            if (radioButton_DoanhThuPSTH.Checked)
            {
                // DoanhThuPhatSong returns only the main database's query, and it is run here on
                // every checked channel; the getter also fills ListQueryConnectString, which this
                // branch does not read.
                dbAccess.ExecuteQuery(DoanhThuPhatSong, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }

                rptDoanhThuPhatSong rpt = new rptDoanhThuPhatSong();
                rpt.DataSource = dataSet.Tables[0];
                // Unlike the table check above, this tests the row count, so an empty result ends
                // with the message instead of a preview.
                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.ShowPreview();
                return;

            }

            

            if (radioButton_TheoDoiDiscountGRP.Checked)
            {
                // The first table is bound before its rows are checked, and an empty table ends
                // with the message.
                dataSet = GetTheoDoiDiscountGRP();

                TheoDoiDiscountGRPRpt rpt = new TheoDoiDiscountGRPRpt();
                rpt.DataSource = dataSet.Tables[0];

                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.ShowPreview();
                return;
            }

            if (radioButton_BangTheoDoiTLPS_MelriTra.Checked)
            {
                // Same pattern for the per-block duration grid, previewed in
                // BaoCaoThoiLuong_MelriTra.
                dataSet = GetBangTheoDoiTLPS();

                BaoCaoThoiLuong_MelriTra rpt = new BaoCaoThoiLuong_MelriTra();
                rpt.DataSource = dataSet.Tables[0];

                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.ShowPreview();
                return;
            }

            if (radioButton_TongHopDoanhThuGRP.Checked)
            {
                // The GRP revenue summary is previewed with rptCPP after a table-count check.
                dataSet = GetTongHopDoanhThuGRP();
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }

                rptCPP rpt = new rptCPP();
                rpt.DataSource = dataSet.Tables[0];
                rpt.ShowPreview();
                return;
            }
            // Reports that did not return above are shown in the generic grid report with the data
            // set filled by their branch; if no report button is checked the data set passed is
            // the empty one created at the start.
            GridDataRpt grid = new GridDataRpt();
            grid.Execute(this, dataSet);
        }

        /// <summary>
        /// Adds an int column T/L còn lại holding the duration left in each cut after the rows so
        /// far. The total resets whenever CUT differs from the previous row's, so only consecutive
        /// rows share it. Example: maximum 120, a row with tape 30 × 2 spots leaves 60, and the
        /// next row of that cut with 15 × 1 leaves 45.
        /// </summary>
        public static void CreateRemainingDur(DataSet ds)
        {
            // Create column @Remaining time added
            ds.Tables[0].Columns.Add("T/L còn lại", typeof(int));
            
            string cut = "";
            int sumBookedSpotsTime = 0;
            for (int cnt = 0; cnt < ds.Tables[0].Rows.Count; cnt++)
            {
                if (cut != ds.Tables[0].Rows[cnt]["CUT"].ToString())
                {
                    cut = ds.Tables[0].Rows[cnt]["CUT"].ToString();
                    sumBookedSpotsTime = 0;
                }
                // The casts need T/L băng and Số spot to be boxed Int32 values; any other boxed
                // type throws InvalidCastException.
                sumBookedSpotsTime = sumBookedSpotsTime + (int)ds.Tables[0].Rows[cnt]["T/L băng"] * (int)ds.Tables[0].Rows[cnt]["Số spot"];

                ds.Tables[0].Rows[cnt]["T/L còn lại"] = (int)ds.Tables[0].Rows[cnt]["T/L tối đa"] - sumBookedSpotsTime;
            }
        }

        /// <summary>
        /// Collapses consecutive rows with the same Product and TapeCode into one numbered row for
        /// the registration sheet. Date columns are concatenated, so a day with positions "A" and
        /// "B" reads "AB"; SpotNum counts every character and PriorityNum every character other
        /// than 'A', giving 2 and 1 there. Book codes from merged rows are appended with commas
        /// unless already listed.
        /// </summary>
        internal void PrintPhieuDangKy(DataSet ds)
        {
            rptPhieuDangKyQuangCao rpt = new rptPhieuDangKyQuangCao();
            DataTable dt = ds.Tables[0];

            // newDT gets the same columns as dt plus STT, SpotNum and PriorityNum, so copying by
            // column index j stays aligned with the source.
            DataTable newDT = new DataTable();
            CopyTable(dt, newDT);
            newDT.Columns.Add(new DataColumn("STT", typeof(int)));
            newDT.Columns.Add(new DataColumn("SpotNum", typeof(int)));
            newDT.Columns.Add(new DataColumn("PriorityNum", typeof(int)));
            int stt = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = newDT.NewRow();
                newDT.Rows.Add(row);
                int cnt = newDT.Rows.Count - 1;
                for (int j = 0; j < dt.Columns.Count; j++)
                    newDT.Rows[cnt][j] = dt.Rows[i][j];
                // Init value
                newDT.Rows[cnt]["STT"] = stt;
                for (int k = 1; k <= 31; k++)
                {
                    string sp = dt.Rows[i]["date" + k].ToString();
                    // GetValue(object) is chosen because DataRow values are objects; on a fresh
                    // row the column holds DBNull, whose text "" fails int.Parse and yields 0, so
                    // both counts start at 0.
                    newDT.Rows[cnt]["PriorityNum"] = GetValue(newDT.Rows[cnt]["PriorityNum"]) + sp.Count(c => c != 'A');
                    newDT.Rows[cnt]["SpotNum"] = GetValue(newDT.Rows[cnt]["SpotNum"]) + sp.Length;
                }
                // next scans forward while Product and TapeCode match; afterwards i is set to next
                // − 1 so the outer increment resumes at the first row that differed.
                int next = i + 1;
                for (; next < dt.Rows.Count; next++)
                {
                    if (!(dt.Rows[next]["Product"].ToString() == newDT.Rows[cnt]["Product"].ToString() &&
                        dt.Rows[next]["TapeCode"].ToString() == newDT.Rows[cnt]["TapeCode"].ToString()))
                        break;
                    for (int k = 1; k <= 31; k++)
                    {
                        newDT.Rows[cnt]["date" + k] = newDT.Rows[cnt]["date" + k].ToString() + dt.Rows[next]["date" + k].ToString();
                        string sp = dt.Rows[next]["date" + k].ToString();
                        int priSp = 0;
                        foreach (char c in sp)
                        {
                            if (c != 'A') priSp++;
                        }
                        newDT.Rows[cnt]["PriorityNum"] = GetValue(newDT.Rows[cnt]["PriorityNum"]) + priSp;
                        newDT.Rows[cnt]["SpotNum"] = GetValue(newDT.Rows[cnt]["SpotNum"]) + sp.Length;
                        // The book check sits inside the day loop and repeats per day, but after
                        // the first append ExistBook finds the code and nothing more is added.
                        if (!ExistBook(newDT.Rows[cnt]["Book"].ToString(), dt.Rows[next]["Book"].ToString()))
                            newDT.Rows[cnt]["Book"] = newDT.Rows[cnt]["Book"].ToString() + "," + dt.Rows[next]["Book"].ToString();
                    }
                }
                i = next - 1;
                stt++;
            }

            rpt.DataSource = newDT;
            rpt.ShowPreview();
        }

        /// <summary>
        /// Returns true when nbook equals one of the comma-separated codes exactly, and false for a
        /// null list. Example: "B1,B2" with "B2" gives true, with "B" false.
        /// </summary>
        private bool ExistBook(string books, string nbook)
        {
            if (books == null) return false;
            string[] bookCodes = books.Split(',');
            foreach (string book in bookCodes)
            {
                if (book == nbook) return true;
            }
            return false;
        }

        /// <summary>
        /// Collapses consecutive rows with the same Customer into one row, adding the Spot columns,
        /// Popup and Amount of the following rows into the first. Example: two rows with Spot30 of
        /// 3 and 4 give 7. Only adjacent rows merge, so the input must be ordered by customer to
        /// get one row per customer.
        /// </summary>
        internal void PrintBaoCaoThoiLuong(DataSet ds)
        {
            rptThoiLuongTheoKH rpt = new rptThoiLuongTheoKH();
            DataTable dt = ds.Tables[0];

            DataTable newDT = new DataTable();
            CopyTable(dt, newDT);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = newDT.NewRow();
                newDT.Rows.Add(row);
                int cnt = newDT.Rows.Count - 1;
                for (int j = 0; j < dt.Columns.Count; j++)
                    newDT.Rows[cnt][j] = dt.Rows[i][j];

                int next = i + 1;
                for (; next < dt.Rows.Count; next++)
                {
                    if (dt.Rows[next]["Customer"].ToString() != newDT.Rows[cnt]["Customer"].ToString())
                        break;
                    newDT.Rows[cnt]["Spot1800"] = GetValue(newDT.Rows[cnt]["Spot1800"]) + GetValue(dt.Rows[next]["Spot1800"]);
                    newDT.Rows[cnt]["Spot600"] = GetValue(newDT.Rows[cnt]["Spot600"]) + GetValue(dt.Rows[next]["Spot600"]);
                    newDT.Rows[cnt]["Spot300"] = GetValue(newDT.Rows[cnt]["Spot300"]) + GetValue(dt.Rows[next]["Spot300"]);
                    newDT.Rows[cnt]["Spot180"] = GetValue(newDT.Rows[cnt]["Spot180"]) + GetValue(dt.Rows[next]["Spot180"]);
                    newDT.Rows[cnt]["Spot60"] = GetValue(newDT.Rows[cnt]["Spot60"]) + GetValue(dt.Rows[next]["Spot60"]);
                    newDT.Rows[cnt]["Spot45"] = GetValue(newDT.Rows[cnt]["Spot45"]) + GetValue(dt.Rows[next]["Spot45"]);
                    newDT.Rows[cnt]["Spot30"] = GetValue(newDT.Rows[cnt]["Spot30"]) + GetValue(dt.Rows[next]["Spot30"]);
                    newDT.Rows[cnt]["Spot15"] = GetValue(newDT.Rows[cnt]["Spot15"]) + GetValue(dt.Rows[next]["Spot15"]);
                    newDT.Rows[cnt]["Spot5"] = GetValue(newDT.Rows[cnt]["Spot5"]) + GetValue(dt.Rows[next]["Spot5"]);

                    newDT.Rows[cnt]["Popup"] = GetValue(newDT.Rows[cnt]["Popup"]) + GetValue(dt.Rows[next]["Popup"]);
                    newDT.Rows[cnt]["Amount"] = GetValue(newDT.Rows[cnt]["Amount"]) + GetValue(dt.Rows[next]["Amount"]);
                }
                // Moves i to the last merged row so the outer loop continues with the next
                // customer.
                i = next - 1;
            }

            rpt.DataSource = newDT;
            rpt.ShowPreview();
        }

        /// <summary>
        /// Returns an empty string for 0 and the number's text otherwise.
        /// </summary>
        private string GetCell(int value)
        {
            if (value == 0) return "";
            return value.ToString();
        }

        /// <summary>
        /// Converts a cell to int: null gives 0, and any text int.Parse rejects, such as "" from
        /// DBNull or a decimal like "1.5", gives 0 through the catch. Example: "12" gives 12.
        /// </summary>
        private int GetValue(object obj)
        {
            if (obj == null) return 0;
            try
            {
                return int.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #region Load dánh sách check
        /// <summary>
        /// Merges consecutive rows for the CNPS report when they agree on Customer, SectionCode,
        /// Product, TapeName, TapeCode and CUT, concatenating date1 to date31 and keeping the first
        /// row's other columns.
        /// </summary>
        internal static void PrintCNPS(DataSet ds){
            rptCNPS report = new rptCNPS();
            DataTable source = ds.Tables[0];
            DataTable dt = new DataTable();
            CopyTable(source, dt);
            Int32 cnt;
            Int32 i;

            for (Int32 r = 0; r < source.Rows.Count; r++)
            {
                
                DataRow row = dt.NewRow();
                dt.Rows.Add(row);
                Int32 rowCount = dt.Rows.Count - 1;

                for (Int32 c = 0; c < source.Columns.Count; c++)
                {
                    dt.Rows[rowCount][c] = source.Rows[r][c];
                }//end: for c


               
                // When r is the last row the inner loop does not run, cnt equals the row count and
                // r = cnt − 1 lets the outer loop end normally.
                for (cnt = r+1; cnt < source.Rows.Count;cnt++)
                {
                    if (source.Rows[cnt]["Customer"].ToString() == dt.Rows[rowCount]["Customer"].ToString() &&
                        source.Rows[cnt]["SectionCode"].ToString() == dt.Rows[rowCount]["SectionCode"].ToString() &&
                        source.Rows[cnt]["Product"].ToString() == dt.Rows[rowCount]["Product"].ToString() &&
                        source.Rows[cnt]["TapeName"].ToString() == dt.Rows[rowCount]["TapeName"].ToString() &&
                        source.Rows[cnt]["TapeCode"].ToString() == dt.Rows[rowCount]["TapeCode"].ToString() &&
                        source.Rows[cnt]["CUT"].ToString() == dt.Rows[rowCount]["CUT"].ToString())
                    {   
                        for (i = 1; i <= 31; i++)
                        {
                            var dateVar = "date" + i;
                            dt.Rows[rowCount][dateVar] = dt.Rows[rowCount][dateVar].ToString() + source.Rows[cnt][dateVar].ToString();
                            
                        }
                    }
                    else break;
                }
                // Setting r to cnt − 1 makes the outer increment continue at the first row that
                // differed.
                r = cnt - 1;           
            }
            report.DataSource = dt;
            report.ShowPreview();

        }
        /// <summary>
        /// Copies only column names and types; callers add the rows one at a time.
        /// </summary>
        static void CopyTable(DataTable source, DataTable dt)
        {
            for (Int32 c = 0; c < source.Columns.Count; c++)
            {
                dt.Columns.Add(source.Columns[c].ColumnName, source.Columns[c].DataType);
            }
        }
      
        
       
        #endregion

        /// <summary>
        /// Enables both block pickers only while block filtering is on, matching FromBlock and
        /// ToBlock returning codes only then.
        /// </summary>
        private void checkEdit_Block_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_BlockCodeFrom.Enabled = checkEdit_Block.Checked;
            buttonEditUserCtrl_BlockCodeTo.Enabled = checkEdit_Block.Checked;
        }

        private void checkEdit_Customer_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Contract, section, product, tape and schedule pickers follow the same rule: enabled only
        /// while their CheckEdit is checked.
        /// </summary>
        private void checkEdit_Contract_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_Contract.Enabled = checkEdit_Contract.Checked;
        }

        private void checkEdit_ContractSection_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_ContractSection.Enabled = checkEdit_ContractSection.Checked;
        }

        private void checkEdit_Product_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_ProductCode.Enabled = checkEdit_Product.Checked;
        }

        private void checkEdit_Tape_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_TapeCode.Enabled = checkEdit_Tape.Checked;
        }
        
        private void simpleButton_Up_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton_Down_Click(object sender, EventArgs e)
        {

        }

        private void listBox_Order_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void checkEdit_BookSchedule_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_BookSchedule.Enabled = checkEdit_BookSchedule.Checked;
        }

        /// <summary>
        /// Lists channels first, then sets defaults: the day range runs from the month's first day
        /// to today, month and year pickers show today, and both quarters get (month + 2) / 3, so
        /// month 5 gives 7 / 3 = 2. It gives the customer and block lists their list forms, then
        /// maps users per database, which needs the lists LoadChanel built.
        /// </summary>
        private void ReportFilterFrm_Load(object sender, EventArgs e)
        {
            LoadChanel();
            dateEdit_FromDate.DateTime = DateTimeUtil.GetFirstDateOfMonth(DateTime.Today);
            dateEdit_ToDate.DateTime = DateTime.Today;
            dateEdit_FromMonth.DateTime = DateTime.Today;
            dateEdit_ToMonth.DateTime = DateTime.Today;
            dateEdit_FromYear.DateTime = DateTime.Today;
            dateEdit_ToYear.DateTime = DateTime.Today;
            comboBoxEdit_FromQuarter.Text = String.Format("{0}", (DateTime.Today.Month + 2) / 3);
            comboBoxEdit_ToQuarter.Text = String.Format("{0}", (DateTime.Today.Month + 2) / 3);
            listChooseObjCtrl_Customers.buttonEditUserCtrl1.ListFrm = new CustomerListFrm();
            listChooseObjCtrl_Blocks.buttonEditUserCtrl1.ListFrm = new BlockListFrm();
            getListUserDatabase();
        }

        /// <summary>
        /// Enables the customer list only while customer filtering is on, matching
        /// GetCustomersPara.
        /// </summary>
        private void checkEdit_Customer_CheckedChanged_1(object sender, EventArgs e)
        {
            listChooseObjCtrl_Customers.Enabled = checkEdit_Customer.Checked;
        }

        /// <summary>
        /// Enables the block list only while block-list filtering is on, matching GetCustomersPara.
        /// </summary>
        private void checkEdit_BlockList_CheckedChanged(object sender, EventArgs e)
        {
            listChooseObjCtrl_Blocks.Enabled = checkEdit_BlockList.Checked;
        }

        /// <summary>
        /// The Display methods also copy this title into the window caption.
        /// </summary>
        public string Title
        {
            get
            {
                return labelControl_Title.Text;
            }
            set
            {
                labelControl_Title.Text = value;
            }
        }

        private void labelControl_Title_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves a report button to the next free slot and shows it; slots are 24 pixels apart, so
        /// the first three land at Y = 19, 43 and 67.
        /// </summary>
        private void DisplayReports(RadioButton rpt)
        {
            rpt.Location = _nextReportLocation;
            _nextReportLocation.Y = _nextReportLocation.Y + 24;
            rpt.Visible = true;
        }

        /// <summary>
        /// Shows the finance report set and opens the form. _nextReportLocation is never reset, so
        /// calling both Display methods on one form keeps stacking below the buttons already
        /// placed.
        /// </summary>
        public void DisplayFinaceReports()
        {
            Title = "Báo biểu kế toán";
            this.Text = Title;
            DisplayReports(radioButton_BangGiaPS);
            DisplayReports(radioButton_BangKeHD);
            DisplayReports(radioButton_BangKeGRP);
            DisplayReports(radioButton_BangKeTraQuyenLoi);
            DisplayReports(radioButton_BangKeThucBook);
            DisplayReports(radioButton_TheoDoiDiscountGRP);
            DisplayReports(radioButton_BangTongKetQuangCaoVaViTriUT);
            DisplayReports(radioButton_ChiTietDoanhThuGRP);
            DisplayReports(radioButton_CusTape);
            DisplayReports(radioButton_DoanhThuPS);
            DisplayReports(radioButton_DoanhThuPSTH);
            DisplayReports(radioButton_TinhHinhTraQuyenLoi);
            DisplayReports(radioButton_TongHopDoanhThuGRP);
            Show();
        }

        /// <summary>
        /// Shows the advertising report set; buttons it shares with the finance set are moved to
        /// this call's slots.
        /// </summary>
        public void DisplayAdvertisingReports()
        {
            Title = "Báo biểu quảng cáo";
            this.Text = Title;
            DisplayReports(radioButton_BangGiaPS);
            DisplayReports(radioButton_NotBroadcastYet);
            DisplayReports(radioButton_BangKeChiTietQCTH);
            DisplayReports(radioButton_BangKeHD);
            DisplayReports(radioButton_BangKeGRP);
            DisplayReports(radioButton_BangKeQC);
            DisplayReports(radioButton_BangKeVTUT);
            DisplayReports(radioButton_BangKeThucBook);
            DisplayReports(radioButton_BangTongKetQuangCaoVaViTriUT);
            DisplayReports(radioButton_ChiTietDoanhThuGRP);
            DisplayReports(radioButton_CusTape);
            DisplayReports(radioButton_DoanhThuPS);
            DisplayReports(radioButton_TinhHinhTraQuyenLoi);
            DisplayReports(radioButton_ThoiLuong);
            DisplayReports(radioButton_TLTongHop);
            Show();
        }

        private void simpleButton_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        public string CusTape
        {
            get
            {
                // Lists distinct customer and tape pairs from book schedules, with product code
                // and name; eight filters apply, and the date range tests the schedule's
                // ValidFrom.
                string query = @"select cus.Name as [Tên khách hàng], cus.Code as [Mã khách hàng], cus.PrintedName as[Khách hàng], 
                            t.Code as [Mã băng], t.Name as [Tên băng], t.Duration as [Thời lượng], 
                            pr.Code as [Mã sản phẩm], pr.Name as [Tên sản phẩm]--, MONTH(bs.ValidFrom) as [Tháng book], YEAR(bs.ValidFrom) as [Năm]
                            from BookScheduler bs inner join Tape t on bs.TapeID = t.ID
                            inner join ContractSection cs on bs.ContractSectionID = cs.ID
                            inner join Contract ct on cs.ContractID = ct.ID
                            inner join Customer cus on ct.CustomerID = cus.ID
                            inner join Product pr on t.ProductID = pr.ID
                            where {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7}
                            group by cus.Name, cus.Code, cus.PrintedName, t.Code, t.Name, t.Duration, pr.Code, pr.Name--, MONTH(bs.ValidFrom), YEAR(bs.ValidFrom)
                        ";
                object[] paras = new object[8];
                paras[0] = GetCustomersPara(ChooseType.Customer, "cus.Code");
                paras[1] = Paramenterized("ct.Code", "=", Contract);
                paras[2] = Paramenterized("cs.Code", "=", ContractSection);
                paras[3] = Paramenterized("bs.Code", "=", BookSchedule);
                paras[4] = Paramenterized("t.Code", "=", Tape);
                paras[5] = Paramenterized("pr.Code", "=", Product);
                paras[6] = Paramenterized("bs.ValidFrom", ">=", FromDate);
                paras[7] = Paramenterized("bs.ValidFrom", "<=", ToDate);
                return string.Format(query, paras);
            }
        }

        /// <summary>
        /// Runs the GRP revenue summary on the checked channels for rptCPP. A GPRP total up to
        /// MaxGRP gives CPRP × total; otherwise CPRP × MaxGRP when PurchaseGRP is null or 0, else
        /// PurchaseGRP × CPRP. The spot subquery also groups by channel and job code, so one GRP
        /// row can appear once per channel and job code pair.
        /// </summary>
        public DataSet GetTongHopDoanhThuGRP()
        {
            string query = @"
                select 
                    cus.PrintedName as Cus_PrintedName, ct.Code as C_Code
                , t.Name as TapeName, p.Name as P_Name, p.BrandName as P_BrandName
                    , YEAR(grp.BookMonth)as [Year], MONTH(grp.BookMonth) as [Month], t.Code as TapeCode
                    , sum(grp.RequestGRP) as CS_RequestRating, sum(grp.GPRP) as GPRP, grp.CPRP, e.Name as Emp
                    , grp.MaxGRP as CS_MaxGRP
                    , CountSpots.SpotNum as Spots
                    ,case when sum(grp.GPRP) <= grp.MaxGRP then grp.CPRP*sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.CPRP*grp.MaxGRP else grp.PurchaseGRP*grp.CPRP end as GrossValue
                    ,case when sum(grp.GPRP) <= grp.MaxGRP then sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.MaxGRP else grp.PurchaseGRP end as GrossGRP
                    ,cs.Discount + cs.BonusDiscount as Discount, t.Duration, t.Campaign, CountSpots.ChannelCode, CountSpots.JobCode
                    from GRP grp inner join Tape t on grp.TapeID = t.ID
                    inner join ContractSection cs on grp.ContractSectionID = cs.ID
                    inner join (select bs.ContractSectionID, bs.TapeID, YEAR(bs.ValidFrom) as [Year], MONTH(bs.ValidFrom) as [Month], count(sp.ID) as SpotNum, c.Code as ChannelCode, jb.Code as JobCode from 
                    BookScheduler bs 
                    inner join Spot sp on sp.BookScheudlerID = bs.ID
                    inner join Chanel c on c.ID = bs.ChanelID
                    left join JobCode jb on jb.ID = bs.JobCodeID
                    where sp.Status in (0, 1, 4)
                    group by bs.ContractSectionID, bs.TapeID, YEAR(bs.ValidFrom), MONTH(bs.ValidFrom), c.Code, jb.Code
                    ) CountSpots on CountSpots.ContractSectionID = cs.ID and CountSpots.TapeID = t.ID and CountSpots.[Year] = YEAR(grp.BookMonth) and CountSpots.[Month] = MONTH(grp.BookMonth)
                    inner join Contract ct on cs.ContractID = ct.ID
                    inner join Customer cus on ct.CustomerID = cus.ID
                    inner join Product p on t.ProductID = p.ID
                    inner join Employee e on e.ID = ct.EmployeeID
                where {0} AND {1} AND {2} AND {3} and {4} and {5} and {6}
                group by 
                    YEAR(grp.BookMonth), MONTH(grp.BookMonth), e.Name, cus.PrintedName, ct.Code, cs.Discount, cs.BonusDiscount, t.Code, t.Duration, t.Name, p.Name
                    , grp.ID, grp.CPRP, grp.MaxGRP, grp.PurchaseGRP, cs.id, CountSpots.SpotNum, t.Campaign, CountSpots.ChannelCode, CountSpots.JobCode, p.BrandName
                order by YEAR(grp.BookMonth), MONTH(grp.BookMonth), p.Name, t.Name, t.Duration, t.Code";
            object[] paras = new object[7];
            paras[0] = GetCustomersPara(ChooseType.Customer, "cus.Code");
            paras[1] = Paramenterized("ct.Code", "=", Contract);
            paras[2] = Paramenterized("cs.Code", "=", ContractSection);
            paras[3] = Paramenterized("t.Code", "=", Tape);
            paras[4] = Paramenterized("p.Code", "=", Product);
            paras[5] = Paramenterized("grp.BookMonth", ">=", FromDate);
            paras[6] = Paramenterized("grp.BookMonth", "<=", ToDate);
            string sql = string.Format(query, paras);
            DBAccess db = DBAccess.CreateInstance();
            DataSet ds = new DataSet();
            db.ExecuteQuery(sql, out ds, getlistChanelChecked());
            return ds;
        }

        /// <summary>
        /// Disposes the designer components when disposing, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
