// Stand-in for Microsoft SQL Server, for running the project here: one client session — its SQLite connection with
// the databases attached, variables, transactions, and the T-SQL interpreter for batches, RPCs and procedures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    class Variable { public string Name; public SqlType Type; public object Value; public TableMeta Table; }

    class Frame
    {
        public Dictionary<string, Variable> Vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        public bool InProc; public string ProcName; public int ReturnStatus; public SqlType FunctionType; public object FunctionValue; public long? ScopeIdentity; public List<string> Drop = new List<string>();
    }

    enum Flow { Next, Break, Continue, Return }

    partial class Session : IDisposable
    {
        readonly Server server;
        public SqliteConnection Conn;
        public string CurrentDb = "master", User, AppName, HostName;
        public int Spid, RowCount, LastError, TranCount;
        public long? LastIdentity;
        public bool NoCount;
        public SqlError CaughtError;
        readonly List<string> attached = new List<string>();
        readonly Stack<Frame> frames = new Stack<Frame>();
        public Frame Frame => frames.Peek();
        TokenWriter W; List<(List<OutCol> cols, List<object[]> rows)> capture;
        Exception functionError;
        int tempCounter;
        readonly Dictionary<string, TableMeta> tempTables = new Dictionary<string, TableMeta>(StringComparer.OrdinalIgnoreCase);
        public DateTime LoginTime = DateTime.Now;

        public Session(Server server, string user, string app, string host)
        {
            this.server = server; User = user; AppName = app; HostName = host; Spid = server.NewSpid();
            Conn = new SqliteConnection("Data Source=:memory:;Pooling=False");
            Conn.Open();
            Server.Exec(Conn, "PRAGMA busy_timeout=20000; PRAGMA case_sensitive_like=OFF;");
            RegisterFunctions();
            lock (server.Sessions) server.Sessions.Add(this);
        }

        public string LoginDb = "master";

        /// <summary>sp_reset_connection (pooled connection reused): back to the login database and settings.</summary>
        public void Reset(bool rollback)
        {
            if (rollback && TranCount > 0) { TranCount = 0; try { Server.Exec(Conn, "ROLLBACK"); } catch { } }
            foreach (var t in tempTables.Values) { try { Server.Exec(Conn, "DROP TABLE IF EXISTS " + t.SqlName); } catch { } }
            tempTables.Clear();
            NoCount = false; CaughtError = null;
            try { UseDatabase(LoginDb); } catch (SqlError) { }
        }

        public void Dispose()
        {
            lock (server.Sessions) server.Sessions.Remove(this);
            try { if (TranCount > 0) Server.Exec(Conn, "ROLLBACK"); } catch { }
            Conn.Dispose();
        }

        // ================= databases =================
        public void UseDatabase(string name)
        {
            var db = server.FindDatabase(name) ?? throw new SqlError(911, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            Attach(db); CurrentDb = db;
        }

        public string Attach(string db)
        {
            var canon = server.FindDatabase(db) ?? throw new SqlError(911, 16, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
            if (attached.Contains(canon, StringComparer.OrdinalIgnoreCase)) { attached.Remove(canon); attached.Add(canon); return canon; }
            // Unlike SQL Server, which lets a transaction reach any database at any time, this
            // stub cannot attach a database once a transaction is open and raises error 3930
            // instead.
            if (TranCount > 0) throw new SqlError(3930, 16, "Database '" + canon + "' was not used before the transaction began; this stand-in cannot reach it inside the transaction.");
            // SQLite caps the number of attached databases, so the stub keeps at most nine and
            // detaches the least recently used one that is not current. SQL Server has no such
            // limit on the databases a session can use.
            if (attached.Count >= 9)
            {
                var old = attached.First(a => !a.Equals(CurrentDb, StringComparison.OrdinalIgnoreCase));
                Server.Exec(Conn, "DETACH DATABASE " + Q(old)); attached.Remove(old);
            }
            Server.Exec(Conn, "ATTACH DATABASE " + Lit(server.DbFile(canon)) + " AS " + Q(canon));
            attached.Add(canon);
            return canon;
        }

        void Detach(string db)
        {
            var a = attached.FirstOrDefault(x => x.Equals(db, StringComparison.OrdinalIgnoreCase));
            if (a != null) { Server.Exec(Conn, "DETACH DATABASE " + Q(a)); attached.Remove(a); }
        }

        public void DetachAll(string db)
        {
            lock (server.Sessions) foreach (var s in server.Sessions) if (s != this) lock (s.pendingDetach) s.pendingDetach.Add(db);
            Detach(db);
        }
        readonly HashSet<string> pendingDetach = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        DbMeta Meta(string db) { db = Attach(db); return server.Meta(db, Conn); }

        /// <summary>Resolves a (possibly 3-part) table name, following synonyms, to its catalog entry.</summary>
        public TableMeta ResolveTable(SchemaObjectName n, bool throwIfMissing = true)
            => ResolveTable(n.DatabaseIdentifier?.Value, n.SchemaIdentifier?.Value, n.BaseIdentifier.Value, throwIfMissing, 0);

        public TableMeta ResolveTable(string db, string schema, string name, bool throwIfMissing, int depth)
        {
            if (name.StartsWith("#"))
            {
                if (tempTables.TryGetValue(name, out var tt)) return tt;
                if (throwIfMissing) throw new SqlError(208, 16, "Invalid object name '" + name + "'.");
                return null;
            }
            if (db == null && schema == null && ctes.TryGetValue(name, out var cte)) return cte;
            db = db ?? CurrentDb;
            var view = CatalogView(db, schema, name);
            if (view != null) return view;
            var meta = Meta(db);
            // An unqualified name always falls back to dbo here. SQL Server first tries the user's
            // default schema and only then dbo.
            schema = schema ?? "dbo";
            if (meta.Tables.TryGetValue(schema + "." + name, out var t)) return t;
            if (meta.Objects.TryGetValue(schema + "." + name, out var vo) && vo.Type == "V") return UserView(meta.Name, vo);
            if (meta.Objects.TryGetValue(schema + "." + name, out var o) && o.Type == "SN" && depth < 5)
            {
                var parts = SplitName(o.Target);
                return ResolveTable(parts[0] ?? meta.Name, parts[1], parts[2], throwIfMissing, depth + 1);
            }
            if (throwIfMissing) throw new SqlError(208, 16, "Invalid object name '" + (db != CurrentDb ? db + "." : "") + schema + "." + name + "'.");
            return null;
        }

        public readonly Dictionary<string, TableMeta> ctes = new Dictionary<string, TableMeta>(StringComparer.OrdinalIgnoreCase);

        TableMeta UserView(string db, ObjMeta o)
        {
            var body = Statements(Parse(o.Definition)).OfType<ViewStatementBody>().First();
            string saved = CurrentDb; CurrentDb = db;
            try
            {
                string sql = Query(body.SelectStatement.QueryExpression, new Scope(null), out var cols);
                if (body.Columns.Count > 0)
                {
                    sql = "SELECT " + string.Join(", ", cols.Select((c, i) => Q(c.Name == "" ? "__c" + i : c.Name) + " AS " + Q(i < body.Columns.Count ? body.Columns[i].Value : c.Name))) + " FROM (" + sql + ")";
                    for (int i = 0; i < cols.Count && i < body.Columns.Count; i++) cols[i].Name = body.Columns[i].Value;
                }
                return new TableMeta { Db = db, Schema = o.Schema, Name = o.Name, Kind = "V", SqlName = "(" + sql + ")", Cols = cols.Select((c, i) => new ColMeta { Name = c.Name, Type = c.Type, Id = i + 1 }).ToList() };
            }
            finally { CurrentDb = saved; }
        }

        /// <summary>Splits "[db].[schema].[name]" into db, schema, name (null where absent).</summary>
        public static string[] SplitName(string s)
        {
            var parts = new List<string>(); var cur = new System.Text.StringBuilder(); bool br = false;
            foreach (var ch in s.Trim())
            {
                if (ch == '[' && !br) { br = true; continue; }
                if (ch == ']' && br) { br = false; continue; }
                if (ch == '"' ) continue;
                if (ch == '.' && !br) { parts.Add(cur.ToString()); cur.Clear(); continue; }
                cur.Append(ch);
            }
            parts.Add(cur.ToString());
            while (parts.Count < 3) parts.Insert(0, null);
            if (parts.Count > 3) parts.RemoveRange(0, parts.Count - 3);
            return parts.Select(p => string.IsNullOrEmpty(p) ? null : p).ToArray();
        }

        ObjMeta ResolveProc(string fullName, out string db)
        {
            var p = SplitName(fullName);
            db = p[0] ?? CurrentDb;
            var meta = Meta(db);
            string schema = p[1] ?? "dbo";
            for (int i = 0; i < 5; i++)
            {
                // With no schema given, the stub falls back to a procedure of that name in any
                // schema. SQL Server resolves only through the default schema and dbo, and never
                // searches other schemas.
                if (meta.Objects.TryGetValue(schema + "." + p[2], out var o) || (p[1] == null && meta.Objects.Values.FirstOrDefault(x => x.Name.Equals(p[2], StringComparison.OrdinalIgnoreCase) && x.Type == "P") is ObjMeta o2 && (o = o2) != null))
                {
                    if (o.Type == "P") return o;
                    if (o.Type == "SN") { var t = SplitName(o.Target); db = t[0] ?? db; meta = Meta(db); schema = t[1] ?? "dbo"; p = t; continue; }
                }
                break;
            }
            return null;
        }

        // ================= variables =================
        public Variable Var(string name)
        {
            if (Frame.Vars.TryGetValue(name, out var v)) return v;
            throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");
        }
        public string GetVar(string name) => "__getvar(" + Lit(name) + ")";

        void Declare(string name, SqlType t, object value)
        {
            if (Frame.Vars.ContainsKey(name)) throw new SqlError(134, 15, "The variable name '" + name + "' has already been declared. Variable names must be unique within a query batch or stored procedure.");
            Frame.Vars[name] = new Variable { Name = name, Type = t, Value = Conv.ToStorage(value, t) };
        }

        // ================= running SQLite =================
        SqliteCommand Cmd(string sql) { var c = Conn.CreateCommand(); c.CommandText = sql; c.CommandTimeout = 60; return c; }

        Exception Map(Exception ex)
        {
            if (functionError != null) { var f = functionError; functionError = null; return f is SqlError ? f : new SqlError(50000, 16, f.Message); }
            if (!(ex is SqliteException se)) return ex;
            string m = se.Message;
            int i = m.IndexOf("SQLite Error"); if (i >= 0) { int c = m.IndexOf(": '"); if (c > 0) m = m.Substring(c + 3).TrimEnd('.', '\''); }
            // Every SQLite uniqueness failure becomes error 2627 with a primary-key message. SQL
            // Server names the violated constraint or index, and uses error 2601 for a unique
            // index that is not a constraint.
            if (m.Contains("UNIQUE constraint failed")) return new SqlError(2627, 14, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object. (" + m + ")");
            if (m.Contains("NOT NULL constraint failed"))
            {
                var col = m.Substring(m.LastIndexOf(':') + 1).Trim(); var parts = col.Split('.');
                return new SqlError(515, 16, "Cannot insert the value NULL into column '" + parts.Last() + "', table '" + (parts.Length > 1 ? parts[0] : "") + "'; column does not allow nulls. INSERT fails.");
            }
            if (m.Contains("no such table")) return new SqlError(208, 16, "Invalid object name '" + m.Substring(m.LastIndexOf(':') + 1).Trim() + "'.");
            if (m.Contains("no such column")) return new SqlError(207, 16, "Invalid column name '" + m.Substring(m.LastIndexOf(':') + 1).Trim() + "'.");
            // SQLite gives up after the 20-second busy timeout set in the constructor, and the
            // stub reports that as error 1222. SQL Server waits without limit by default and
            // raises 1222 only when SET LOCK_TIMEOUT is set.
            if (m.Contains("database is locked") || m.Contains("busy")) return new SqlError(1222, 16, "Lock request time out period exceeded.");
            return new SqlError(50000, 16, m);
        }

        public int NonQuery(string sql)
        {
            try { using (var c = Cmd(sql)) return c.ExecuteNonQuery(); }
            catch (Exception ex) when (!(ex is SqlError)) { throw Map(ex); }
        }

        /// <summary>Runs a query and returns the rows as storage values with the type of each column.</summary>
        public List<object[]> Rows(string sql, List<OutCol> cols)
        {
            var rows = new List<object[]>();
            try
            {
                using (var c = Cmd(sql))
                using (var r = c.ExecuteReader())
                {
                    int n = r.FieldCount;
                    var decl = new SqlType[n];
                    for (int i = 0; i < n; i++) { try { var d = r.GetDataTypeName(i); if (d == d.ToLowerInvariant()) decl[i] = SqlType.Parse(d); } catch { } }
                    while (r.Read())
                    {
                        var row = new object[n];
                        for (int i = 0; i < n; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                        rows.Add(row);
                    }
                    if (cols != null)
                        for (int i = 0; i < n; i++)
                        {
                            if (i >= cols.Count) cols.Add(new OutCol(r.GetName(i), null));
                            cols[i].Type ??= decl[i] ?? Runtime(rows, i);
                        }
                }
            }
            catch (Exception ex) when (!(ex is SqlError)) { throw Map(ex); }
            return rows;
        }

        static SqlType Runtime(List<object[]> rows, int i)
        {
            SqlType t = null;
            foreach (var r in rows)
            {
                var v = r[i];
                SqlType x = v is long l ? SqlType.Of(l > int.MaxValue || l < int.MinValue ? "bigint" : "int") : v is double ? SqlType.Of("float") : v is string s ? new SqlType("nvarchar", Math.Max(1, s.Length)) : v is byte[] ? new SqlType("varbinary", -1) : null;
                t = SqlType.Higher(t, x);
            }
            return t ?? SqlType.Of("int");
        }

        object Scalar(string sql)
        {
            var rows = Rows("SELECT " + sql, null);
            return rows.Count > 0 ? rows[0][0] : null;
        }

        bool Test(BooleanExpression b) => Scalar("CASE WHEN " + Bool(b, new Scope(null)) + " THEN 1 ELSE 0 END") is long l && l == 1;

        object Eval(ScalarExpression e, out SqlType t) => Scalar(Expr(e, new Scope(null), out t));

        // ================= results =================
        void Emit(List<OutCol> cols, List<object[]> rows)
        {
            if (capture != null) { capture.Add((cols, rows)); return; }
            foreach (var c in cols)
            {
                c.Type ??= SqlType.Of("int");
                // The stub widens string column metadata to fit the longest value sent, and
                // anything over 4000 characters becomes nvarchar(max). SQL Server describes each
                // column by its declared or derived type, not by the data.
                if (c.Type.IsString && !c.Type.IsMax) { int max = rows.Select(r => r[cols.IndexOf(c)] is string s ? s.Length : 0).DefaultIfEmpty(0).Max(); if (max > 4000) c.Type = new SqlType("nvarchar", -1); else if (max > c.Type.Length) c.Type = new SqlType(c.Type.Name, max); }
                // The stub sends sql_variant and xml columns as nvarchar(max). SQL Server sends
                // them with their own TDS types.
                if (c.Type.Name == "sql_variant" || c.Type.Name == "xml") c.Type = new SqlType("nvarchar", -1);
            }
            var all = new List<object[]>(rows.Count);
            foreach (var r in rows)
            {
                var vals = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++) vals[i] = Conv.ToClrDecimalFix(r[i], cols[i].Type);
                all.Add(vals);
            }
            W.ColMetadata(cols);
            foreach (var vals in all) W.Row(cols, vals);
            Done(rows.Count, true);
        }

        void Done(int count, bool withCount, int curCmd = 0xC1)
        {
            if (capture != null) return;
            W.Done(frames.Count > 0 && Frame.InProc ? 0xFF : 0xFD, TokenWriter.DoneMore | (withCount && !NoCount ? TokenWriter.DoneCount : 0), curCmd, count);
        }

        // ================= entry points =================
        static readonly Dictionary<string, TSqlFragment> parseCache = new Dictionary<string, TSqlFragment>();

        public static TSqlFragment Parse(string sql)
        {
            lock (parseCache) if (parseCache.TryGetValue(sql, out var f)) return f;
            var parser = new TSql160Parser(true);
            var frag = parser.Parse(new StringReader(sql), out var errors);
            if (errors.Count > 0)
            {
                var e = errors[0];
                // Every parse failure is reported here as error 102 with severity 15, using the
                // parser's message text. SQL Server uses several error numbers for syntax errors,
                // for example 156 for a misplaced keyword.
                throw new SqlError(102, 15, e.Message) { Line = e.Line };
            }
            lock (parseCache) { if (parseCache.Count > 5000) parseCache.Clear(); parseCache[sql] = frag; }
            return frag;
        }

        static IEnumerable<TSqlStatement> Statements(TSqlFragment f) => ((TSqlScript)f).Batches.SelectMany(b => b.Statements);

        void ProcessPendingDetach()
        {
            List<string> list;
            lock (pendingDetach) { if (pendingDetach.Count == 0 || TranCount > 0) return; list = pendingDetach.ToList(); pendingDetach.Clear(); }
            foreach (var d in list) { try { Detach(d); } catch { } }
            if (server.FindDatabase(CurrentDb) == null) CurrentDb = "master";
        }

        public void RunBatch(string sql, TokenWriter w)
        {
            W = w; ProcessPendingDetach();
            frames.Clear(); frames.Push(new Frame()); tryDepth = 0;
            try
            {
                var frag = Parse(sql);
                ExecAll(Statements(frag)); tryDepth = 0;
                W.Done(0xFD, 0, 0, 0);
            }
            catch (SqlError e) { LastError = e.Number; W.Error(e); W.Done(0xFD, TokenWriter.DoneError, 0, 0); }
            finally { EndFrame(); }
        }

        void EndFrame()
        {
            if (frames.Count == 0) return;
            foreach (var d in Frame.Drop) { try { NonQuery("DROP TABLE IF EXISTS " + d); } catch { } }
            frames.Pop();
        }

        public void RunRpc(string name, List<RpcParam> args, TokenWriter w, bool last)
        {
            W = w; ProcessPendingDetach();
            frames.Clear(); frames.Push(new Frame()); tryDepth = 0;
            int status = 0;
            try
            {
                var parts = SplitName(name);
                string bare = parts[2] ?? name;
                if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(args);
                else if (bare.Equals("sp_procedure_params_100_managed", StringComparison.OrdinalIgnoreCase) || bare.Equals("sp_procedure_params_managed", StringComparison.OrdinalIgnoreCase))
                {
                    string saved = CurrentDb;
                    try { if (parts[0] != null) CurrentDb = Attach(parts[0]); ProcParams(args); }
                    finally { CurrentDb = saved; }
                }
                else if (bare.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) { }
                else
                {
                    var vals = args.Select(a => (a.Name, a.Value, a.Type, (a.Status & 1) != 0)).ToList();
                    status = CallProc(name, vals, out var outs);
                    W.ReturnStatus(status);
                    int ord = 0;
                    foreach (var a in args)
                    {
                        if ((a.Status & 1) != 0 && outs.TryGetValue(a.Name, out var ov))
                            W.ReturnValue(ord, a.Name, Fit(a.Type, ov), Conv.ToClrDecimalFix(ov, a.Type));
                        ord++;
                    }
                }
                W.Done(0xFE, last ? 0 : TokenWriter.DoneMore, 0, 0);
            }
            catch (SqlError e) { LastError = e.Number; W.Error(e); W.Done(0xFE, TokenWriter.DoneError | (last ? 0 : TokenWriter.DoneMore), 0, 0); }
            finally { EndFrame(); }
        }

        /// <summary>sp_executesql @stmt, @params, @p1 = ...: runs the statement text with typed parameters.</summary>
        void ExecuteSql(List<RpcParam> args)
        {
            string stmt = args.Count > 0 ? args[0].Value as string : null;
            if (stmt == null) throw new SqlError(201, 16, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            var outs = new List<(RpcParam, Variable, int)>();
            if (args.Count > 1 && args[1].Value is string decl && decl.Trim().Length > 0)
            {
                var defs = ParseParamDecl(decl);
                for (int i = 0; i < defs.Count; i++)
                {
                    var d = defs[i];
                    var a = args.Skip(2).FirstOrDefault(x => string.Equals(x.Name, d.VariableName.Value, StringComparison.OrdinalIgnoreCase)) ?? (args.Count > 2 + i && string.IsNullOrEmpty(args[2 + i].Name) ? args[2 + i] : null);
                    var t = SqlType.FromRef(d.DataType);
                    // A declared parameter that has no value and no default silently becomes NULL
                    // in this stub. SQL Server's sp_executesql raises error 8178 for a parameter
                    // that is declared but not supplied.
                    object v = a != null ? a.Value : (d.Value != null ? Eval(d.Value, out _) : null);
                    Declare(d.VariableName.Value, t, v);
                    if (a != null && (a.Status & 1) != 0) outs.Add((a, Frame.Vars[d.VariableName.Value], args.IndexOf(a)));
                }
            }
            var frag = Parse(stmt);
            ExecAll(Statements(frag));
            foreach (var (a, v, ord) in outs) W.ReturnValue(ord, a.Name, Fit(a.Type, v.Value), Conv.ToClrDecimalFix(v.Value, a.Type));
        }

        /// <summary>The client's parameter type, widened when the value is longer than its declared size.</summary>
        static SqlType Fit(SqlType t, object v)
        {
            if (t.IsString && !t.IsMax && v is string s && s.Length > t.Length) return new SqlType("nvarchar", s.Length > 4000 ? -1 : s.Length);
            if (t.IsBinary && !t.IsMax && v is byte[] b && b.Length > t.Length) return new SqlType("varbinary", b.Length > 8000 ? -1 : b.Length);
            return t;
        }

        static readonly Dictionary<string, IList<ProcedureParameter>> declCache = new Dictionary<string, IList<ProcedureParameter>>();
        static IList<ProcedureParameter> ParseParamDecl(string decl)
        {
            lock (declCache) if (declCache.TryGetValue(decl, out var c)) return c;
            var f = Parse("CREATE PROCEDURE __p " + decl + " AS RETURN");
            var ps = ((CreateProcedureStatement)Statements(f).First()).Parameters;
            lock (declCache) declCache[decl] = ps;
            return ps;
        }

        // ================= procedures =================
        static ProcedureStatementBody ProcBody(string definition) => Statements(Parse(definition)).OfType<ProcedureStatementBody>().First();

        public int CallProc(string name, List<(string name, object value, SqlType type, bool output)> args, out Dictionary<string, object> outs)
        {
            outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var sys = SystemProc(name, args);
            if (sys.HasValue) return sys.Value;
            var proc = ResolveProc(name, out string db) ?? throw new SqlError(2812, 16, "Could not find stored procedure '" + name + "'.");
            var body = ProcBody(proc.Definition);
            var frame = new Frame { InProc = true, ProcName = proc.Name };
            string savedDb = CurrentDb; bool savedNoCount = NoCount;
            // evaluate defaults and bind arguments in the new frame
            frames.Push(frame);
            int status = 0;
            try
            {
                CurrentDb = db;
                int pos = 0;
                foreach (var p in body.Parameters)
                {
                    string pn = p.VariableName.Value;
                    var t = SqlType.FromRef(p.DataType);
                    int idx = args.FindIndex(a => string.Equals(a.name, pn, StringComparison.OrdinalIgnoreCase));
                    if (idx < 0 && pos < args.Count && string.IsNullOrEmpty(args[pos].name)) idx = pos;
                    pos++;
                    object v;
                    if (idx >= 0 && !(args[idx].value is DefaultMarker)) v = args[idx].value;
                    else if (p.Value != null) v = Eval(p.Value, out _);
                    else if (p.Modifier == ParameterModifier.Output) v = null;
                    else throw new SqlError(201, 16, "Procedure or function '" + proc.Name + "' expects parameter '" + pn + "', which was not supplied.") { Proc = proc.Name };
                    frame.Vars[pn] = new Variable { Name = pn, Type = t, Value = Conv.ToStorage(v, t) };
                }
                ExecAll(body.StatementList.Statements);
                status = frame.ReturnStatus;
                foreach (var p in body.Parameters)
                    if (p.Modifier == ParameterModifier.Output) outs[p.VariableName.Value] = frame.Vars[p.VariableName.Value].Value;
            }
            catch (SqlError e) { if (string.IsNullOrEmpty(e.Proc)) e.Proc = proc.Name; throw; }
            finally
            {
                foreach (var d in frame.Drop) { try { NonQuery("DROP TABLE IF EXISTS " + d); } catch { } }
                frames.Pop(); CurrentDb = savedDb; NoCount = savedNoCount;
            }
            return status;
        }

        public class DefaultMarker { }

        /// <summary>Runs a scalar user function (called from inside a SQLite statement through __udf).</summary>
        object CallFunction(string db, string key, object[] args)
        {
            var o = Meta(db).Objects[key];
            var body = Statements(Parse(o.Definition)).OfType<FunctionStatementBody>().First();
            var frame = new Frame { InProc = true, ProcName = o.Name, FunctionType = SqlType.FromRef(((ScalarFunctionReturnType)body.ReturnType).DataType) };
            string savedDb = CurrentDb; var savedCapture = capture;
            frames.Push(frame);
            try
            {
                CurrentDb = db; capture = new List<(List<OutCol>, List<object[]>)>();
                for (int i = 0; i < body.Parameters.Count; i++)
                {
                    var p = body.Parameters[i]; var t = SqlType.FromRef(p.DataType);
                    // Missing function arguments become NULL here. SQL Server rejects such a call
                    // with error 313, "An insufficient number of arguments were supplied".
                    frame.Vars[p.VariableName.Value] = new Variable { Name = p.VariableName.Value, Type = t, Value = Conv.ToStorage(i < args.Length ? args[i] : null, t) };
                }
                ExecAll(body.StatementList.Statements);
                return frame.FunctionValue;
            }
            finally { frames.Pop(); CurrentDb = savedDb; capture = savedCapture; }
        }

        // ================= transactions =================
        static long tranId = 1;
        byte[] tranDescriptor = new byte[8];

        public void BeginTran(TokenWriter w)
        {
            if (TranCount == 0)
            {
                // a transaction cannot ATTACH later: reach every database now (SQLite allows 10 at once)
                foreach (var d in server.DatabaseNames()) if (attached.Count < 9 && !attached.Contains(d, StringComparer.OrdinalIgnoreCase)) Attach(d);
                NonQuery("BEGIN");
                tranDescriptor = BitConverter.GetBytes(System.Threading.Interlocked.Increment(ref tranId));
                (w ?? W).EnvChangeBytes(8, tranDescriptor, new byte[0]);
            }
            TranCount++;
        }

        public void CommitTran(TokenWriter w)
        {
            if (TranCount == 0) throw new SqlError(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TranCount == 0) { NonQuery("COMMIT"); (w ?? W).EnvChangeBytes(9, new byte[0], tranDescriptor); }
        }

        public void RollbackTran(TokenWriter w, bool fromSql)
        {
            // A rollback that does not come from T-SQL text, for example one requested by the
            // client, returns silently when no transaction is open.
            if (TranCount == 0) { if (fromSql) throw new SqlError(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION."); return; }
            TranCount = 0;
            try { NonQuery("ROLLBACK"); } catch (SqlError) { }
            foreach (var d in attached) server.Invalidate(d);
            (w ?? W).EnvChangeBytes(10, new byte[0], tranDescriptor);
        }
    }
}
