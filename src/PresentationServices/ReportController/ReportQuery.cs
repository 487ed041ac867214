using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DataAccessServices;

namespace TVAMS.PresentationServices.ReportController
{
    /// <summary>
    /// Runs the SQL of a report with its values as parameters, on one or several channel databases.
    /// </summary>
    internal static class ReportQuery
    {
        /// <summary>
        /// The current database, as the list Run takes: no list runs on the program's own connection.
        /// </summary>
        public static readonly IList<string> Current = null;

        /// <summary>
        /// The rows of sql on each database of databases (connection strings), merged.
        /// </summary>
        public static DataSet Run(string sql, IList<string> databases, params SqlParameter[] parameters)
        {
            DataSet result;
            DBAccess.CreateInstance().ExecuteQuery(sql, parameters.ToDictionary(p => p.ParameterName, p => p.Value), out result, databases);
            return result;
        }
    }
}
