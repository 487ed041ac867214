// Part of the stand-in for Microsoft SQL Server: its command line.
using System;
using System.IO;

namespace SqlServerStandIn
{
    /// <summary>The command line: --port N (default 1433), --login, --password, --data DIR, --schema FILE.</summary>
    internal sealed class Options
    {
        #region Properties
        /// <summary>TCP port on 127.0.0.1; 0 picks a free one (the ready line tells which).</summary>
        public int Port { get; private set; }

        /// <summary>The one SQL login accepted.</summary>
        public string Login { get; private set; }

        /// <summary>Its password.</summary>
        public string Password { get; private set; }

        /// <summary>Folder of the catalog files.</summary>
        public string DataDir { get; private set; }

        /// <summary>T-SQL schema a missing catalog is created from; null when missing catalogs are error 4060.</summary>
        public string Schema { get; private set; }
        #endregion

        #region Parsing
        /// <summary>Reads the command line; throws ArgumentException on a bad one.</summary>
        public static Options Parse(string[] args)
        {
            var o = new Options { Port = 1433, DataDir = "." };
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (value == null) throw new ArgumentException("missing value after " + args[i]);
                switch (args[i])
                {
                    case "--port": o.Port = int.Parse(value); break;
                    case "--login": o.Login = value; break;
                    case "--password": o.Password = value; break;
                    case "--data": o.DataDir = value; break;
                    case "--schema": o.Schema = Path.GetFullPath(value); break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
                i++;
            }
            if (o.Login == null || o.Password == null) throw new ArgumentException("--login and --password are required");
            Directory.CreateDirectory(o.DataDir);
            if (o.Schema != null && !File.Exists(o.Schema)) throw new ArgumentException("no schema file " + o.Schema);
            return o;
        }
        #endregion
    }
}
