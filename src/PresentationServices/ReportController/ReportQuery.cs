using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TVAMS.Configurations;

namespace TVAMS.PresentationServices.ReportController
{
    /// <summary>
    /// Runs the SQL of a report with its values as parameters, on one or several channel databases.
    /// </summary>
    internal static class ReportQuery
    {
        /// <summary>
        /// The current database (the default one of config*.xml, read once), as the list Run takes.
        /// </summary>
        public static IList<string> Current
        {
            get
            {
                if (DatabaseConfiguration.ConnectionString == null)
                    DatabaseConfiguration.LoadConfig();
                return new[] { DatabaseConfiguration.ConnectionString };
            }
        }

        /// <summary>
        /// The rows of sql on each database of databases (connection strings), merged.
        /// </summary>
        public static DataSet Run(string sql, IList<string> databases, params SqlParameter[] parameters)
        {
            DataSet result = new DataSet();
            foreach (string database in databases)
            {
                using (SqlDataAdapter adapter = new SqlDataAdapter(sql, database))
                {
                    foreach (SqlParameter parameter in parameters)
                        adapter.SelectCommand.Parameters.Add(((System.ICloneable)parameter).Clone());
                    DataSet part = new DataSet();
                    adapter.Fill(part);
                    result.Merge(part);
                }
            }
            return result;
        }
    }
}
