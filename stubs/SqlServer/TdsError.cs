// Part of the stand-in for Microsoft SQL Server: errors carrying SQL Server's numbers.
using System;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>An error as SQL Server reports it: number, severity class and message.</summary>
    internal sealed class TdsError : Exception
    {
        #region Properties
        /// <summary>SQL Server error number (SqlException.Number on the client).</summary>
        public int Number { get; private set; }

        /// <summary>Severity class; 11 and above raise a SqlException on the client.</summary>
        public byte Class { get; private set; }

        /// <summary>The message as the client sees it.</summary>
        public string Text { get; private set; }
        #endregion

        #region Construction
        /// <summary>Creates an error with its number, class and message.</summary>
        public TdsError(int number, byte cls, string message) : base("[#" + number + "," + cls + "] " + message)
        {
            Text = message;
            Number = number;
            Class = cls;
        }

        /// <summary>
        /// Translates a SQLite failure (or Microsoft.Data.Sqlite's complaint of an unbound parameter) of the given
        /// statement (its first keyword in verb) into the SQL
        /// Server error the program expects: 2627/2601 duplicate key, 547 foreign key or check, 208 unknown
        /// object, 207 unknown column, 102 syntax, 515 NULL into NOT NULL, 137 undeclared variable.
        /// </summary>
        public static TdsError From(Exception ex, string verb, Catalog catalog)
        {
            Match m = Regex.Match(ex.Message, @"^SQLite Error -?\d+: '(.*)'\.$", RegexOptions.Singleline);
            string msg = m.Success ? m.Groups[1].Value : ex.Message;
            if ((m = Regex.Match(msg, @"^\[#(\d+),(\d+)\] (.*)$", RegexOptions.Singleline)).Success)
                return new TdsError(int.Parse(m.Groups[1].Value), byte.Parse(m.Groups[2].Value), m.Groups[3].Value);
            if ((m = Regex.Match(msg, @"^UNIQUE constraint failed: (\w+)\.")).Success)
            {
                string table = m.Groups[1].Value;
                if (ex is SqliteException && ((SqliteException)ex).SqliteExtendedErrorCode == 1555)
                    return new TdsError(2627, 14, "Violation of PRIMARY KEY constraint 'PK_" + table + "'. Cannot insert duplicate key in object 'dbo." + table + "'.");
                string index = catalog == null ? null : catalog.UniqueIndexFor(table, msg.Substring(msg.IndexOf(':') + 1));
                if (index != null)
                    return new TdsError(2601, 14, "Cannot insert duplicate key row in object 'dbo." + table + "' with unique index '" + index + "'.");
                return new TdsError(2627, 14, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo." + table + "'.");
            }
            if (msg.StartsWith("FOREIGN KEY constraint failed"))
                return new TdsError(547, 16, "The " + verb + " statement conflicted with the " + (verb == "DELETE" ? "REFERENCE" : "FOREIGN KEY") + " constraint. The statement has been terminated.");
            if (msg.StartsWith("CHECK constraint failed"))
                return new TdsError(547, 16, "The " + verb + " statement conflicted with the CHECK constraint. The statement has been terminated.");
            if ((m = Regex.Match(msg, @"^NOT NULL constraint failed: (\w+)\.(\w+)")).Success)
                return new TdsError(515, 16, "Cannot insert the value NULL into column '" + m.Groups[2].Value + "', table 'dbo." + m.Groups[1].Value + "'; column does not allow nulls. " + verb + " fails.");
            if ((m = Regex.Match(msg, @"^no such (?:table|view): (?:main\.)?(.+)$")).Success)
                return new TdsError(208, 16, "Invalid object name '" + m.Groups[1].Value + "'.");
            if ((m = Regex.Match(msg, @"^no such column: (.+)$")).Success)
                return new TdsError(207, 16, "Invalid column name '" + m.Groups[1].Value + "'.");
            if ((m = Regex.Match(msg, @"^ambiguous column name: (.+)$")).Success)
                return new TdsError(209, 16, "Ambiguous column name '" + m.Groups[1].Value + "'.");
            if ((m = Regex.Match(msg, @"^no such function: (.+)$")).Success)
                return new TdsError(195, 15, "'" + m.Groups[1].Value + "' is not a recognized built-in function name.");
            if ((m = Regex.Match(msg, @"^(?:table|view|index) (\S+) already exists$")).Success)
                return new TdsError(2714, 16, "There is already an object named '" + m.Groups[1].Value + "' in the database.");
            if ((m = Regex.Match(msg, "^near \"(.*)\": syntax error$")).Success)
                return new TdsError(102, 15, "Incorrect syntax near '" + m.Groups[1].Value + "'.");
            if (msg.StartsWith("incomplete input"))
                return new TdsError(102, 15, "Incorrect syntax near the end of the statement.");
            if (msg.StartsWith("Must add values for the following parameters"))
                return new TdsError(137, 15, "Must declare the scalar variable \"" + msg.Substring(msg.IndexOf(':') + 1).Trim().TrimEnd('.') + "\".");
            return new TdsError(50000, 16, msg);
        }
        #endregion
    }
}
