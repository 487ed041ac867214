/*
 * Brings up one database server process for the "db" collection. It builds the server project and
 * starts it on a free loopback port with a fresh data folder and the repository's schema script.
 * Once the server reports it is listening, it writes an encrypted config.xml and starts DBAccess
 * with the admin user as current user. xUnit creates the fixture once for every class in the
 * collection, which also keeps those tests from running in parallel, and Dispose undoes the steps.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DataAccessServices;
using TVAMS.Context;
using TVAMS.Security;
using Xunit;

namespace TVAMS.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with a fresh catalog made from
    /// src/Database/TVAMS.sql, writes the program's config.xml pointing at it in the program folder
    /// (Application.StartupPath: the test host's folder), and starts DBAccess.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public const string Login = "sa";
        public const string Password = "TVAMS@2026";
        public const string AdminLogin = "admin";
        public const string AdminPassword = "admin";

        private readonly Process _server;
        private readonly string _dataDir;

        public int Port { get; private set; }
        public string ConnectionString { get; private set; }

        public DatabaseFixture()
        {
            // Reads the repository root from the assembly's RepositoryRoot metadata; First throws
            // if that attribute is absent.
            string root = typeof(DatabaseFixture).Assembly.GetCustomAttributes(typeof(AssemblyMetadataAttribute), false)
                .Cast<AssemblyMetadataAttribute>().First(a => a.Key == "RepositoryRoot").Value;
            // Binding to port 0 lets the operating system pick a free port, and stopping the
            // listener frees it for the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A unique temporary folder per run means no data from an earlier run is picked up.
            _dataDir = Path.Combine(Path.GetTempPath(), "tvams-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dataDir);

            string serverDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlserver");
            Process build = Process.Start(new ProcessStartInfo("dotnet", string.Format("build \"{0}\" -o \"{1}\"",
                Path.Combine(root, "stubs", "SqlServer", "SqlServer.csproj"), serverDir)) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all redirected output before WaitForExit keeps a full pipe from stalling the
            // build.
            build.StandardOutput.ReadToEnd();
            build.WaitForExit();
            ProcessStartInfo start = new ProcessStartInfo("dotnet", string.Format(
                "\"{0}\" --port {1} --login {2} --password {3} --data \"{4}\" --schema \"{5}\"",
                Path.Combine(serverDir, "SqlServer.dll"), Port, Login, Password, _dataDir,
                Path.Combine(root, "src", "Database", "TVAMS.sql")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            _server = Process.Start(start);
            // The event is set by the first output line containing "listening on". Stderr is read
            // and dropped so its pipe cannot fill. After three minutes without that line, the
            // constructor throws.
            ManualResetEvent ready = new ManualResetEvent(false);
            _server.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening on")) ready.Set(); };
            _server.ErrorDataReceived += (s, e) => { };
            _server.BeginOutputReadLine();
            _server.BeginErrorReadLine();
            if (!ready.WaitOne(TimeSpan.FromMinutes(3)))
                throw new InvalidOperationException("The SQL Server stand-in did not start");

            // Data Source comes first in this string, which the failover test relies on when it
            // splits on ';'.
            ConnectionString = string.Format("Data Source=127.0.0.1,{0};Initial Catalog=TVAMS;Persist Security Info=True;User ID={1};Password={2}", Port, Login, Password);
            WriteConfig(Application.StartupPath, ConnectionString);
            DBAccess.StartDB();
            // Sets the admin credential as the current user in TVAMSContext.
            TVAMSContext.SetCurrentUser(new Credential(AdminLogin, AdminPassword));
        }

        /// <summary>
        /// Writes config.xml in the program folder the way the configuration screen does.
        /// </summary>
        public static void WriteConfig(string folder, string connectionString)
        {
            // The connection string is stored encrypted with Encryption.Crypto.ActionEncrypt, and
            // each write gives the Configuration attribute a new GUID in braces.
            File.WriteAllText(Path.Combine(folder, "config.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <database provider=\"ADOProvider\" alias=\"TVAMS\" Configuration=\"{" +
                Guid.NewGuid() + "}\" default=\"True\" connectionstring=\"" + Encryption.Crypto.ActionEncrypt(connectionString) + "\"/>\n</configuration>\n");
        }

        public void Dispose()
        {
            // Stops DBAccess before the server goes away, then removes the config.xml the
            // constructor wrote.
            DBAccess.StopDB();
            File.Delete(Path.Combine(Application.StartupPath, "config.xml"));
            // An InvalidOperationException from querying or killing the process is ignored.
            try
            {
                if (!_server.HasExited)
                    _server.Kill();
                _server.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            try
            {
                // An IOException while deleting the data folder is ignored.
                Directory.Delete(_dataDir, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The name "db" ties this fixture to every class marked [Collection("db")].
    /// </summary>
    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
