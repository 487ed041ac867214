using System.Collections.Generic;
using System.Data;

namespace DataAccessServices
{
    /// <summary>
    /// A database back end for DBAccess: one shared connection and one transaction at a time.
    /// Errors of the server come out as the back end's own exceptions (SqlException for ADO).
    /// </summary>
    public abstract class DBProvider
    {
        #region Connection
        /// <summary>
        /// Name matched against the provider attribute of config*.xml.
        /// </summary>
        public abstract string ProviderName { get; }

        /// <summary>
        /// A new, unconnected provider of the same kind.
        /// </summary>
        public abstract DBProvider CreateInstance();

        /// <summary>
        /// Connection string used by the next open.
        /// </summary>
        public abstract void SetConnectionString(string connectionString);

        /// <summary>
        /// Opens the connection unless it is open already.
        /// </summary>
        public abstract void OpenConnection();

        /// <summary>
        /// Drops the connection and opens a new one with the current connection string.
        /// </summary>
        public abstract void ReOpenConnection();

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public abstract void CloseConnection();
        #endregion

        #region Queries
        /// <summary>
        /// Runs a query and gives its rows with every cell as a string ("" for NULL); table is
        /// null when there is no row. Returns true when the query ran.
        /// </summary>
        public abstract bool DARetrieve(string query, out string[][] table);

        /// <summary>
        /// Runs a statement that returns no rows. Returns true when it ran.
        /// </summary>
        public abstract bool DAQuery(string query);

        /// <summary>
        /// Runs a query on the shared connection into a DataSet with typed columns.
        /// </summary>
        public abstract void ExecuteQuery(string query, out DataSet result);

        /// <summary>
        /// Runs a query on each database of the list (plain connection strings) and merges the
        /// results into one DataSet.
        /// </summary>
        public abstract void ExecuteQuery(string query, out DataSet result, IList<string> connectionStrings);

        /// <summary>
        /// Runs a query whose values are the parameters (name with its @) on the shared
        /// connection, or on each database of connectionStrings, merged, when it is given.
        /// </summary>
        public abstract void ExecuteQuery(string query, IDictionary<string, object> parameters, out DataSet result, IList<string> connectionStrings);
        #endregion

        #region Transactions
        /// <summary>
        /// Begins a transaction; calls nest, and only the outermost one begins it for real.
        /// </summary>
        public abstract void BeginTrans();

        /// <summary>
        /// Ends one level; the outermost level commits, unless a level rolled back.
        /// </summary>
        public abstract void CommitTrans();

        /// <summary>
        /// Ends one level and dooms the whole transaction; the outermost level rolls it back.
        /// </summary>
        public abstract void RollbackTrans();
        #endregion
    }
}
