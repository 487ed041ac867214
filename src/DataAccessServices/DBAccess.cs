/*
 * Gives the program one static database connection and passes queries and transactions on to a
 * DBProvider instance. StartDB reads the default connection string and provider name from the
 * config*.xml files, then picks the matching provider and opens it. DARetrieve and DAQuery retry a
 * failed statement: error numbers 10054 and 233 reconnect through ReStartDB, which can switch to
 * the mirror server, and other SQL errors go to ParseSQLError, which asks the user whether to
 * retry. All state is static, so every DBAccess object shares the same provider, connection string
 * and retry count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataAccessServices.ADODataProvider;
using System.Xml;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.Global;
using System.Data.SqlClient;
using System.Data;

namespace DataAccessServices
{
    public class DBAccess
    {
        /// <summary>
        /// Upper bound on _numTryToConnect, the reconnects tried since the last open succeeded;
        /// once the count exceeds it, ReConnectToServer rethrows instead of retrying.
        /// </summary>
        private const int MAX_TRY = 10;       //So lan toi da khi ket noi
        /// <summary>
        /// Set only after StartDB opens the connection and cleared by StopDB, so a failed start
        /// lets the next StartDB call try again.
        /// </summary>
        private static bool _flgStarted = false;

        private static DBAccess _dbAccess; //Singleton instance
        /// <summary>
        /// Null until GetInstanceOfDataProvider finds a provider whose ProviderName equals
        /// _dataProviderName; every query, transaction and reconnect goes through it.
        /// </summary>
        private static DBProvider _dataProvider; //Data provider
        private static string _dbConfigFile; //db config file
        private static string _connectionString; //Connection string
        private static string _dataProviderName;
        private static string _serverPath;
        /// <summary>
        /// Filled by ReStartDB from fields 0 and 5 of the connection string when it switches
        /// servers.
        /// </summary>
        private static string _server;
        private static string _mirror;
            

        //Danh sách chứa các mẫu các đối tượng Database.
        private static IList<DBProvider> _lstDataProviderTemplate = new
          List<DBProvider>();

        /// <summary>
        /// Incremented by ReConnectToServer; StartConnectThread and ReStartDB reset it to 0 once a
        /// connection opens.
        /// </summary>
        private static int _numTryToConnect = 0;

        public static string DataProviderName
        {
            get { return _dataProviderName; }
        }

        //khai baao constructor la protected
        protected DBAccess()
        { }

        public static string ServerPath
        {
            get
            {
                // Computed once and cached: the host is the piece after the first '='. "Data
                // Source=HOST\SQLEXPRESS;..." splits into "Data Source", "HOST", "SQLEXPRESS",
                // ..., which gives \\HOST. A later change to the connection string does not
                // refresh it.
                if (_serverPath == null && _connectionString != null)
                {
                   
                    string[] parts = _connectionString.Split(new char[] { '=', ';', '\\' });
                    if (parts.Length > 1)
                    {
                        _serverPath = @"\\" + parts[1];
                    }
                }
                return _serverPath;
                
            }
        }

        public static void StartDB()
        {
            if (!_flgStarted)
            {
                // The order matters: the config supplies the provider name used to pick the
                // provider, and the connection string must be set before the open. If the open
                // throws, the flag stays false.
                _dbConfigFile = Global.Config;
                LoadConfigInfoDB();
                GetInstanceOfDataProvider();
                _dataProvider.SetConnectionString(_connectionString);
                _dataProvider.OpenConnection();
                _flgStarted = true;
            }
        }

        //Kết nối lại vào cơ sở dữ liệu khi mất kết nối.
        public static void ReStartDB()
        {
            //execute normal
            try
            {
                // Tries a plain open first, then ReOpenConnection. Only if both throw does it
                // rebuild the connection string for the other server.
                _dataProvider.OpenConnection();
            }
            //not execute
            catch (Exception)
            {
                try
                {
                    _dataProvider.ReOpenConnection();
                }
                catch (Exception)
                {
                    //change source connect of server
                    string[] strParameters = _connectionString.Split(';');

                    // The fields are read by position: 0 data source, 1 catalog, 3 user, 4
                    // password, 5 failover partner. A string with fewer than six fields makes the
                    // index throw out of ReStartDB.
                    _server = GetValue(strParameters[0]);
                    string strInitialCatalog = GetValue(strParameters[1]);
                    string strUserId = GetValue(strParameters[3]);
                    string strPassword = GetValue(strParameters[4]);
                    _mirror = GetValue(strParameters[5]);

                    // The mirror becomes the data source and the old server its Failover Partner,
                    // so switching again swaps the two back.
                    _connectionString = string.Format
                      ("Data Source={0};Initial Catalog={1};Persist Security Info=True;User ID={2};Password={3};Failover Partner={4}",
                      _mirror, strInitialCatalog, strUserId, strPassword,_server);

                    _dataProvider.SetConnectionString(_connectionString);
                    // If this open also fails, the exception leaves ReStartDB and the retry count
                    // is not reset.
                    _dataProvider.ReOpenConnection();
                }     
            }
            // Reached only once a connection is open, so ReConnectToServer's count starts again.
            _numTryToConnect = 0;
        }

        //Create a new instance of the data provider.
        private static void GetInstanceOfDataProvider()
        {
            // Each call adds a new ADOProvider template. The loop keeps the last template whose
            // name matches and asks it for a fresh instance.
            _lstDataProviderTemplate.Add(new ADOProvider());

            //Tìm data provider phù hợp, tạo instance và trả lại
            // về cho lệnh gọi.
            foreach (DBProvider provider in _lstDataProviderTemplate)
            {
                if (_dataProviderName.Equals(provider.ProviderName))
                {
                    _dataProvider = provider.CreateInstance();
                }
            }
        }

        private static string GetValue(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return "";
            }
            // Returns the text after the first '=', up to any second one, so "User ID=app" gives
            // "app". An empty field gives an empty string, and a field with no '=' makes the index
            // throw.
            return word.Split('=')[1];
        }


        public static void LoadConfigInfoDB()
        {
            // Every database element marked default="true" in any of these files overwrites the
            // connection string and provider name, so the last one in GetFiles order wins. A
            // default value that is not a Boolean string makes Convert.ToBoolean throw.
            string[] files = System.IO.Directory.GetFiles(Application.StartupPath, "config*.xml");          
            foreach (string path in files)
            {
            
                XmlTextReader rdr = new XmlTextReader(path);
                rdr.WhitespaceHandling = WhitespaceHandling.None;
                while (rdr.Read())
                {
                    if (rdr.NodeType == XmlNodeType.Element &&
                      rdr.Name == "database")
                    {
                        if (rdr.GetAttribute("default") != null &&
                          Convert.ToBoolean(rdr.GetAttribute("default")))
                        {
                            _connectionString = Convert.ToString
                              (rdr.GetAttribute("connectionstring"));
                            // The attribute holds encrypted text; StartDB hands the decrypted form
                            // to the provider.
                            _connectionString = Encryption.Crypto.ActionDecrypt(_connectionString);
                            _dataProviderName = Convert.ToString
                              (rdr.GetAttribute("provider"));
                          }
                        }//end if
                      }//end while
                rdr.Close();
            }//end for

            //*throw exeption if CONNECTION STRING is null.
            if ((null == _connectionString) ||
                (_connectionString.Length <= 0))
            {
                // The field is not cleared before scanning, so a string loaded by an earlier call
                // stops this throw.
                throw new Exception
                  ("Can not get the connection string");
            }
        }

        //Ngắt kết nối khỏi Database.
        public static void StopDB()
        {
            if (_flgStarted)
            {
                _dataProvider.CloseConnection();
                _flgStarted = false;
            }
        }

        //Public static method tạo instance.
        public static DBAccess CreateInstance()
        {
            // Since every method uses only static fields, any DBAccess instance behaves the same.
            if (_dbAccess == null)
            {
                _dbAccess = new DBAccess();
            }
            return _dbAccess;
        }

        public bool DARetrieve(string strQuery, out string[][] table)
        {
            bool result = false;
            bool blnCheckException = false;
            // Loops until the statement runs or is given up. Errors 10054 and 233 get ReStartDB
            // and one more try, whose own exception leaves the method. Any other SqlException goes
            // to ParseSQLError, and the loop repeats only when it returns true; otherwise the loop
            // ends with result false and table null.
            do
            {
                if (_dataProvider == null)
                {
                    StartDB();
                }
                try
                {
                    result = _dataProvider.DARetrieve(strQuery, out table);
                    blnCheckException = true;
                }
                catch (SqlException ex)
                {

                    // An out parameter must be assigned before the method can return along this
                    // path.
                    table = null;
                    if (ex.Number == 10054 || ex.Number == 233)
                    {
                        ReStartDB();
                        result = _dataProvider.DARetrieve(strQuery, out table);
                        blnCheckException = true;
                    }
                    else
                    {
                        blnCheckException = !ParseSQLError(ex);
                    }
                }
            }
            while (!blnCheckException);
            return result;
        }

        private static bool ReConnectToServer(Exception ex)
        {
            // Attempts are allowed while the count is 0 through MAX_TRY, eleven in all. After that
            // the exception is rethrown, and the catch in ParseSQLError turns it into false.
            if (_numTryToConnect <= MAX_TRY)
            {
                //Parse exception.
                F1MessageParser.F1MessageParser errParser
                  = new F1MessageParser.F1MessageParser();
                // A reconnect is tried only when F1MessageParser returns a message for the
                // exception. Every path here returns false, and ParseSQLError ignores the value.
                if (errParser.ParseMsg(ex) != null)
                {
                    StartConnectThread();
                    _numTryToConnect++;
                    return false;
                }
            }
            else
            {
                throw ex;
            }
            return false;
        }

        private static void StartConnectThread()
        {
            try
            {
                // Opens on the calling thread. Success resets the count and calls
                // ReConnect.CloseReconnect; a failure is swallowed so the caller's loop decides
                // what comes next.
                _dataProvider.OpenConnection();
                _numTryToConnect = 0;
                ReConnect.CloseReconnect();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Thực hiện câu lệnh không trả lại dữ liệu, trả lại kết quả thành công hay không
        /// </summary>
        /// <param name="strQuery"></param>
        /// <returns></returns>
        public bool DAQuery(string strQuery)
        {
            // Uses the same retry loop as DARetrieve, but the outer catch turns any exception,
            // including one from ReStartDB, into false. There is no null check on _dataProvider,
            // so StartDB must have run.
            try
            {
                bool result = false;
                bool blnCheckException = false;

                //Thuc hien lenh
                do
                {
                    try
                    {
                        result = _dataProvider.DAQuery(strQuery);
                        blnCheckException = true;
                    }
                    catch (SqlException ex)
                    {
                        if (ex.Number == 10054 || ex.Number == 233)
                        {
                            ReStartDB();
                            result = _dataProvider.DAQuery(strQuery);
                            blnCheckException = true;
                        }
                        else
                        {
                            blnCheckException = !ParseSQLError(ex);
                        }
                    }
                } while (!blnCheckException);
                return result;
            }
            catch
            {
                return false;
            }           
        }

        private static bool ParseSQLError(SqlException ex)
        {
            try
            {
                // Returns true only when the user answers Retry to a connection or login prompt.
                // Duplicate-key and foreign-key errors show an OK message, and unlisted numbers
                // show nothing. In those cases answer stays Cancel, and the rethrow below is
                // caught here, which yields false.
                DialogResult answer = DialogResult.Cancel;
                switch (ex.Number)
                {
                    case -2:
                    case 233:
                        //Xu ly
                        answer = XtraMessageBox.Show("Không thể kết nối đến máy chủ. Bạn có muốn thử kết nối lại?",
                            "Lỗi khi kết nối đến cơ sở dữ liệu", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        break;
                    case 18456:
                    case 1326:
                        //Xu ly
                        answer = XtraMessageBox.Show("Không thể đăng nhập vào cơ sở dữ liệu. Bạn có muốn thử đăng nhập lại?",
                            "Lỗi khi kết nối đến cơ sở dữ liệu", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        break;
                    case 229:
                        //Xu ly
                        answer = XtraMessageBox.Show("Không thể đăng nhập vào cơ sở dữ liệu. Bạn có muốn thử đăng nhập lại?",
                            "Lỗi khi kết nối đến cơ sở dữ liệu", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        break;
                    case 4060:
                        //Xu ly
                        answer = XtraMessageBox.Show("Không tìm thấy cơ cở dữ liệu. Bạn có muốn thử kết nối lại?",
                            "Lỗi khi kết nối đến cơ sở dữ liệu", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        break;
                    case 2627:
                        //Du lieu bi lap lai
                        XtraMessageBox.Show("Dữ liệu bị lập lại vào trường dữ liệu khóa duy nhất. Bạn hãy thử thoát chức năng hiện tại và thực hiện lại",
                            "Lỗi khi thực hiện câu truy vấn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case 2601:
                        //Du lieu bi lap lai
                        XtraMessageBox.Show("Dữ liệu bị lập lại vào trường dữ liệu khóa duy nhất. Bạn hãy thử thoát chức năng hiện tại và thực hiện lại",
                            "Lỗi khi thực hiện câu truy vấn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case 547:
                        //Xu ly du lieu
                        XtraMessageBox.Show("Lỗi khi xóa trường dữ liệu có khóa ngoại. Bạn hãy xóa dòng dữ liệu là dữ liệu con của dòng dữ liệu này trước",
                            "Lỗi khi thực hiện câu truy vấn", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }

                if (answer == DialogResult.Retry)
                {
                    DBAccess.ReConnectToServer(ex);
                    return true;
                }
                else
                {
                    throw ex;
                }
            }
            catch
            {
                 return false;
            }
        }

        //Bat dau giao tac
        public static void BeginTrans()
        {
            // Transactions go straight to the provider with no null check, so StartDB must have
            // run first.
            _dataProvider.BeginTrans();
        }

        //Comit transaction
        public static void CommitTrans()
        {
            _dataProvider.CommitTrans();
        }

        //Roll back transaction.
        public static void RollbackTrans()
        {
            _dataProvider.RollbackTrans();
        }

        //Thuc hien cau lenh tra lai du lieu va la mot bang 2 chieu
        public void ExecuteQuery(string strSQL, out DataSet Result)
        {
            // Unlike DARetrieve and DAQuery, the ExecuteQuery overloads have no retry or error
            // handling, so exceptions reach the caller.
            _dataProvider.ExecuteQuery(strSQL, out Result);
        }
        //Thuc hien cau lenh tra lai du lieu va la mot bang 2 chieu
        public void ExecuteQuery(string strSQL, out DataSet Result, IList<string> listChanel)
        {
            _dataProvider.ExecuteQuery(strSQL, out Result, listChanel);
        }

        /// <summary>
        /// Runs a query whose values are the parameters, on this database or on each of listChanel.
        /// </summary>
        public void ExecuteQuery(string strSQL, IDictionary<string, object> parameters, out DataSet Result, IList<string> listChanel = null)
        {
            _dataProvider.ExecuteQuery(strSQL, parameters, out Result, listChanel);
        }
    }
}
