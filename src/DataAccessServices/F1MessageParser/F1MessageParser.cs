using System;
using System.Data.SqlClient;

namespace DataAccessServices.F1MessageParser
{
    /// <summary>
    /// Tells connection errors (worth reconnecting) from other errors.
    /// </summary>
    public class F1MessageParser
    {
        /// <summary>
        /// SQL Server error numbers of a lost or refused connection: timeout, no server, no
        /// process on the pipe, logon failure, unknown database, link reset, login failed.
        /// </summary>
        private static readonly int[] _connectionErrors = { -2, 53, 233, 1326, 4060, 10053, 10054, 18456 };

        /// <summary>
        /// A message for a connection error; null for any other exception.
        /// </summary>
        public string ParseMsg(Exception ex)
        {
            SqlException sqlEx = ex as SqlException;
            if (sqlEx == null || Array.IndexOf(_connectionErrors, sqlEx.Number) < 0)
                return null;
            return string.Format("Mất kết nối đến cơ sở dữ liệu (lỗi {0}): {1}", sqlEx.Number, sqlEx.Message);
        }
    }
}
