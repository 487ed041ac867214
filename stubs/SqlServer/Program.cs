// Part of the stand-in for Microsoft SQL Server: the console program that listens for TDS clients.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Stand-in for Microsoft SQL Server: listens on 127.0.0.1, serves each TDS connection on its own thread,
    /// stops on Ctrl+C or SIGTERM. Prints "listening on 127.0.0.1:PORT" when ready.
    /// </summary>
    internal static class Program
    {
        #region Fields
        private static readonly List<Session> _sessions = new List<Session>();
        private static TcpListener _listener;
        #endregion

        #region Entry
        private static int Main(string[] args)
        {
            Options options;
            try
            {
                options = Options.Parse(args);
                _listener = new TcpListener(IPAddress.Loopback, options.Port);
                _listener.Start();
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is SocketException || ex is System.IO.IOException)
            {
                Console.Error.WriteLine("SqlServer stand-in: " + ex.Message);
                Console.Error.WriteLine("usage: SqlServer [--port N] [--login NAME] [--password PWD] [--data DIR] [--schema FILE]");
                return 2;
            }
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; Stop(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; Stop(); }))
            {
                Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port);
                try
                {
                    while (true)
                    {
                        Socket socket = _listener.AcceptSocket();
                        var session = new Session(socket, options);
                        lock (_sessions) _sessions.Add(session);
                        new Thread(() =>
                        {
                            session.Run();
                            lock (_sessions) _sessions.Remove(session);
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }
            lock (_sessions)
                foreach (Session s in _sessions.ToArray()) s.Close();
            Console.WriteLine("stopped");
            return 0;
        }

        /// <summary>Stops accepting; the accept loop then closes the open sessions.</summary>
        private static void Stop()
        {
            _listener.Stop();
        }
        #endregion
    }
}
