// Part of the stand-in for Microsoft SQL Server: one client connection (login, batches, RPC, transactions).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves one TDS connection on its own thread: PRELOGIN, LOGIN7 with SQL authentication, SQL batches,
    /// RPC sp_executesql, transaction manager requests and attentions, on the SQLite file of its catalog.
    /// </summary>
    internal sealed class Session
    {
        #region Constants
        private const byte MsgBatch = 0x01, MsgResponse = 0x04, MsgRpc = 0x03, MsgAttention = 0x06, MsgTransaction = 0x0E, MsgLogin7 = 0x10, MsgPrelogin = 0x12;
        private const ushort ProcExecuteSql = 10;
        #endregion

        #region Fields
        private readonly Socket _socket;
        private readonly TdsStream _tds;
        private readonly Options _options;
        private Catalog _catalog, _loginCatalog;
        private SqliteConnection _conn;
        private int _tranCount;
        private long _tranId;
        private readonly List<string> _savepoints = new List<string>();
        private bool _attention;
        #endregion

        #region Construction
        /// <summary>A session over an accepted socket.</summary>
        public Session(Socket socket, Options options)
        {
            _socket = socket;
            _socket.NoDelay = true;
            _tds = new TdsStream(new NetworkStream(socket));
            _options = options;
        }
        #endregion

        #region Loop
        /// <summary>Serves the connection until the client closes it or the server stops.</summary>
        public void Run()
        {
            try
            {
                byte type, status;
                byte[] payload;
                if (!_tds.ReadMessage(out type, out status, out payload) || type != MsgPrelogin) return;
                _tds.WriteMessage(MsgResponse, Prelogin());
                if (!_tds.ReadMessage(out type, out status, out payload) || type != MsgLogin7 || !Login(payload)) return;
                while (_tds.ReadMessage(out type, out status, out payload))
                {
                    var w = new TdsWriter();
                    if (type == MsgAttention) { w.WriteDone(TdsWriter.Done, TdsWriter.DoneAttn, 0, 0); _tds.WriteMessage(MsgResponse, w.ToArray()); continue; }
                    if ((status & (TdsStream.StatusReset | TdsStream.StatusResetSkipTran)) != 0) Reset(w, (status & TdsStream.StatusReset) != 0);
                    _attention = false;
                    try
                    {
                        var r = new TdsReader(payload);
                        r.SkipAllHeaders();
                        // Bulk load and other message types that SQL Server accepts fall through
                        // to error 8009 here.
                        if (type == MsgBatch) Run(r.Rest(), null, null, w, false);
                        else if (type == MsgRpc) Rpc(r, w);
                        else if (type == MsgTransaction) TransactionRequest(r, w);
                        else Fail(w, new TdsError(8009, 16, "The stand-in does not handle TDS message type " + type + "."), TdsWriter.Done);
                    }
                    catch (Exception ex) when (!(ex is IOException || ex is SocketException || ex is ObjectDisposedException))
                    {
                        w = new TdsWriter();
                        Fail(w, ex as TdsError ?? new TdsError(50000, 16, ex.Message), TdsWriter.Done);
                    }
                    if (_attention)
                    {
                        w.WriteDone(TdsWriter.Done, TdsWriter.DoneAttn, 0, 0);
                        _tds.WriteMessage(MsgResponse, w.ToArray());
                        _tds.ReadMessage(out type, out status, out payload);
                        continue;
                    }
                    _tds.WriteMessage(MsgResponse, w.ToArray());
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException) { }
            catch (Exception ex)
            {
                Console.Error.WriteLine("session ended: " + ex);
            }
            finally
            {
                Close();
                if (_conn != null) _conn.Dispose();
            }
        }

        /// <summary>Closes the client's socket (also used when the server stops); the session's thread then ends and its open transaction is rolled back.</summary>
        public void Close()
        {
            try { _socket.Close(); } catch (ObjectDisposedException) { }
        }

        /// <summary>True when the client has sent an ATTENTION (cancel) while a request runs.</summary>
        private bool AttentionPending()
        {
            if (_attention) return true;
            var b = new byte[1];
            _attention = _socket.Available > 0 && _socket.Receive(b, 1, SocketFlags.Peek) == 1 && b[0] == MsgAttention;
            return _attention;
        }
        #endregion

        #region Login
        private static byte[] Prelogin()
        {
            // VERSION 12.0.2000, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT = 0, THREADID empty, MARS off.
            var options = new[] { new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var ms = new MemoryStream();
            // Encryption is never offered, so clients that require encryption cannot connect,
            // unlike SQL Server, which offers TLS.
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                ms.Write(new[] { (byte)i, (byte)(offset >> 8), (byte)offset, (byte)(options[i].Length >> 8), (byte)options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] o in options) ms.Write(o, 0, o.Length);
            return ms.ToArray();
        }

        /// <summary>LOGIN7: checks the SQL login and password, opens the catalog, answers with LOGINACK.</summary>
        private bool Login(byte[] p)
        {
            var w = new TdsWriter();
            int packetSize = BitConverter.ToInt32(p, 8);
            string user = Field(p, 40, false), password = Field(p, 44, true), database = Field(p, 68, false);
            try
            {
                if (!string.Equals(user, _options.Login, StringComparison.OrdinalIgnoreCase) || password != _options.Password)
                    throw new TdsError(18456, 14, "Login failed for user '" + user + "'.");
                // An empty database name opens master here. SQL Server instead uses the login's
                // default database.
                _catalog = _loginCatalog = Catalog.Open(database.Length == 0 ? "master" : database, _options.DataDir, _options.Schema);
                _conn = _catalog.Connect();
            }
            catch (TdsError e)
            {
                w.Error(e);
                if (e.Number != 18456) w.Error(new TdsError(18456, 14, "Login failed for user '" + user + "'."));
                w.WriteDone(TdsWriter.Done, TdsWriter.DoneError, 0, 0);
                _tds.WriteMessage(MsgResponse, w.ToArray());
                return false;
            }
            _tds.PacketSize = Math.Max(512, Math.Min(32767, packetSize == 0 ? 4096 : packetSize));
            w.EnvChange(1, _catalog.Name, "master");
            w.Error(new TdsError(5701, 0, "Changed database context to '" + _catalog.Name + "'."), true);
            w.EnvChange(7, TdsWriter.Collation, new byte[0]);
            w.EnvChange(4, _tds.PacketSize.ToString(), _tds.PacketSize.ToString());
            w.LoginAck();
            w.WriteDone(TdsWriter.Done, 0, 0, 0);
            _tds.WriteMessage(MsgResponse, w.ToArray());
            return true;
        }

        /// <summary>A LOGIN7 text field from its offset/length pair; the password is de-obfuscated.</summary>
        private static string Field(byte[] p, int at, bool password)
        {
            int offset = BitConverter.ToUInt16(p, at), length = BitConverter.ToUInt16(p, at + 2) * 2;
            var b = new byte[length];
            Buffer.BlockCopy(p, offset, b, 0, length);
            if (password)
                for (int i = 0; i < b.Length; i++)
                {
                    int x = b[i] ^ 0xA5;
                    b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4));
                }
            return Encoding.Unicode.GetString(b);
        }

        /// <summary>A pooled connection being reused: open transaction rolled back, login catalog back.</summary>
        private void Reset(TdsWriter w, bool resetTransaction)
        {
            // Only the transaction and the catalog are reset here. SQL Server's
            // sp_reset_connection also resets session state such as SET options and temporary
            // tables.
            if (resetTransaction && _tranCount > 0) Rollback(w, null);
            if (_catalog != _loginCatalog) UseCatalog(_loginCatalog, w);
            w.EnvChange(18, new byte[0], new byte[0]);
        }
        #endregion

        #region Requests
        /// <summary>RPC: sp_executesql with its typed parameters (sp_reset_connection resets the session).</summary>
        private void Rpc(TdsReader r, TdsWriter w)
        {
            while (!r.End)
            {
                ushort nameLength = r.UInt16();
                ushort procId = nameLength == 0xFFFF ? r.UInt16() : (ushort)0;
                string proc = nameLength == 0xFFFF ? "" : r.Unicode(nameLength * 2);
                r.UInt16();
                var names = new List<string>();
                var values = new List<object>();
                var textVars = new List<string>();
                try
                {
                    while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF && r.Peek() != 0xFE)
                    {
                        string name = r.BVarChar();
                        r.Byte();
                        bool isText;
                        values.Add(r.TypedValue(out isText));
                        names.Add(name);
                        if (isText) textVars.Add(name.ToLowerInvariant());
                    }
                }
                catch (TdsError e) { Fail(w, e, TdsWriter.DoneProc); return; }
                if (!r.End) r.Byte();
                ushort last = r.End ? (ushort)0 : TdsWriter.DoneMore;
                // Only sp_reset_connection and sp_executesql run here. Every other procedure,
                // including sp_prepare and sp_execute, gives error 2812, unlike SQL Server.
                if (proc.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) Reset(w, true);
                else if (procId == ProcExecuteSql || proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var ps = new Dictionary<string, object>();
                    for (int i = 2; i < values.Count; i++) ps[names[i]] = values[i];
                    if (!Run(values.Count > 0 ? values[0] as string ?? "" : "", ps, textVars, w, true)) { w.WriteDone(TdsWriter.DoneProc, (ushort)(TdsWriter.DoneError | last), 0, 0); continue; }
                }
                else { Fail(w, new TdsError(2812, 16, "Could not find stored procedure '" + proc + "'."), TdsWriter.DoneProc); continue; }
                if (_attention) return;
                // The return status is always 0, and no RETURNVALUE tokens are sent for OUTPUT
                // parameters, unlike SQL Server, which returns their values.
                w.ReturnStatus(0);
                w.WriteDone(TdsWriter.DoneProc, last, 0, 0);
            }
        }

        /// <summary>Transaction manager request: begin, commit, rollback, save.</summary>
        private void TransactionRequest(TdsReader r, TdsWriter w)
        {
            try
            {
                ushort request = r.UInt16();
                if (request == 5) { r.Byte(); r.BVarChar(); Begin(w); }
                else if (request == 7)
                {
                    r.BVarChar();
                    byte flags = r.Byte();
                    Commit(w);
                    if ((flags & 1) != 0) Begin(w);
                }
                else if (request == 8) Rollback(w, r.BVarChar());
                else if (request == 9) Save(r.BVarChar());
                else throw new TdsError(8009, 16, "Distributed transactions are not supported by the SQL Server stand-in.");
                w.WriteDone(TdsWriter.Done, 0, 0, 0);
            }
            catch (TdsError e) { Fail(w, e, TdsWriter.Done); }
            catch (SqliteException e) { Fail(w, TdsError.From(e, "COMMIT", _catalog), TdsWriter.Done); }
        }

        private static void Fail(TdsWriter w, TdsError e, byte doneToken)
        {
            w.Error(e);
            w.WriteDone(doneToken, TdsWriter.DoneError, 0, 0);
        }

        /// <summary>
        /// Runs a batch statement by statement; each result set and row count goes out with its DONE (DONEINPROC
        /// inside an RPC). The first error ends the batch. False when a statement failed.
        /// </summary>
        private bool Run(string sql, Dictionary<string, object> ps, List<string> textVars, TdsWriter w, bool rpc)
        {
            byte done = rpc ? TdsWriter.DoneInProc : TdsWriter.Done;
            List<List<Token>> statements;
            try { statements = SqlRewriter.Split(sql); }
            catch (TdsError e) { w.Error(e); if (!rpc) w.WriteDone(done, TdsWriter.DoneError, 0, 0); return false; }
            if (statements.Count == 0 && !rpc) w.WriteDone(done, 0, 0, 0);
            for (int k = 0; k < statements.Count; k++)
            {
                // A cancel is seen only between statements and after every 500 rows read. SQL
                // Server can stop a running statement.
                if (AttentionPending()) return true;
                ushort more = rpc || k < statements.Count - 1 ? TdsWriter.DoneMore : (ushort)0;
                string verb = statements[k][0].Value.ToUpperInvariant();
                try
                {
                    var part = new TdsWriter();
                    long count;
                    ushort curCmd;
                    if (!Statement(statements[k], ps, textVars, part, out count, out curCmd)) return true;
                    w.Append(part);
                    w.WriteDone(done, (ushort)(more | (count >= 0 ? TdsWriter.DoneCount : 0)), curCmd, Math.Max(0, count));
                }
                catch (Exception ex) when (!(ex is IOException || ex is SocketException))
                {
                    w.Error(ex as TdsError ?? TdsError.From(ex, verb, _catalog));
                    if (!rpc) w.WriteDone(done, TdsWriter.DoneError, 0, 0);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// One statement: transaction statements and USE are handled here, the rest is rewritten and run on
        /// SQLite. count is the row count to report (-1 for none). False when an attention stopped it.
        /// </summary>
        private bool Statement(List<Token> t, Dictionary<string, object> ps, List<string> textVars, TdsWriter w, out long count, out ushort curCmd)
        {
            count = -1;
            curCmd = 0;
            Token a = t[0];
            string name = t.Skip(1).Where(x => !x.Is("TRAN", "TRANSACTION", "WORK")).Select(x => x.Value).FirstOrDefault();
            if (a.Is("BEGIN") && t.Count > 1 && t[1].Is("TRAN", "TRANSACTION")) { Begin(w); return true; }
            if (a.Is("COMMIT")) { Commit(w); return true; }
            if (a.Is("ROLLBACK")) { Rollback(w, name); return true; }
            if (a.Is("SAVE")) { Save(name); return true; }
            if (a.Is("USE"))
            {
                if (_tranCount > 0) throw new TdsError(3902, 16, "USE is not allowed inside a transaction by the SQL Server stand-in.");
                try { UseCatalog(Catalog.Open(name ?? "", _options.DataDir, null), w); }
                catch (TdsError) { throw new TdsError(911, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly."); }
                return true;
            }
            string sql = _catalog.Prepare(_conn, t, _tranCount, textVars);
            if (sql == null) return true;
            using (SqliteCommand cmd = _conn.CreateCommand())
            {
                cmd.CommandText = sql;
                if (ps != null)
                    foreach (KeyValuePair<string, object> p in ps) cmd.Parameters.AddWithValue(p.Key.ToLowerInvariant(), p.Value ?? DBNull.Value);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.FieldCount == 0)
                    {
                        curCmd = a.Is("INSERT") ? (ushort)0xC3 : a.Is("UPDATE") ? (ushort)0xC5 : a.Is("DELETE") ? (ushort)0xC4 : (ushort)0;
                        if (curCmd != 0) count = reader.RecordsAffected;
                        return true;
                    }
                    int n = reader.FieldCount;
                    var names = new string[n];
                    var decls = new string[n];
                    for (int i = 0; i < n; i++)
                    {
                        names[i] = reader.GetName(i);
                        // Without a declared type (an expression) this is the storage class of the first row; the type is then
                        // told by the expression's tokens, or else by the values.
                        decls[i] = reader.GetDataTypeName(i);
                        if (decls[i] == "INTEGER" || decls[i] == "REAL" || decls[i] == "TEXT" || decls[i] == "BLOB") decls[i] = null;
                    }
                    string[] inferred = a.Is("SELECT") ? SqlRewriter.ResultTypes(SqlRewriter.Tokenize(sql), names, _catalog, textVars) : new string[n];
                    for (int i = 0; i < n; i++) decls[i] = decls[i] ?? inferred[i];
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[n];
                        reader.GetValues(row);
                        rows.Add(row);
                        if (rows.Count % 500 == 0 && AttentionPending()) return false;
                    }
                    var types = new SqlType[n];
                    var precisions = new byte[n];
                    var scales = new byte[n];
                    // All rows are buffered before COLMETADATA is sent, and column types are
                    // chosen from declared types or from the values. SQL Server streams rows with
                    // metadata taken from the query.
                    for (int i = 0; i < n; i++) types[i] = TdsWriter.Decide(decls[i], rows, i, out precisions[i], out scales[i]);
                    w.ColMetadata(names, types, precisions, scales);
                    foreach (object[] row in rows) w.Row(row, types, scales);
                    curCmd = 0xC1;
                    count = rows.Count;
                }
            }
            return true;
        }
        #endregion

        #region Transactions and catalogs
        private byte[] Descriptor()
        {
            return BitConverter.GetBytes(_tranId);
        }

        /// <summary>BEGIN TRANSACTION: the outermost one begins the SQLite transaction; inner ones count, as @@TRANCOUNT.</summary>
        private void Begin(TdsWriter w)
        {
            if (_tranCount++ > 0) return;
            Catalog.Execute(_conn, "BEGIN IMMEDIATE");
            _tranId++;
            w.EnvChange(8, Descriptor(), new byte[0]);
        }

        /// <summary>COMMIT: only the outermost one commits.</summary>
        private void Commit(TdsWriter w)
        {
            if (_tranCount == 0) throw new TdsError(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (_tranCount > 1) { _tranCount--; return; }
            Catalog.Execute(_conn, "COMMIT");
            _tranCount = 0;
            _savepoints.Clear();
            w.EnvChange(9, new byte[0], Descriptor());
        }

        /// <summary>ROLLBACK to a savepoint of that name, or of the whole transaction whatever its depth.</summary>
        private void Rollback(TdsWriter w, string name)
        {
            if (_tranCount == 0) throw new TdsError(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (!string.IsNullOrEmpty(name) && _savepoints.Contains(name))
            {
                Catalog.Execute(_conn, "ROLLBACK TO \"" + name.Replace("\"", "\"\"") + "\"");
                return;
            }
            // A name that is not a known savepoint rolls back the whole transaction here. SQL
            // Server raises an error when the name matches neither the transaction nor a
            // savepoint.
            _tranCount = 0;
            _savepoints.Clear();
            Catalog.Execute(_conn, "ROLLBACK");
            w.EnvChange(10, new byte[0], Descriptor());
        }

        /// <summary>SAVE TRANSACTION name: an SQLite savepoint.</summary>
        private void Save(string name)
        {
            if (_tranCount == 0) throw new TdsError(628, 16, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
            Catalog.Execute(_conn, "SAVEPOINT \"" + (name ?? "").Replace("\"", "\"\"") + "\"");
            _savepoints.Add(name ?? "");
        }

        private void UseCatalog(Catalog c, TdsWriter w)
        {
            SqliteConnection conn = c.Connect();
            string old = _catalog.Name;
            _conn.Dispose();
            _conn = conn;
            _catalog = c;
            w.EnvChange(1, c.Name, old);
        }
        #endregion
    }
}
