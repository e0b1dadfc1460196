// Stand-in for Microsoft SQL Server, for running the project here: executes T-SQL statements (DML through SQLite,
// control flow, DDL kept in the catalog, procedures, transactions, backup/restore in the stand-in's own file format).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    partial class Session
    {
        int tryDepth;
        static readonly HashSet<int> StatementErrors = new HashSet<int> { 2627, 2601, 515, 547, 8152, 50000, 8134, 2714, 3701, 1801 };

        /// <summary>Runs statements; errors SQL Server ends only the statement for are sent and the next statement runs.</summary>
        Flow ExecAll(IEnumerable<TSqlStatement> list)
        {
            foreach (var st in list)
            {
                Flow f;
                try { f = Exec(st); }
                catch (SqlError e) when (tryDepth == 0 && StatementErrors.Contains(e.Number))
                {
                    LastError = e.Number;
                    if (string.IsNullOrEmpty(e.Proc) && frames.Count > 0 && Frame.InProc) e.Proc = Frame.ProcName;
                    if (capture == null) { W.Error(e); W.Done(frames.Count > 0 && Frame.InProc ? 0xFF : 0xFD, TokenWriter.DoneMore | TokenWriter.DoneError, 0, 0); }
                    f = Flow.Next;
                }
                if (f != Flow.Next) return f;
            }
            return Flow.Next;
        }

        Flow Exec(TSqlStatement st)
        {
            switch (st)
            {
                case SelectStatement s: DoSelect(s); break;
                case InsertStatement s: DoInsert(s); break;
                case UpdateStatement s: DoUpdate(s); break;
                case DeleteStatement s: DoDelete(s); break;
                case DeclareVariableStatement d:
                    foreach (var el in d.Declarations)
                    {
                        var t = SqlType.FromRef(el.DataType);
                        object v = el.Value != null ? Eval(el.Value, out _) : null;
                        Declare(el.VariableName.Value, t, v);
                    }
                    break;
                case DeclareTableVariableStatement dt:
                    {
                        var name = dt.Body.VariableName.Value;
                        var meta = CreateTempTable("__tv" + Spid + "_" + (++tempCounter), dt.Body.Definition);
                        Frame.Drop.Add(meta.SqlName);
                        Frame.Vars[name] = new Variable { Name = name, Table = meta };
                        break;
                    }
                case SetVariableStatement sv:
                    {
                        var v = Var(sv.Variable.Name);
                        if (sv.Expression == null) throw new SqlError(102, 15, "Unsupported SET form.");
                        var x = Expr(sv.Expression, new Scope(null), out var tx);
                        if (sv.AssignmentKind != AssignmentKind.Equals)
                            x = Arith(sv.AssignmentKind == AssignmentKind.AddEquals ? BinaryExpressionType.Add : sv.AssignmentKind == AssignmentKind.SubtractEquals ? BinaryExpressionType.Subtract
                                : sv.AssignmentKind == AssignmentKind.MultiplyEquals ? BinaryExpressionType.Multiply : BinaryExpressionType.Divide, GetVar(v.Name), v.Type, x, tx, out _);
                        v.Value = Conv.ToStorage(Scalar(x), v.Type);
                        break;
                    }
                case IfStatement i:
                    if (Test(i.Predicate)) return Exec(i.ThenStatement);
                    if (i.ElseStatement != null) return Exec(i.ElseStatement);
                    break;
                case WhileStatement w:
                    {
                        int guard = 0;
                        while (Test(w.Predicate))
                        {
                            // Here a WHILE loop that passes 10,000,000 iterations fails with error
                            // 50000. SQL Server puts no iteration limit on WHILE.
                            if (++guard > 10000000) throw new SqlError(50000, 16, "WHILE loop ran too long.");
                            var f = Exec(w.Statement);
                            if (f == Flow.Break) break;
                            if (f == Flow.Return) return f;
                        }
                        break;
                    }
                case BeginEndBlockStatement b:
                    return ExecAll(b.StatementList.Statements);
                case BreakStatement _: return Flow.Break;
                case ContinueStatement _: return Flow.Continue;
                case ReturnStatement r:
                    if (r.Expression != null && Frame.FunctionType != null) Frame.FunctionValue = Conv.ToStorage(Eval(r.Expression, out _), Frame.FunctionType);
                    else if (r.Expression != null) Frame.ReturnStatus = (int)Convert.ToInt64(Eval(r.Expression, out _) ?? 0L);
                    return Flow.Return;
                case TryCatchStatement tc:
                    {
                        bool tryDone = false;
                        tryDepth++;
                        try { foreach (var s in tc.TryStatements.Statements) { var f = Exec(s); if (f != Flow.Next) return f; } }
                        catch (SqlError e)
                        {
                            tryDepth--; tryDone = true;
                            var saved = CaughtError; CaughtError = e; LastError = e.Number;
                            try { foreach (var s in tc.CatchStatements.Statements) { var f = Exec(s); if (f != Flow.Next) return f; } }
                            finally { CaughtError = saved; }
                        }
                        finally { if (!tryDone) tryDepth--; }
                        break;
                    }
                case PrintStatement p: if (capture == null) W.Info(Conv.Text(Eval(p.Expression, out var pt), pt) ?? ""); break;
                case RaiseErrorStatement re:
                    {
                        string msg = Conv.Text(Eval(re.FirstParameter, out _), null) ?? "";
                        var args = re.OptionalParameters.Select(o => Eval(o, out _)).ToList();
                        int ai = 0;
                        // Each format specification is replaced by the plain text of the next
                        // argument, dropping flags, width and precision, and is left as written
                        // once the arguments run out. SQL Server's RAISERROR applies those
                        // printf-style options.
                        msg = System.Text.RegularExpressions.Regex.Replace(msg, "%[-+ 0#]*\\d*(\\.\\d+)?[dsiuxXo]", m => ai < args.Count ? Conv.Text(args[ai++], null) : m.Value);
                        int sev = (int)Convert.ToInt64(Eval(re.SecondParameter, out _) ?? 16L);
                        if (sev <= 10) { if (capture == null) W.Info(msg); break; }
                        throw new SqlError(50000, sev, msg);
                    }
                case ThrowStatement th:
                    if (th.ErrorNumber == null) throw CaughtError ?? new SqlError(10704, 16, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                    throw new SqlError((int)Convert.ToInt64(Eval(th.ErrorNumber, out _)), 16, Conv.Text(Eval(th.Message, out _), null));
                case ExecuteStatement es: DoExecute(es.ExecuteSpecification); break;
                case UseStatement u:
                    {
                        string before = CurrentDb; UseDatabase(u.DatabaseName.Value);
                        if (capture == null) W.EnvChange(1, CurrentDb, before);
                        break;
                    }
                case CreateTableStatement ct: CreateTable(ct); break;
                case AlterTableAddTableElementStatement at: AlterAdd(at); break;
                case AlterTableDropTableElementStatement ad: AlterDrop(ad); break;
                case AlterTableAlterColumnStatement ac: AlterColumn(ac); break;
                // Here these ALTER TABLE forms (constraint changes, SET options, enabling or
                // disabling triggers) succeed without doing anything. SQL Server applies them.
                case AlterTableConstraintModificationStatement _: case AlterTableSetStatement _: case AlterTableTriggerModificationStatement _: break;
                case DropTableStatement dt: foreach (var o in dt.Objects) DropTable(o, dt.IsIfExists); break;
                case TruncateTableStatement tt:
                    {
                        var t = ResolveTable(tt.TableName);
                        NonQuery("DELETE FROM " + t.SqlName);
                        if (t.IdentityCol != null) server.SetIdentity(t.Db, t.Schema + "." + t.Name, t.IdentityCol.Seed - t.IdentityCol.Incr);
                        break;
                    }
                case CreateIndexStatement ci:
                    {
                        var t = ResolveTable(ci.OnName);
                        if (t.SqlName.StartsWith("(")) break;
                        string idx = Q(t.Db) + "." + Q("IX_" + t.Schema + "_" + t.Name + "_" + ci.Name.Value);
                        NonQuery("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX IF NOT EXISTS " + idx + " ON " + Q(Server.SqliteName(t.Schema, t.Name)) + " (" + string.Join(", ", ci.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                        break;
                    }
                // DROP INDEX does nothing here, so an index made by CREATE INDEX stays in the
                // SQLite file. SQL Server removes it.
                case DropIndexStatement _: break;
                case CreateProcedureStatement _: case AlterProcedureStatement _: case CreateOrAlterProcedureStatement _:
                    SaveProcedure((ProcedureStatementBody)st); break;
                case DropProcedureStatement dp:
                    foreach (var o in dp.Objects) DropObject(o, "P", dp.IsIfExists); break;
                case CreateSynonymStatement cs:
                    {
                        var fn = cs.ForName;
                        string target = (fn.DatabaseIdentifier?.Value ?? CurrentDb) + "." + (fn.SchemaIdentifier?.Value ?? "dbo") + "." + fn.BaseIdentifier.Value;
                        AddObject(cs.Name.DatabaseIdentifier?.Value ?? CurrentDb, cs.Name.SchemaIdentifier?.Value ?? "dbo", cs.Name.BaseIdentifier.Value, "SN", null, target);
                        break;
                    }
                case DropSynonymStatement ds: foreach (var o in ds.Objects) DropObject(o, "SN", ds.IsIfExists); break;
                case CreateSchemaStatement csc:
                    {
                        var db = Attach(CurrentDb);
                        NonQuery("INSERT OR IGNORE INTO " + Q(db) + ".__schemas(name) VALUES (" + Lit(csc.Name.Value) + ")");
                        server.Invalidate(db);
                        if (csc.StatementList != null) foreach (var s in csc.StatementList.Statements) Exec(s);
                        break;
                    }
                case CreateDatabaseStatement cd:
                    {
                        var n = cd.DatabaseName.Value;
                        if (server.FindDatabase(n) != null) throw new SqlError(1801, 16, "Database '" + n + "' already exists. Choose a different database name.");
                        server.CreateDatabaseFile(n);
                        break;
                    }
                case DropDatabaseStatement dd:
                    foreach (var d in dd.Databases)
                    {
                        var n = server.FindDatabase(d.Value);
                        if (n == null) { if (dd.IsIfExists) continue; throw new SqlError(3701, 11, "Cannot drop the database '" + d.Value + "', because it does not exist or you do not have permission."); }
                        if (n.Equals(CurrentDb, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3702, 16, "Cannot drop database \"" + n + "\" because it is currently in use.");
                        if (n.Equals("master", StringComparison.OrdinalIgnoreCase)) throw new SqlError(3708, 16, "Cannot drop the database 'master' because it is a system database.");
                        DetachAll(n); server.DropDatabaseFiles(n);
                    }
                    break;
                // ALTER DATABASE is accepted and ignored. SQL Server changes the database's
                // settings.
                case AlterDatabaseStatement _: break;
                case BackupDatabaseStatement bd: Backup(bd); break;
                case RestoreStatement rs: Restore(rs); break;
                // Transaction names are not passed on, and SAVE TRANSACTION sets no savepoint. In
                // SQL Server, a named ROLLBACK TRANSACTION to a savepoint undoes only the work
                // done after it.
                case BeginTransactionStatement _: BeginTran(null); break;
                case CommitTransactionStatement _: CommitTran(null); break;
                case RollbackTransactionStatement _: RollbackTran(null, true); break;
                case SaveTransactionStatement _: break;
                case PredicateSetStatement ps:
                    // Of the options this statement can carry, only NOCOUNT has an effect here.
                    // SQL Server also applies options such as ANSI_NULLS and QUOTED_IDENTIFIER.
                    if ((ps.Options & SetOptions.NoCount) != 0) NoCount = ps.IsOn;
                    break;
                case KillStatement ks:
                    {
                        long spid = Convert.ToInt64(Eval(ks.Parameter, out _));
                        if (spid == Spid) throw new SqlError(6104, 16, "Cannot use KILL to kill your own process.");
                        Session victim; lock (server.Sessions) victim = server.Sessions.FirstOrDefault(x => x.Spid == spid);
                        if (victim == null) throw new SqlError(6106, 16, "Process ID " + spid + " is not an active process ID.");
                        victim.Killed?.Invoke();
                        break;
                    }
                case DeclareCursorStatement dc: cursors[dc.Name.Value] = (dc.CursorDefinition.Select, null, 0); break;
                case OpenCursorStatement oc:
                    {
                        var (sel, _, _) = Cursor(oc.Cursor.Name.Value);
                        // OPEN reads every row of the query at once, so FETCH never sees later
                        // changes to the data. In SQL Server only STATIC or INSENSITIVE cursors
                        // behave that way.
                        var rows = Rows(Query(sel.QueryExpression, new Scope(null), out _), null);
                        cursors[oc.Cursor.Name.Value] = (sel, rows, 0);
                        break;
                    }
                case FetchCursorStatement fc:
                    {
                        var (sel, rows, pos) = Cursor(fc.Cursor.Name.Value);
                        if (rows == null) throw new SqlError(16917, 16, "Cursor is not open.");
                        // Every FETCH moves one row forward whatever direction it names, so PRIOR,
                        // FIRST, LAST, ABSOLUTE and RELATIVE act as NEXT here. SQL Server honours
                        // those directions for scrollable cursors.
                        if (pos < rows.Count)
                        {
                            for (int i = 0; i < fc.IntoVariables.Count && i < rows[pos].Length; i++) { var v = Var(fc.IntoVariables[i].Name); v.Value = Conv.ToStorage(rows[pos][i], v.Type); }
                            FetchStatus = 0; cursors[fc.Cursor.Name.Value] = (sel, rows, pos + 1);
                        }
                        else FetchStatus = -1;
                        break;
                    }
                case CloseCursorStatement cc: { var (sel, _, _) = Cursor(cc.Cursor.Name.Value); cursors[cc.Cursor.Name.Value] = (sel, null, 0); break; }
                case DeallocateCursorStatement dcs: cursors.Remove(dcs.Cursor.Name.Value); break;
                // RECONFIGURE, DBCC and CHECKPOINT do nothing here and return no messages or rows.
                // SQL Server carries them out.
                case ReconfigureStatement _: case DbccStatement _: case CheckpointStatement _: break;
                case WaitForStatement wf:
                    {
                        var v = Conv.Text(Eval(wf.Parameter, out _), null);
                        // Only WAITFOR DELAY with text that TimeSpan can parse pauses. WAITFOR
                        // TIME returns at once, while SQL Server waits until that time of day.
                        if (wf.WaitForOption == WaitForOption.Delay && TimeSpan.TryParse(v, out var ts)) Thread.Sleep(ts);
                        break;
                    }
                case ViewStatementBody vb:
                    {
                        var so = vb.SchemaObjectName;
                        string db = Attach(so.DatabaseIdentifier?.Value ?? CurrentDb), schema = so.SchemaIdentifier?.Value ?? "dbo";
                        bool exists = Meta(db).Objects.TryGetValue(schema + "." + so.BaseIdentifier.Value, out var vo);
                        if (exists && !(vb is CreateViewStatement)) { NonQuery("UPDATE " + Q(db) + ".__objects SET definition = " + Lit(FragmentText(vb)) + " WHERE object_id = " + vo.Id); server.Invalidate(db); }
                        else AddObject(db, schema, so.BaseIdentifier.Value, "V", FragmentText(vb), null);
                        break;
                    }
                case DropViewStatement dv: foreach (var o in dv.Objects) DropObject(o, "V", dv.IsIfExists); break;
                case FunctionStatementBody fb when fb.ReturnType is ScalarFunctionReturnType:
                    {
                        var so = fb.Name;
                        string db = Attach(so.DatabaseIdentifier?.Value ?? CurrentDb), schema = so.SchemaIdentifier?.Value ?? "dbo";
                        bool exists = Meta(db).Objects.TryGetValue(schema + "." + so.BaseIdentifier.Value, out var fo);
                        if (exists && !(fb is CreateFunctionStatement)) { NonQuery("UPDATE " + Q(db) + ".__objects SET definition = " + Lit(FragmentText(fb)) + " WHERE object_id = " + fo.Id); server.Invalidate(db); }
                        else AddObject(db, schema, so.BaseIdentifier.Value, "FN", FragmentText(fb), null);
                        break;
                    }
                case DropFunctionStatement df: foreach (var o in df.Objects) DropObject(o, "FN", df.IsIfExists); break;
                // Table-valued functions and triggers are refused with error 50000. SQL Server
                // creates both.
                case CreateFunctionStatement _: case CreateTriggerStatement _:
                    throw new SqlError(50000, 16, st.GetType().Name.Replace("Statement", "") + " is not supported by this SQL Server stand-in.");
                default:
                    // Permission, login, user, role and statistics statements, and any statement
                    // type whose name starts with Set, succeed here without effect. SQL Server
                    // carries them out.
                    if (st.GetType().Name.StartsWith("Set") || st.GetType().Name.StartsWith("Grant") || st.GetType().Name.StartsWith("Deny") || st.GetType().Name.StartsWith("Revoke")
                        || st.GetType().Name.Contains("Login") || st.GetType().Name.Contains("User") || st.GetType().Name.Contains("Role") || st.GetType().Name.Contains("Statistics")) break;
                    throw new SqlError(50000, 16, st.GetType().Name + " is not supported by this SQL Server stand-in.");
            }
            return Flow.Next;
        }

        readonly Dictionary<string, (SelectStatement sel, List<object[]> rows, int pos)> cursors = new Dictionary<string, (SelectStatement, List<object[]>, int)>(StringComparer.OrdinalIgnoreCase);
        public int FetchStatus = -1;
        public Action Killed;
        (SelectStatement, List<object[]>, int) Cursor(string name) => cursors.TryGetValue(name, out var c) ? c : throw new SqlError(16916, 16, "A cursor with the name '" + name + "' does not exist.");

        // ================= DML =================
        void DoSelect(SelectStatement s)
        {
            var qs = s.QueryExpression as QuerySpecification;
            string with = "";
            ctes.Clear();
            if (s.WithCtesAndXmlNamespaces != null)
                foreach (var cte in s.WithCtesAndXmlNamespaces.CommonTableExpressions)
                {
                    string q = Query(cte.QueryExpression, new Scope(null), out var cc);
                    for (int i = 0; i < cc.Count && i < cte.Columns.Count; i++) cc[i].Name = cte.Columns[i].Value;
                    string n = cte.ExpressionName.Value;
                    with += (with == "" ? "WITH " : ", ") + Q(n) + "(" + string.Join(", ", cc.Select((c, i) => Q(c.Name == "" ? "__c" + i : c.Name))) + ") AS (" + q + ")";
                    ctes[n] = new TableMeta { Db = "main", Schema = "dbo", Name = n, Kind = "V", SqlName = Q(n), Cols = cc.Select((c, i) => new ColMeta { Name = c.Name, Type = c.Type, Id = i + 1 }).ToList() };
                }
            string sql; List<OutCol> cols;
            try { sql = with + (with == "" ? "" : " ") + Query(s.QueryExpression, new Scope(null), out var cols0); cols = cols0; }
            finally { ctes.Clear(); }
            if (qs != null && qs.SelectElements.Count > 0 && qs.SelectElements.All(e => e is SelectSetVariable))
            {
                var rows = Rows(sql, null);
                RowCount = rows.Count; Done(rows.Count, true);
                return;
            }
            var data = Rows(sql, cols);
            RowCount = data.Count;
            if (s.Into != null)
            {
                CreateTableFrom(s.Into, cols);
                var t = ResolveTable(s.Into);
                InsertRows(t, cols.Select(c => t.Col(c.Name)).ToList(), data);
                Done(data.Count, true, 0xC3);
                return;
            }
            Emit(cols, data);
        }

        static NamedTableReference FindAlias(IEnumerable<TableReference> refs, string alias)
        {
            foreach (var r in refs)
            {
                switch (r)
                {
                    case NamedTableReference n when string.Equals(n.Alias?.Value, alias, StringComparison.OrdinalIgnoreCase): return n;
                    case JoinTableReference j: { var x = FindAlias(new[] { j.FirstTableReference, j.SecondTableReference }, alias); if (x != null) return x; break; }
                    case JoinParenthesisTableReference jp: { var x = FindAlias(new[] { jp.Join }, alias); if (x != null) return x; break; }
                }
            }
            return null;
        }

        TableMeta TargetTable(TableReference tr, out string alias, FromClause from = null)
        {
            if (from != null && tr is NamedTableReference nt && nt.SchemaObject.SchemaIdentifier == null && nt.SchemaObject.DatabaseIdentifier == null
                && FindAlias(from.TableReferences, nt.SchemaObject.BaseIdentifier.Value) is NamedTableReference real)
            { var t = ResolveTable(real.SchemaObject); alias = real.Alias.Value; return t; }
            switch (tr)
            {
                case NamedTableReference n:
                    {
                        var t = ResolveTable(n.SchemaObject);
                        if (t.SqlName.StartsWith("(")) throw new SqlError(4406, 16, "Update or insert of view or function '" + t.Name + "' failed because it contains a derived or constant field.");
                        alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value;
                        return t;
                    }
                case VariableTableReference v:
                    alias = v.Alias?.Value ?? v.Variable.Name;
                    return Var(v.Variable.Name).Table ?? throw new SqlError(1087, 15, "Must declare the table variable \"" + v.Variable.Name + "\".");
            }
            throw new SqlError(102, 15, "Unsupported DML target.");
        }

        string Wrap(ColMeta c, string sql) => c.Type == null || c.Type.IsString ? sql : "__conv(" + Lit(c.Type.ToString()) + ", " + sql + ")";

        string DefaultSql(ColMeta c)
        {
            if (c.Default == null) return "NULL";
            var e = ParseExpr(c.Default);
            return Wrap(c, Expr(e, new Scope(null), out _));
        }

        static readonly Dictionary<string, ScalarExpression> exprCache = new Dictionary<string, ScalarExpression>();
        static ScalarExpression ParseExpr(string text)
        {
            lock (exprCache) if (exprCache.TryGetValue(text, out var e)) return e;
            var r = new TSql160Parser(true).ParseExpression(new StringReader(text), out var errors);
            if (errors.Count > 0) throw new SqlError(102, 15, "Bad default expression " + text);
            lock (exprCache) exprCache[text] = r;
            return r;
        }

        /// <summary>The identity and default columns an INSERT adds for the columns it does not name.</summary>
        List<(string col, string sql)> Extras(TableMeta t, List<ColMeta> named)
        {
            var list = new List<(string, string)>();
            foreach (var c in t.Cols)
            {
                if (named.Contains(c)) continue;
                if (c.Identity) { server.EnsureIdentity(t, Conn); list.Add((c.Name, "__ident(" + Lit(t.Db) + ", " + Lit(t.Schema + "." + t.Name) + ", " + c.Incr + ")")); }
                else if (c.Default != null) list.Add((c.Name, DefaultSql(c)));
            }
            return list;
        }

        void DoInsert(InsertStatement ins)
        {
            var spec = ins.InsertSpecification;
            var t = TargetTable(spec.Target, out _);
            var cols = spec.Columns.Count > 0
                ? spec.Columns.Select(c => t.Col(c.MultiPartIdentifier.Identifiers.Last().Value) ?? throw new SqlError(207, 16, "Invalid column name '" + c.MultiPartIdentifier.Identifiers.Last().Value + "'.")).ToList()
                : t.Cols.Where(c => !c.Identity).ToList();
            if (spec.InsertSource is ExecuteInsertSource eis)
            {
                var saved = capture; capture = new List<(List<OutCol>, List<object[]>)>();
                List<(List<OutCol> cols, List<object[]> rows)> got;
                try { DoExecute(eis.Execute); got = capture; } finally { capture = saved; }
                int total = 0;
                foreach (var rs in got) total += InsertRows(t, cols, rs.rows);
                RowCount = total; Done(total, true, 0xC3);
                return;
            }
            var extras = Extras(t, cols);
            string head = "INSERT INTO " + t.SqlName + " (" + string.Join(", ", cols.Select(c => Q(c.Name)).Concat(extras.Select(x => Q(x.col)))) + ") ";
            string sql;
            var sc = new Scope(null);
            switch (spec.InsertSource)
            {
                case ValuesInsertSource v when v.IsDefaultValues:
                    sql = extras.Count == 0 ? "INSERT INTO " + t.SqlName + " DEFAULT VALUES" : head + "VALUES (" + string.Join(", ", extras.Select(x => x.sql)) + ")";
                    break;
                case ValuesInsertSource v:
                    {
                        var rows = new List<string>();
                        foreach (var rv in v.RowValues)
                        {
                            if (rv.ColumnValues.Count != cols.Count) throw new SqlError(110, 15, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                            var vals = rv.ColumnValues.Select((e, i) => e is DefaultLiteral ? DefaultSql(cols[i]) : Wrap(cols[i], Adapt(Expr(e, sc, out var te), e, te, cols[i].Type))).Concat(extras.Select(x => x.sql));
                            rows.Add("(" + string.Join(", ", vals) + ")");
                        }
                        sql = head + "VALUES " + string.Join(", ", rows);
                        break;
                    }
                case SelectInsertSource s:
                    {
                        string extra = string.Concat(extras.Select(x => ", " + x.sql));
                        string q = Query(s.Select, sc, out var qc, (i, x, tx) => (i < cols.Count ? Wrap(cols[i], x) : x));
                        // append the identity/default expressions to each SELECT list
                        if (extras.Count > 0) q = "SELECT *" + extra + " FROM (" + q + ")";
                        sql = head + q;
                        break;
                    }
                default: throw new SqlError(102, 15, "Unsupported INSERT source.");
            }
            LastInsertIdentity = null;
            int n = Modify(sql, spec.OutputClause, spec.OutputIntoClause, t);
            if (cols.Any(c => c.Identity)) server.Invalidate(t.Db);
            if (n > 0 && LastInsertIdentity.HasValue) { Frame.ScopeIdentity = LastInsertIdentity; LastIdentity = LastInsertIdentity; }
            RowCount = n; Done(n, true, 0xC3);
        }
        public long? LastInsertIdentity;

        /// <summary>Inserts already evaluated rows (storage values) into a table.</summary>
        int InsertRows(TableMeta t, List<ColMeta> cols, List<object[]> rows)
        {
            if (rows.Count == 0) return 0;
            var extras = Extras(t, cols);
            string sql = "INSERT INTO " + t.SqlName + " (" + string.Join(", ", cols.Select(c => Q(c.Name)).Concat(extras.Select(x => Q(x.col)))) + ") VALUES ("
                + string.Join(", ", cols.Select((c, i) => Wrap(c, "@p" + i)).Concat(extras.Select(x => x.sql))) + ")";
            int n = 0;
            try
            {
                using (var cmd = Cmd(sql))
                {
                    for (int i = 0; i < cols.Count; i++) cmd.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter("@p" + i, null));
                    foreach (var r in rows)
                    {
                        for (int i = 0; i < cols.Count; i++) cmd.Parameters[i].Value = (i < r.Length ? r[i] : null) ?? DBNull.Value;
                        LastInsertIdentity = null;
                        n += cmd.ExecuteNonQuery();
                        if (LastInsertIdentity.HasValue) { Frame.ScopeIdentity = LastInsertIdentity; LastIdentity = LastInsertIdentity; }
                    }
                }
            }
            catch (Exception ex) when (!(ex is SqlError)) { throw Map(ex); }
            return n;
        }

        (Source target, string from, Scope sc) DmlFrom(TableReference targetRef, FromClause fc, TableMeta t, string alias)
        {
            var sc = new Scope(null);
            string from = From(fc, sc);
            var src = sc.Sources.FirstOrDefault(s => string.Equals(s.Alias, alias, StringComparison.OrdinalIgnoreCase) && s.Table != null)
                   ?? sc.Sources.FirstOrDefault(s => s.Table == t);
            if (src == null)
            {
                from = t.SqlName + " AS " + Q(alias) + ", " + from;
                src = new Source { Alias = alias, Table = t, Cols = t.Cols.Select(c => new OutCol(c.Name, c.Type)).ToList() };
                sc.Sources.Insert(0, src);
            }
            return (src, from, sc);
        }

        void DoUpdate(UpdateStatement us)
        {
            var spec = us.UpdateSpecification;
            var t = TargetTable(spec.Target, out string alias, spec.FromClause);
            string sql;
            var sets = new List<(ColMeta col, string val)>();
            Scope sc; string from = null; Source target;
            if (spec.FromClause != null) (target, from, sc) = DmlFrom(spec.Target, spec.FromClause, t, alias);
            else
            {
                sc = new Scope(null);
                target = new Source { Alias = alias, Table = t, Cols = t.Cols.Select(c => new OutCol(c.Name, c.Type)).ToList() };
                sc.Sources.Add(target);
            }
            t = target.Table;
            foreach (var sci in spec.SetClauses)
            {
                if (!(sci is AssignmentSetClause a) || a.Column == null) throw new SqlError(102, 15, "Unsupported SET clause in UPDATE.");
                var col = t.Col(a.Column.MultiPartIdentifier.Identifiers.Last().Value) ?? throw new SqlError(207, 16, "Invalid column name '" + a.Column.MultiPartIdentifier.Identifiers.Last().Value + "'.");
                SqlType tv = null;
                string v = a.NewValue is DefaultLiteral ? DefaultSql(col) : Adapt(Expr(a.NewValue, sc, out tv), a.NewValue, tv, col.Type);
                if (a.AssignmentKind != AssignmentKind.Equals)
                    v = Arith(a.AssignmentKind == AssignmentKind.AddEquals ? BinaryExpressionType.Add : a.AssignmentKind == AssignmentKind.SubtractEquals ? BinaryExpressionType.Subtract
                        : a.AssignmentKind == AssignmentKind.MultiplyEquals ? BinaryExpressionType.Multiply : BinaryExpressionType.Divide, Q(target.Alias) + "." + Q(col.Name), col.Type, v, tv, out _);
                sets.Add((col, Wrap(col, v)));
            }
            string where = spec.WhereClause != null ? Bool(spec.WhereClause.SearchCondition, sc) : null;
            // The TOP expression becomes a plain LIMIT, so TOP (n) PERCENT updates n rows. SQL
            // Server updates n percent of the matching rows.
            string top = spec.TopRowFilter != null ? " LIMIT " + Expr(spec.TopRowFilter.Expression, sc, out _) : "";
            if (from == null && top == "")
                sql = "UPDATE " + t.SqlName + " AS " + Q(target.Alias) + " SET " + string.Join(", ", sets.Select(s => Q(s.col.Name) + " = " + s.val)) + (where != null ? " WHERE " + where : "");
            else
            {
                string sub = "SELECT " + Q(target.Alias) + ".rowid AS __rid" + string.Concat(sets.Select((s, i) => ", " + s.val + " AS __v" + i))
                    + " FROM " + (from ?? t.SqlName + " AS " + Q(target.Alias)) + (where != null ? " WHERE " + where : "") + top;
                sql = "UPDATE " + t.SqlName + " AS __u SET " + string.Join(", ", sets.Select((s, i) => Q(s.col.Name) + " = __s.__v" + i)) + " FROM (" + sub + ") AS __s WHERE __u.rowid = __s.__rid";
            }
            int n = Modify(sql, spec.OutputClause, spec.OutputIntoClause, t);
            RowCount = n; Done(n, true, 0xC5);
        }

        void DoDelete(DeleteStatement ds)
        {
            var spec = ds.DeleteSpecification;
            var t = TargetTable(spec.Target, out string alias, spec.FromClause);
            string sql;
            string top = "";
            if (spec.FromClause != null || spec.TopRowFilter != null)
            {
                Scope sc; string from; Source target;
                if (spec.FromClause != null) (target, from, sc) = DmlFrom(spec.Target, spec.FromClause, t, alias);
                else
                {
                    sc = new Scope(null); target = new Source { Alias = alias, Table = t, Cols = t.Cols.Select(c => new OutCol(c.Name, c.Type)).ToList() };
                    sc.Sources.Add(target); from = t.SqlName + " AS " + Q(alias);
                }
                // As in UPDATE, TOP (n) PERCENT deletes n rows here rather than n percent of the
                // matching rows as SQL Server does.
                if (spec.TopRowFilter != null) top = " LIMIT " + Expr(spec.TopRowFilter.Expression, sc, out _);
                string where = spec.WhereClause != null ? " WHERE " + Bool(spec.WhereClause.SearchCondition, sc) : "";
                sql = "DELETE FROM " + target.Table.SqlName + " WHERE rowid IN (SELECT " + Q(target.Alias) + ".rowid FROM " + from + where + top + ")";
            }
            else
            {
                var sc = new Scope(null);
                sc.Sources.Add(new Source { Alias = alias, Table = t, Cols = t.Cols.Select(c => new OutCol(c.Name, c.Type)).ToList() });
                string where = spec.WhereClause != null ? " WHERE " + Bool(spec.WhereClause.SearchCondition, sc) : "";
                sql = "DELETE FROM " + t.SqlName + " AS " + Q(alias) + where;
            }
            int n = Modify(sql, spec.OutputClause, spec.OutputIntoClause, t);
            RowCount = n; Done(n, true, 0xC4);
        }

        /// <summary>Runs INSERT/UPDATE/DELETE; an OUTPUT clause becomes SQLite's RETURNING (inserted.* = new values, deleted.* = old of a DELETE).</summary>
        int Modify(string sql, OutputClause output, OutputIntoClause into, TableMeta t)
        {
            var els = output?.SelectColumns ?? into?.SelectColumns;
            if (els == null) return NonQuery(sql);
            var cols = new List<OutCol>(); var items = new List<string>();
            foreach (var el in els)
            {
                if (el is SelectStarExpression) foreach (var c in t.Cols) { cols.Add(new OutCol(c.Name, c.Type)); items.Add(Q(c.Name)); }
                else if (el is SelectScalarExpression se && se.Expression is ColumnReferenceExpression cr)
                {
                    // The inserted or deleted prefix of an OUTPUT column is not looked at, and
                    // RETURNING yields the row after the change. So deleted.X in an UPDATE gives
                    // the new value, where SQL Server gives the value before the update.
                    var c = cr.ColumnType == ColumnType.Wildcard ? null : t.Col(cr.MultiPartIdentifier.Identifiers.Last().Value);
                    if (c == null) { foreach (var cc in t.Cols) { cols.Add(new OutCol(cc.Name, cc.Type)); items.Add(Q(cc.Name)); } continue; }
                    cols.Add(new OutCol(se.ColumnName?.Value ?? c.Name, c.Type)); items.Add(Q(c.Name));
                }
                else throw new SqlError(102, 15, "Only column references are supported in OUTPUT by this stand-in.");
            }
            var rows = Rows(sql + " RETURNING " + string.Join(", ", items), cols);
            if (into != null)
            {
                TableMeta target = into.IntoTable is VariableTableReference v ? Var(v.Variable.Name).Table : ResolveTable(((NamedTableReference)into.IntoTable).SchemaObject);
                var tc = into.IntoTableColumns.Count > 0 ? into.IntoTableColumns.Select(c => target.Col(c.MultiPartIdentifier.Identifiers.Last().Value)).ToList() : target.Cols.Where(c => !c.Identity).ToList();
                InsertRows(target, tc, rows);
            }
            else Emit(cols, rows);
            return rows.Count;
        }

        // ================= EXEC =================
        void DoExecute(ExecuteSpecification spec)
        {
            switch (spec.ExecutableEntity)
            {
                case ExecutableProcedureReference pr:
                    {
                        string name;
                        if (pr.ProcedureReference.ProcedureVariable != null) name = Conv.Text(Scalar(GetVar(pr.ProcedureReference.ProcedureVariable.Name)), null);
                        else
                        {
                            var so = pr.ProcedureReference.ProcedureReference.Name;
                            name = string.Join(".", new[] { so.DatabaseIdentifier?.Value, so.SchemaIdentifier?.Value, so.BaseIdentifier.Value }.Where(x => x != null).Select(x => "[" + x + "]"));
                            if (so.DatabaseIdentifier != null && so.SchemaIdentifier == null) name = "[" + so.DatabaseIdentifier.Value + "]..[" + so.BaseIdentifier.Value + "]";
                        }
                        var args = new List<(string, object, SqlType, bool)>();
                        foreach (var p in pr.Parameters)
                        {
                            object v; SqlType t = null;
                            if (p.ParameterValue is DefaultLiteral) v = new DefaultMarker();
                            else if (p.ParameterValue is ColumnReferenceExpression cr && cr.MultiPartIdentifier.Count == 1) v = cr.MultiPartIdentifier[0].Value; // bare word
                            else v = Eval(p.ParameterValue, out t);
                            args.Add((p.Variable?.Name, v, t, p.IsOutput));
                        }
                        int status = CallProc(name, args, out var outs);
                        foreach (var p in pr.Parameters)
                            if (p.IsOutput && p.ParameterValue is VariableReference vr && p.Variable != null && outs.TryGetValue(p.Variable.Name, out var ov))
                            { var v = Var(vr.Name); v.Value = Conv.ToStorage(ov, v.Type); }
                        if (spec.Variable != null) { var v = Var(spec.Variable.Name); v.Value = (long)status; }
                        break;
                    }
                case ExecutableStringList sl:
                    {
                        string text = string.Concat(sl.Strings.Select(s => Conv.Text(Eval(s, out _), null)));
                        var frag = Parse(text);
                        var f = new Frame { InProc = Frame.InProc, ProcName = Frame.ProcName };
                        frames.Push(f);
                        try { ExecAll(Statements(frag)); }
                        finally { foreach (var d in f.Drop) { try { NonQuery("DROP TABLE IF EXISTS " + d); } catch { } } frames.Pop(); }
                        break;
                    }
                default: throw new SqlError(102, 15, "Unsupported EXEC form.");
            }
        }

        // ================= DDL =================
        string ColumnSql(ColMeta c, bool forAlter = false)
        {
            string s = Q(c.Name) + " " + c.Type.ToString().Replace("(max)", "(-1)") + (c.Type.IsString ? " COLLATE NOCASE" : "");
            if (!c.Nullable)
            {
                s += " NOT NULL";
                if (forAlter) { object dv = c.Default != null ? Scalar(DefaultSql(c)) : Conv.ToStorage(c.Type.IsString ? "" : (object)0L, c.Type); s += " DEFAULT " + (dv is string ds ? Lit(ds) : Convert.ToString(dv, System.Globalization.CultureInfo.InvariantCulture)); }
            }
            return s;
        }

        ColMeta ColumnFrom(ColumnDefinition cd, List<string> pk)
        {
            // Computed columns are refused here. SQL Server allows them.
            if (cd.ComputedColumnExpression != null) throw new SqlError(50000, 16, "Computed columns are not supported by this SQL Server stand-in.");
            var c = new ColMeta { Name = cd.ColumnIdentifier.Value, Type = SqlType.FromRef(cd.DataType) };
            if (cd.IdentityOptions != null)
            {
                c.Identity = true; c.Nullable = false;
                if (cd.IdentityOptions.IdentitySeed != null) c.Seed = Convert.ToInt64(Eval(cd.IdentityOptions.IdentitySeed, out _));
                if (cd.IdentityOptions.IdentityIncrement != null) c.Incr = Convert.ToInt64(Eval(cd.IdentityOptions.IdentityIncrement, out _));
            }
            // Of the column constraints, only NULL, NOT NULL and PRIMARY KEY take effect. A
            // column-level UNIQUE, FOREIGN KEY or CHECK is dropped silently, while SQL Server
            // enforces them.
            foreach (var con in cd.Constraints)
            {
                if (con is NullableConstraintDefinition n) c.Nullable = n.Nullable;
                if (con is UniqueConstraintDefinition u && u.IsPrimaryKey) { c.Pk = true; c.Nullable = false; pk.Add(c.Name); }
            }
            if (cd.DefaultConstraint != null) c.Default = FragmentText(cd.DefaultConstraint.Expression);
            return c;
        }

        static string FragmentText(TSqlFragment f) => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => f.ScriptTokenStream[i].Text));

        void CreateTable(CreateTableStatement ct)
        {
            var so = ct.SchemaObjectName;
            string name = so.BaseIdentifier.Value;
            if (name.StartsWith("#"))
            {
                if (tempTables.ContainsKey(name)) throw new SqlError(2714, 16, "There is already an object named '" + name + "' in the database.");
                tempTables[name] = CreateTempTable("__tmp_" + name.TrimStart('#') + "_" + Spid + "_" + (++tempCounter), ct.Definition);
                return;
            }
            string db = Attach(so.DatabaseIdentifier?.Value ?? CurrentDb), schema = so.SchemaIdentifier?.Value ?? "dbo";
            var meta = Meta(db);
            if (meta.Objects.ContainsKey(schema + "." + name)) throw new SqlError(2714, 16, "There is already an object named '" + name + "' in the database.");
            var (cols, pk, uniques) = Columns(ct.Definition);
            if (!meta.Schemas.ContainsKey(schema)) NonQuery("INSERT OR IGNORE INTO " + Q(db) + ".__schemas(name) VALUES (" + Lit(schema) + ")");
            string sql = "CREATE TABLE " + Q(db) + "." + Q(Server.SqliteName(schema, name)) + " (" + string.Join(", ", cols.Select(c => ColumnSql(c)))
                + (pk.Count > 0 ? ", PRIMARY KEY (" + string.Join(", ", pk.Select(Q)) + ")" : "") + string.Concat(uniques.Select(u => ", UNIQUE (" + string.Join(", ", u.Select(Q)) + ")")) + ")";
            NonQuery(sql);
            int id = AddObject(db, schema, name, "U", null, null);
            SaveColumns(db, id, cols, 1);
        }

        (List<ColMeta>, List<string>, List<List<string>>) Columns(TableDefinition def)
        {
            var pk = new List<string>(); var uniques = new List<List<string>>();
            var cols = def.ColumnDefinitions.Select(cd => ColumnFrom(cd, pk)).ToList();
            // Only PRIMARY KEY, UNIQUE and DEFAULT table constraints are kept. FOREIGN KEY and
            // CHECK table constraints are dropped without an error and never enforced, unlike SQL
            // Server.
            foreach (var tc in def.TableConstraints)
            {
                if (tc is UniqueConstraintDefinition u)
                {
                    var names = u.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                    if (u.IsPrimaryKey) { pk.AddRange(names); foreach (var c in cols) if (names.Contains(c.Name, StringComparer.OrdinalIgnoreCase)) { c.Pk = true; c.Nullable = false; } }
                    else uniques.Add(names);
                }
                if (tc is DefaultConstraintDefinition dc && dc.Column != null)
                {
                    var c = cols.FirstOrDefault(x => x.Name.Equals(dc.Column.Value, StringComparison.OrdinalIgnoreCase));
                    if (c != null) c.Default = FragmentText(dc.Expression);
                }
            }
            return (cols, pk, uniques);
        }

        TableMeta CreateTempTable(string sqlName, TableDefinition def)
        {
            var (cols, pk, uniques) = Columns(def);
            var meta = new TableMeta { Db = "main", Schema = "dbo", Name = sqlName, SqlName = "\"main\"." + Q(sqlName), Cols = cols };
            NonQuery("CREATE TABLE " + meta.SqlName + " (" + string.Join(", ", cols.Select(c => ColumnSql(c))) + (pk.Count > 0 ? ", PRIMARY KEY (" + string.Join(", ", pk.Select(Q)) + ")" : "") + ")");
            return meta;
        }

        void CreateTableFrom(SchemaObjectName so, List<OutCol> cols)
        {
            string name = so.BaseIdentifier.Value;
            var cms = cols.Select((c, i) => new ColMeta { Name = c.Name == "" ? "Column" + i : c.Name, Type = c.Type ?? SqlType.Of("int") }).ToList();
            if (name.StartsWith("#"))
            {
                var meta = new TableMeta { Db = "main", Schema = "dbo", Name = name, SqlName = "\"main\"." + Q("__tmp_" + name.TrimStart('#') + "_" + Spid + "_" + (++tempCounter)), Cols = cms };
                NonQuery("CREATE TABLE " + meta.SqlName + " (" + string.Join(", ", cms.Select(c => ColumnSql(c))) + ")");
                tempTables[name] = meta; return;
            }
            string db = Attach(so.DatabaseIdentifier?.Value ?? CurrentDb), schema = so.SchemaIdentifier?.Value ?? "dbo";
            if (Meta(db).Objects.ContainsKey(schema + "." + name)) throw new SqlError(2714, 16, "There is already an object named '" + name + "' in the database.");
            NonQuery("CREATE TABLE " + Q(db) + "." + Q(Server.SqliteName(schema, name)) + " (" + string.Join(", ", cms.Select(c => ColumnSql(c))) + ")");
            int id = AddObject(db, schema, name, "U", null, null);
            SaveColumns(db, id, cms, 1);
        }

        void SaveColumns(string db, int id, List<ColMeta> cols, int first)
        {
            int n = first;
            foreach (var c in cols)
                NonQuery("INSERT INTO " + Q(db) + ".__columns VALUES (" + id + ", " + (n++) + ", " + Lit(c.Name) + ", " + Lit(c.Type.ToString()) + ", " + (c.Nullable ? 1 : 0) + ", " + (c.Identity ? 1 : 0)
                    + ", " + c.Seed + ", " + c.Incr + ", " + (c.Pk ? 1 : 0) + ", " + (c.Default == null ? "NULL" : Lit(c.Default)) + ")");
            server.Invalidate(db);
        }

        int AddObject(string db, string schema, string name, string type, string definition, string target)
        {
            db = Attach(db);
            var meta = Meta(db);
            if (meta.Objects.ContainsKey(schema + "." + name)) throw new SqlError(2714, 16, "There is already an object named '" + name + "' in the database.");
            NonQuery("INSERT INTO " + Q(db) + ".__objects(object_id, schema_name, name, type, definition, target, create_date) VALUES ((SELECT max(object_id) + 1 FROM " + Q(db) + ".__objects), "
                + Lit(schema) + ", " + Lit(name) + ", " + Lit(type) + ", " + (definition == null ? "NULL" : Lit(definition)) + ", " + (target == null ? "NULL" : Lit(target)) + ", " + Lit(Conv.DateText(DateTime.Now)) + ")");
            server.Invalidate(db);
            return (int)(long)Scalar("max(object_id) FROM " + Q(db) + ".__objects");
        }

        void SaveProcedure(ProcedureStatementBody p)
        {
            var so = p.ProcedureReference.Name;
            string db = Attach(so.DatabaseIdentifier?.Value ?? CurrentDb), schema = so.SchemaIdentifier?.Value ?? "dbo", name = so.BaseIdentifier.Value;
            string def = FragmentText(p);
            var meta = Meta(db);
            bool exists = meta.Objects.TryGetValue(schema + "." + name, out var o) && o.Type == "P";
            if (p is CreateProcedureStatement && exists) throw new SqlError(2714, 16, "There is already an object named '" + name + "' in the database.");
            if (p is AlterProcedureStatement && !exists) throw new SqlError(208, 16, "Invalid object name '" + name + "'.");
            if (exists) { NonQuery("UPDATE " + Q(db) + ".__objects SET definition = " + Lit(def) + " WHERE object_id = " + o.Id); server.Invalidate(db); }
            else AddObject(db, schema, name, "P", def, null);
        }

        void DropObject(SchemaObjectName so, string type, bool ifExists)
        {
            string db = Attach(so.DatabaseIdentifier?.Value ?? CurrentDb), schema = so.SchemaIdentifier?.Value ?? "dbo";
            var meta = Meta(db);
            if (!meta.Objects.TryGetValue(schema + "." + so.BaseIdentifier.Value, out var o) || o.Type != type)
            {
                if (ifExists) return;
                throw new SqlError(3701, 11, "Cannot drop the " + (type == "P" ? "procedure" : type == "U" ? "table" : "synonym") + " '" + so.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
            }
            if (type == "U") NonQuery("DROP TABLE " + Q(db) + "." + Q(Server.SqliteName(o.Schema, o.Name)));
            NonQuery("DELETE FROM " + Q(db) + ".__objects WHERE object_id = " + o.Id + "; DELETE FROM " + Q(db) + ".__columns WHERE object_id = " + o.Id);
            server.Invalidate(db);
        }

        void DropTable(SchemaObjectName so, bool ifExists)
        {
            if (so.BaseIdentifier.Value.StartsWith("#"))
            {
                if (tempTables.TryGetValue(so.BaseIdentifier.Value, out var t)) { NonQuery("DROP TABLE " + t.SqlName); tempTables.Remove(so.BaseIdentifier.Value); }
                else if (!ifExists) throw new SqlError(3701, 11, "Cannot drop the table '" + so.BaseIdentifier.Value + "', because it does not exist or you do not have permission.");
                return;
            }
            DropObject(so, "U", ifExists);
        }

        void AlterAdd(AlterTableAddTableElementStatement at)
        {
            var t = ResolveTable(at.SchemaObjectName);
            var (cols, pk, uniques) = Columns(at.Definition);
            foreach (var c in cols) NonQuery("ALTER TABLE " + t.SqlName + " ADD COLUMN " + ColumnSql(c, true));
            if (cols.Count > 0) SaveColumns(t.Db, t.ObjectId, cols, t.Cols.Count == 0 ? 1 : t.Cols.Max(c => c.Id) + 1);
            foreach (var tc in at.Definition.TableConstraints)
                if (tc is DefaultConstraintDefinition dc && dc.Column != null)
                { NonQuery("UPDATE " + Q(t.Db) + ".__columns SET default_sql = " + Lit(FragmentText(dc.Expression)) + " WHERE object_id = " + t.ObjectId + " AND name = " + Lit(dc.Column.Value)); server.Invalidate(t.Db); }
            // A primary key added by ALTER TABLE becomes only a unique index. Its columns are
            // neither recorded as key columns nor made NOT NULL, whereas SQL Server refuses a
            // primary key on nullable columns.
            foreach (var u in uniques.Concat(pk.Count > 0 ? new[] { pk } : new List<string>[0]))
                NonQuery("CREATE UNIQUE INDEX IF NOT EXISTS " + Q(t.Db) + "." + Q("UQ_" + t.Name + "_" + string.Join("_", u)) + " ON " + Q(Server.SqliteName(t.Schema, t.Name)) + " (" + string.Join(", ", u.Select(Q)) + ")");
        }

        void AlterDrop(AlterTableDropTableElementStatement ad)
        {
            var t = ResolveTable(ad.SchemaObjectName);
            foreach (var el in ad.AlterTableDropTableElements)
            {
                // Only column drops are carried out, and dropped constraints are skipped. SQL
                // Server removes them.
                if (el.TableElementType != TableElementType.Column) continue;
                NonQuery("ALTER TABLE " + t.SqlName + " DROP COLUMN " + Q(el.Name.Value));
                NonQuery("DELETE FROM " + Q(t.Db) + ".__columns WHERE object_id = " + t.ObjectId + " AND name = " + Lit(el.Name.Value));
            }
            server.Invalidate(t.Db);
        }

        void AlterColumn(AlterTableAlterColumnStatement ac)
        {
            var t = ResolveTable(ac.SchemaObjectName);
            if (ac.DataType != null)
                NonQuery("UPDATE " + Q(t.Db) + ".__columns SET type = " + Lit(SqlType.FromRef(ac.DataType).ToString()) + " WHERE object_id = " + t.ObjectId + " AND name = " + Lit(ac.ColumnIdentifier.Value));
            // Only the recorded type changes. Stored values are not converted, NULL or NOT NULL in
            // the statement is not applied, and the SQLite column keeps its declared type. SQL
            // Server converts the data and applies the new nullability.
            server.Invalidate(t.Db);
        }

        // ================= backup / restore (stand-in file format: a SQLite copy of the database) =================
        string DiskPath(ScalarExpression e)
        {
            string p = Conv.Text(Eval(e, out _), null);
            // A path with a drive letter is mapped into a disk folder under the data folder, so
            // C:\b\x.bak lands in disk/C/b/x.bak there. SQL Server uses the path on its own file
            // system.
            if (p.Length >= 2 && p[1] == ':') p = Path.Combine(server.DataDir, "disk", p.Substring(0, 1), p.Substring(2).TrimStart('\\', '/').Replace('\\', '/'));
            else p = p.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(p)));
            return p;
        }

        void Backup(BackupDatabaseStatement bd)
        {
            string db = Attach(Conv.Text(bd.DatabaseName.ValueExpression != null ? Eval(bd.DatabaseName.ValueExpression, out _) : bd.DatabaseName.Value, null));
            var dev = bd.Devices.FirstOrDefault() ?? throw new SqlError(3201, 16, "Cannot open backup device.");
            string path = DiskPath(dev.PhysicalDevice);
            if (File.Exists(path)) File.Delete(path);
            // The backup is a SQLite copy made with VACUUM INTO and written to the first device
            // only. SQL Server writes its own backup format and stripes it across all listed
            // devices.
            NonQuery("VACUUM " + Q(db) + " INTO " + Lit(path));
            if (capture == null) W.Info("BACKUP DATABASE successfully processed (stand-in format).");
        }

        void Restore(RestoreStatement rs)
        {
            var dev = rs.Devices.FirstOrDefault() ?? throw new SqlError(3201, 16, "Cannot open backup device.");
            string path = DiskPath(dev.PhysicalDevice);
            if (!File.Exists(path)) throw new SqlError(3201, 16, "Cannot open backup device '" + path + "'. Operating system error 2(The system cannot find the file specified.).");
            if (rs.Kind == RestoreStatementKind.FileListOnly || rs.Kind == RestoreStatementKind.HeaderOnly)
            {
                string n = Path.GetFileNameWithoutExtension(path);
                var cols = new List<OutCol> { new OutCol("LogicalName", new SqlType("nvarchar", 128)), new OutCol("PhysicalName", new SqlType("nvarchar", 260)), new OutCol("Type", new SqlType("char", 1)) };
                // FILELISTONLY and HEADERONLY both give these same three columns, built from the
                // file name. SQL Server reads the answers from the backup, returns many more
                // columns, and gives different results for the two options.
                Emit(cols, new List<object[]> { new object[] { n, n + ".mdf", "D" }, new object[] { n + "_log", n + "_log.ldf", "L" } });
                return;
            }
            // RESTORE LOG and the other restore kinds are refused here. SQL Server supports them.
            if (rs.Kind != RestoreStatementKind.Database) throw new SqlError(50000, 16, "Only RESTORE DATABASE is supported by this SQL Server stand-in.");
            string name = Conv.Text(rs.DatabaseName.ValueExpression != null ? Eval(rs.DatabaseName.ValueExpression, out _) : rs.DatabaseName.Value, null);
            string existing = server.FindDatabase(name);
            if (existing != null && existing.Equals(CurrentDb, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3102, 16, "RESTORE cannot process database '" + name + "' because it is in use by this session.");
            if (existing != null) { DetachAll(existing); name = existing; }
            string file = server.DbFile(name);
            foreach (var ext in new[] { "", "-wal", "-shm" }) if (File.Exists(file + ext)) File.Delete(file + ext);
            File.Copy(path, file, true);
            server.CreateDatabaseFile(name);
            if (capture == null)
            {
                // Progress messages are sent all at once after the copy. SQL Server sends them as
                // the restore proceeds.
                foreach (var pct in new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 }) W.Info(pct + " percent processed.");
                W.Info("RESTORE DATABASE successfully processed (stand-in format).");
            }
        }
    }
}
