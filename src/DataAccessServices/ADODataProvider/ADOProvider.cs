using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace DataAccessServices.ADODataProvider
{
    /// <summary>
    /// DBProvider over System.Data.SqlClient. Cells come back as invariant text: dates as
    /// "yyyy-MM-dd HH:mm:ss.fff", numbers with '.', booleans as "True"/"False", GUIDs in lower case,
    /// NULL as "" (DBToVarConverter reads all of these).
    /// </summary>
    public class ADOProvider : DBProvider
    {
        #region Fields
        private string _connectionString;
        private SqlConnection _connection;
        private SqlTransaction _transaction;
        private int _transDepth;
        private bool _rollbackOnly;
        #endregion

        #region Connection
        /// <summary>
        /// "ADOProvider", the value ConfigDatabaseFrm writes into config*.xml.
        /// </summary>
        public override string ProviderName
        {
            get { return "ADOProvider"; }
        }

        /// <summary>
        /// A new, unconnected ADOProvider.
        /// </summary>
        public override DBProvider CreateInstance()
        {
            return new ADOProvider();
        }

        /// <summary>
        /// Connection string used by the next open.
        /// </summary>
        public override void SetConnectionString(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Opens the connection unless it is open; a broken one is closed first.
        /// </summary>
        public override void OpenConnection()
        {
            if (_connection == null)
                _connection = new SqlConnection(_connectionString);
            if (_connection.State == ConnectionState.Open)
                return;
            if (_connection.State != ConnectionState.Closed)
                _connection.Close();
            _connection.Open();
        }

        /// <summary>
        /// Drops the connection and opens a new one with the current connection string.
        /// </summary>
        public override void ReOpenConnection()
        {
            CloseConnection();
            _connection = null;
            OpenConnection();
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public override void CloseConnection()
        {
            if (_connection != null)
                _connection.Close();
        }
        #endregion

        #region Queries
        /// <summary>
        /// Runs a query; every cell as invariant text, table null when there is no row.
        /// </summary>
        public override bool DARetrieve(string query, out string[][] table)
        {
            List<string[]> rows = new List<string[]>();
            using (SqlCommand cmd = CreateCommand(query))
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    string[] row = new string[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = ToCell(reader.GetValue(i));
                    rows.Add(row);
                }
            }
            table = rows.Count > 0 ? rows.ToArray() : null;
            return true;
        }

        /// <summary>
        /// Runs a statement that returns no rows.
        /// </summary>
        public override bool DAQuery(string query)
        {
            using (SqlCommand cmd = CreateCommand(query))
                cmd.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Runs a query on the shared connection (inside the open transaction, if any).
        /// </summary>
        public override void ExecuteQuery(string query, out DataSet result)
        {
            result = new DataSet();
            using (SqlCommand cmd = CreateCommand(query))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                adapter.Fill(result);
        }

        /// <summary>
        /// Runs a query on each database of the list, each on its own connection, and merges the
        /// tables (rows of the same table name are appended).
        /// </summary>
        public override void ExecuteQuery(string query, out DataSet result, IList<string> connectionStrings)
        {
            result = new DataSet();
            foreach (string connectionString in connectionStrings)
            {
                DataSet part = new DataSet();
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlDataAdapter adapter = new SqlDataAdapter(query, connection))
                    adapter.Fill(part);
                result.Merge(part);
            }
        }

        public override void ExecuteQuery(string query, IDictionary<string, object> parameters, out DataSet result, IList<string> connectionStrings)
        {
            result = new DataSet();
            foreach (string connectionString in connectionStrings ?? new string[] { null })
            {
                SqlConnection connection = connectionString == null ? null : new SqlConnection(connectionString);
                using (SqlCommand cmd = connection == null ? CreateCommand(query) : new SqlCommand(query, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                        cmd.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
                    DataSet part = new DataSet();
                    adapter.Fill(part);
                    result.Merge(part);
                }
                if (connection != null)
                    connection.Dispose();
            }
        }

        private SqlCommand CreateCommand(string query)
        {
            OpenConnection();
            return new SqlCommand(query, _connection, _transaction);
        }

        private static string ToCell(object value)
        {
            if (value is System.DateTime)
                return ((System.DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        #endregion

        #region Transactions
        /// <summary>
        /// Begins the transaction at the outermost level; inner calls only count.
        /// </summary>
        public override void BeginTrans()
        {
            if (_transDepth == 0)
            {
                OpenConnection();
                _transaction = _connection.BeginTransaction();
                _rollbackOnly = false;
            }
            _transDepth++;
        }

        /// <summary>
        /// Ends one level; the outermost commits, or rolls back if any level rolled back.
        /// </summary>
        public override void CommitTrans()
        {
            EndTrans(false);
        }

        /// <summary>
        /// Ends one level and dooms the transaction; the outermost level rolls it back.
        /// </summary>
        public override void RollbackTrans()
        {
            EndTrans(true);
        }

        private void EndTrans(bool rollback)
        {
            if (_transDepth == 0)
                return;
            _rollbackOnly |= rollback;
            if (--_transDepth > 0)
                return;
            SqlTransaction transaction = _transaction;
            _transaction = null;
            if (_rollbackOnly)
                transaction.Rollback();
            else
                transaction.Commit();
        }
        #endregion
    }
}
