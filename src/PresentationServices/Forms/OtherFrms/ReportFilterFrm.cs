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

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        private string _connectionString;
        private string _server;
        private string _database;
        private string _userID;
        private string _password;

        private System.ComponentModel.IContainer components;
        private LabelControl labelControl_Title;
        private GroupBox groupBox1;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private DateEdit dateEdit_FromYear;
        private DateEdit dateEdit_FromMonth;
        private DateEdit dateEdit_FromDate;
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
        private CheckedListBox checkedListBox_choseChanel;
        private SplitContainer splitContainer1;

        private IList<ReportName> _reports = new List<ReportName>(); 
        private IList<string> lstContr = new List<string>();
        public IList<string> listNotMainDb = new List<string>();
        public Dictionary<string, Guid> ListUserDatabase = new Dictionary<string, Guid>();
        public IList<string> ListInCorrectUsPass = new List<string>();
        public Dictionary<string, string> ListQueryConnectString = new Dictionary<string, string>();
        /// <summary>
        /// The ID is escaped as a SQL guid literal, ready to be put into query text.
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
        public bool FinancePermission
        {
            get
            {
                return Security.SecurityManager.GetPermission("FinaceRecordsOfReports").CanRead;
            }
        }
        /// <summary>
        /// Builds the start of the range from whichever period option is checked. For quarter 2 of
        /// 2015, GetStartDateQuy gives the first day of that quarter. If no option is checked, it
        /// returns DateTime.MinValue, which drops the lower date filter.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                if (radioButton_Date.Checked)
                    return dateEdit_FromDate.DateTime;
                if (radioButton_Month.Checked)
                    return DateTimeUtil.GetFirstDateOfMonth(dateEdit_FromMonth.DateTime);
                // This throws if the quarter box text is not an integer.
                if (radioButton_Quarter.Checked)
                    return DateTimeUtil.GetStartDateQuy(int.Parse(comboBoxEdit_FromQuarter.Text), dateEdit_FromYear.DateTime.Year);
                if (radioButton_Year.Checked)
                    return new DateTime(dateEdit_FromYear.DateTime.Year, 1, 1);
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// Mirrors FromDate for the end of the range. Year mode gives 31 December of the chosen To
        /// year.
        /// </summary>
        public DateTime ToDate
        {
            get
            {
                // In date mode the DateTime comes straight from the editor, so any time part it
                // holds is kept in the <= comparison.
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
        /// Gives the start time of the From block, and only when block filtering is on. It throws
        /// if no block matches the code.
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
        /// Gives the end time of the To block, so From and To together span whole blocks.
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

            buttonEditUserCtrl_BlockCodeFrom.ListFrm = new BlockListFrm();
            buttonEditUserCtrl_BlockCodeTo.ListFrm = new BlockListFrm();
            buttonEditUserCtrl_ProductCode.ListFrm = new ProductListFrm();
            buttonEditUserCtrl_TapeCode.ListFrm = new TapeListFrm2();
            buttonEditUserCtrl_Contract.ListFrm = new ContractListFrm();
            buttonEditUserCtrl_ContractSection.ListFrm = new ContractSectionListFrm();
            buttonEditUserCtrl_BookSchedule.ListFrm = new BookSchedulerListFrm();

            // A clause is picked within a contract. Clicking the clause picker with no contract
            // shows a warning, and changing the contract text sets the clause picker's parent.
            buttonEditUserCtrl_ContractSection.buttonEdit1.ButtonClick += new ButtonPressedEventHandler(buttonEdit1_ButtonClick);
            buttonEditUserCtrl_Contract.buttonEdit1.TextChanged += new EventHandler(buttonEdit1_TextChanged);

            simpleButton_Up.Enabled = false;
            simpleButton_Down.Enabled = false;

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

        void buttonEdit1_TextChanged(object sender, EventArgs e)
        {
            SetSectionParent();
        }

        Point p = new System.Drawing.Point(17, 19);
       
        private IList<string> getlistChanelChecked()
        {
            IList<string> lstcontract = new List<string>();
            foreach (int i in checkedListBox_choseChanel.CheckedIndices)
            {
                lstcontract.Add(lstContr[i]);
            }

            // The warning is shown, but the empty list is still returned, so the caller has to
            // deal with having no channel selected.
            if (lstcontract.Count <= 0)
                MessageBox.Show("Bạn chưa chọn kênh xem báo cáo", "Cảnh báo");
            return lstcontract;
        }
        private void LoadChanel()
        {
            string Username = TVAMSContext.GetCurrentUsername();
            IList<string> lstUserChannel = BusinessServices.BusinessRuleServices.Resource.FindAuthorChannelByUser(Username);

            DBAccess _dbAccess = DBAccess.CreateInstance();
            //Check all xml file config
            foreach (string file in Directory.GetFiles(Application.StartupPath, "config*.xml"))
            {
                XmlTextReader _reader = new XmlTextReader(file);
                _reader.WhitespaceHandling = WhitespaceHandling.None;
                _reader.XmlResolver = null;

                bool _isDefaultDatabase = false;
                string _subLastNodeName = "";
                string config = string.Empty;
                // Only the last "database" element in each file counts, because later elements
                // overwrite the fields. A file with no such element leaves the values from the
                // previous file in place.
                while (_reader.Read())
                {
                    if (_reader.NodeType == XmlNodeType.Element && _reader.Name == "database")
                    {
                        _connectionString = Convert.ToString(_reader.GetAttribute("connectionstring"));
                        _isDefaultDatabase = Convert.ToBoolean(_reader.GetAttribute("default"));
                        _subLastNodeName = Convert.ToString(_reader.GetAttribute("alias"));
                        config = Convert.ToString(_reader.GetAttribute("Configuration"));
                    }
                }
                _reader.Close();
                _connectionString = Crypto.ActionDecrypt(_connectionString);
                // The decrypted connection string is split by ';' and read by position: part 0 is
                // the server, 1 the database, 3 the user and 4 the password, and part 2 is
                // skipped. A string with its keys in another order or with fewer than five parts
                // gives wrong values or an index error.
                string[] t = _connectionString.Split(';');
                _server = GetValue(t[0]);
                _database = GetValue(t[1]);
                _userID = GetValue(t[3]);
                _password = GetValue(t[4]);
                // A channel is listed only when the user is authorised for "Channel:" plus its
                // alias, or when its config is marked default. The default database is always
                // shown.
                if (lstUserChannel.Contains("Channel:" + _subLastNodeName) || _isDefaultDatabase)
                {
                    
                    lstContr.Add(_connectionString);
                    checkedListBox_choseChanel.Items.Add(_subLastNodeName);
                    // Each listed channel starts out checked. Its index in the list box matches
                    // its index in lstContr, and getlistChanelChecked and getListUserDatabase
                    // depend on that match.
                    checkedListBox_choseChanel.SetItemChecked(checkedListBox_choseChanel.Items.Count-1, true);
                    // The default database goes to the front of listNotMainDb. getListUserDatabase
                    // depends on this, since it treats index 0 as the database the user is already
                    // logged into.
                    if (_isDefaultDatabase)
                        listNotMainDb.Insert(0, _connectionString);
                    else
                        listNotMainDb.Add(_connectionString);
                }
            }
        }
        public string getChannelFromDB(string configuration)
        {
            string[][] resul;
            DataTranslationServices.DT.ConfigurationDT.GetConfigurationsByCol(DataTranslationServices.DT.ConfigurationColumns.ID, configuration, out resul);
            string channel = string.Empty;
            // Only the first result row is used, and the channel ID is read from its second
            // column.
            if (resul != null && resul[0] != null)
            {
                string channellID = resul[0][1].ToString();
                // This uses the connection string from the last config file read by LoadChanel,
                // not a particular channel's database.
                SqlConnection conn = new SqlConnection(_connectionString);
                try
                {
                    conn.Open();
                    string sql = "Select Code from Chanel where ID = @ID";
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    cmd.Parameters.AddWithValue("@ID", channellID);
                    SqlDataReader _dt = cmd.ExecuteReader();
                    // If several rows match, the last Code read is the one returned.
                    while (_dt.Read())
                    {
                        channel = _dt.GetValue(0).ToString();
                    }
                    _dt.Close();
                    cmd.Dispose();
                    conn.Close();
                    return channel;
                }
                catch
                {
                    // On failure the user is warned and an empty string is returned. The reader,
                    // command and connection are not closed on this path.
                    XtraMessageBox.Show("Không thể kết nối đến " + _database);
                }
            }
            return channel;
        }
        public void getListUserDatabase()
        {
            string Username = TVAMSContext.GetCurrentUsername();
            AppUserDTO _appUser = (AppUserDTO)BusinessServices.BusinessObjects.AppUser.GetUserByUserName(Username);
            
            if (listNotMainDb.Count > 0)
            {
                // The first entry is the default database, so the current user's ID is used there
                // without a lookup.
                ListUserDatabase.Add(listNotMainDb[0], _appUser.ID);
            }
               
           // Every other database is checked again by matching the user name and stored password
           // in its own AppUser table. The ID found there can differ from the ID in the main
           // database.
           for (int i = 1; i < listNotMainDb.Count; i++)
           {
               DBAccess _dbAccess = DBAccess.CreateInstance();

               string sql = string.Format("Select ID from AppUser where UserName={0} and Password={1}", DBVar.EscByVarType(_appUser.UserName, DBVar.Type.DBString), DBVar.EscByVarType(_appUser.Password, DBVar.Type.DBString));
               DataSet ds = new DataSet();
               IList<string> il = new List<string>();
               il.Add(listNotMainDb[i]);
               _dbAccess.ExecuteQuery(sql, out ds, il);
               // If no row matches, the login is treated as invalid for that channel, and its list
               // box caption is recorded in ListInCorrectUsPass.
               if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
               {
                   ListUserDatabase.Add(listNotMainDb[i], (Guid)ds.Tables[0].Rows[0][0]);
               }
               else 
               {
                   // The connection string is mapped back to its list box item by its position in
                   // lstContr. Two config files with the same connection string would both map to
                   // the first one.
                   int _index = lstContr.IndexOf(il[0]);
                   string _channel = checkedListBox_choseChanel.Items[_index].ToString();
                   ListInCorrectUsPass.Add(_channel);
               }
           }
        }
        private string GetValue(string word)
        {
            // An empty segment, for example one from a trailing ';', gives "" and does not throw.
            if (string.IsNullOrEmpty(word))
            {
                return "";
            }
            // Returns the text after the first '='. A part with no '=' throws, and a value that
            // itself holds '=' is cut off at that second '='.
            return word.Split('=')[1];
        }

        private void SetSectionParent()
        {
            // If the contract code is unknown, the clause picker keeps its earlier parent.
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
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.buttonEditUserCtrl_Contract.buttonEdit1.Text))
            {
                XtraMessageBox.Show("Bạn chưa chọn hợp đồng, phải chọn hợp đồng trước khi chọn điều khoản", "Chọn hợp đồng", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// This is a monthly booking grid. Each dateN column holds the position booked on day N of
        /// the month, so a range longer than one month puts bookings from different months into the
        /// same day columns. Priority is 1 for any position other than 'A'.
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
                // The order of the arguments must match placeholders {0} to {9}: customer,
                // contract, clause, booking, product, tape, date from, date to, block start, block
                // end.
                return string.Format(sqr, GetCustomersPara(ChooseType.Customer, "c.Cus_Code"), Paramenterized("c.CT_Code", "=", Contract), Paramenterized("c.CS_Code", "=", ContractSection), Paramenterized("bk.BS_Code", "=", BookSchedule), Paramenterized("t.P_Code", "=", Product), Paramenterized("t.T_Code","=", Tape), Paramenterized("bk.SP_BookDate", ">=", this.FromDate), Paramenterized("bk.SP_BookDate", "<=", this.ToDate), Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime), Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime));
            }
        }
        /// <summary>
        /// Lists spots that are booked but not yet broadcast (SP_IsBroadcast = 0) with status 0, 1
        /// or 4.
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
                // The arguments fill {0} to {11}. {10} is the block list filter and {11} is CType.
                // The order here differs from PhieuDangKyQC, so check each slot when editing
                // either one.
                string query = string.Format(sql, GetCustomersPara(ChooseType.Customer, "c.Cus_Code"), Paramenterized("c.C_Code", "=", Contract), Paramenterized("c.CS_Code", "=", ContractSection), Paramenterized("b.BS_Code", "=", BookSchedule)
                    , Paramenterized("t.T_Code", "=", Tape), Paramenterized("t.P_Code", "=", Product), Paramenterized("bl.B_StartTime", ">=", FromBlockTime), Paramenterized("bl.B_EndTime", "<=", ToBlockTime), Paramenterized("b.SP_BookDate", ">=", FromDate), Paramenterized("b.SP_BookDate", "<=", ToDate), GetCustomersPara(ChooseType.Block, "bl.B_Code"), CType);
                return query;
            }
        }

        private static string Paramenterized(string field, string op, string value)
        {
            // A null or empty value yields the always-true clause (1 = 1), so the {n} slot in the
            // query text stays valid SQL when a filter is unchecked.
            if (string.IsNullOrEmpty(value))
                return "(1 = 1)";
            // The value goes through ObjectModel.GetCodeFrom before escaping, so a display text
            // holding a code is cut down to the code part first. Only the value is escaped; field
            // and op are put into the SQL as given.
            return string.Format("{0} {1} {2}", field, op, DBVar.EscByVarType(ObjectModel.GetCodeFrom(value), DBVar.Type.DBString));
        }

        private static string Paramenterized(string field, string op, DateTime value)
        {
            // Any date before 1900-01-01 means "no filter" and yields (1 = 1). FromDate, ToDate,
            // FromBlockTime and ToBlockTime return DateTime.MinValue when their option is off, so
            // that sentinel always drops the condition.
            if (value < new DateTime(1900, 1, 1))
                return "(1 = 1)";
            // The date is inlined as a quoted literal in the form produced by
            // DateTimeUtil.StandardizeDateTime, not passed as a SQL parameter.
            return string.Format("{0} {1} '{2}'", field, op, DateTimeUtil.StandardizeDateTime(value));
        }
    }
}
