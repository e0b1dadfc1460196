// Stand-in for Microsoft SQL Server, for running the project here: T-SQL built-in functions as SQLite functions,
// catalog views (sysobjects, syscolumns, systypes, sys.*, INFORMATION_SCHEMA.*, sysdatabases, sysprocesses),
// system procedures (sp_configure, sp_dboption, ...) and the parameter discovery RPC sp_procedure_params_100_managed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    partial class Session
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static object N(object v) => v is DBNull ? null : v;
        static string S(object v) => Conv.Text(N(v), null);
        static double D(object v) => v is long l ? l : v is double d ? d : double.Parse(S(v).Trim(), Inv);
        static long L(object v) => v is long l ? l : (long)D(v);

        void F(string name, Func<object[], object> f)
        {
            Conn.CreateFunction<object>(name, args =>
            {
                try { return f(args.Select(N).ToArray()) ?? DBNull.Value; }
                catch (Exception ex) { functionError = ex; throw; }
            }, false);
        }

        void RegisterFunctions()
        {
            F("__getvar", a => Frame.Vars.TryGetValue((string)a[0], out var v) ? v.Value : throw new SqlError(137, 15, "Must declare the scalar variable \"" + a[0] + "\"."));
            F("__setvar", a => { var v = Var((string)a[0]); v.Value = Conv.ToStorage(a[1], v.Type); return v.Value; });
            F("__conv", a => Conv.ToStorage(a[1], SqlType.Parse((string)a[0])));
            F("__convert", a => Conv.Convert_(a[1], SqlType.Parse((string)a[0]), SqlType.Parse((string)a[3]), a[2] == null ? -1 : (int)L(a[2])));
            F("__tryconvert", a => { try { return Conv.Convert_(a[1], SqlType.Parse((string)a[0]), SqlType.Parse((string)a[3]), a[2] == null ? -1 : (int)L(a[2])); } catch (SqlError) { return null; } });
            F("__getdate", a => Conv.DateText(DateTime.Now));
            F("__getutcdate", a => Conv.DateText(DateTime.UtcNow));
            F("__dateadd", a => a[1] == null || a[2] == null ? null : Conv.DateText(Conv.DateAdd((string)a[0], D(a[1]), Conv.ToDate(a[2]))));
            F("__datediff", a => a[1] == null || a[2] == null ? null : (object)Conv.DateDiff((string)a[0], Conv.ToDate(a[1]), Conv.ToDate(a[2])));
            F("__datepart", a => a[1] == null ? null : (object)Conv.DatePart((string)a[0], Conv.ToDate(a[1])));
            F("__datename", a => a[1] == null ? null : Conv.Part((string)a[0]) == "month" ? Conv.ToDate(a[1]).ToString("MMMM", Inv) : Conv.Part((string)a[0]) == "weekday" ? Conv.ToDate(a[1]).DayOfWeek.ToString() : Conv.DatePart((string)a[0], Conv.ToDate(a[1])).ToString(Inv));
            // The optional month offset that SQL Server's EOMONTH accepts as a second argument is
            // ignored here; the last day of the given month is always returned.
            F("__eomonth", a => { if (a[0] == null) return null; var d = Conv.ToDate(a[0]); return new DateTime(d.Year, d.Month, 1).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd", Inv); });
            F("__isdate", a => a[0] is string s && Conv.TryParseDate(s, out _) ? 1L : 0L);
            F("__str", a => a[0] is byte[] ? a[0] : S(a[0]));
            // Unlike SQL Server, where DATALENGTH of a varchar value is usually one byte per
            // character and an int is 4 bytes, this stub counts two bytes per character for every
            // string and returns 8 for every value that is neither text nor binary.
            F("__datalength", a => a[0] == null ? null : a[0] is byte[] b ? b.Length : a[0] is string s ? (object)(long)(s.Length * 2) : 8L);
            F("__replace", a => a[0] == null || a[1] == null || a[2] == null ? null : S(a[0]).Replace(S(a[1]), S(a[2]), StringComparison.OrdinalIgnoreCase));
            F("__charindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                int start = a.Length > 2 && a[2] != null ? Math.Max(1, (int)L(a[2])) : 1;
                string s = S(a[1]); if (start > s.Length) return 0L;
                // An empty search string makes IndexOf return the start offset, so this stub
                // returns the start position, while SQL Server's CHARINDEX returns 0 for an empty
                // string to find.
                return (long)(s.IndexOf(S(a[0]), start - 1, StringComparison.OrdinalIgnoreCase) + 1);
            });
            F("__patindex", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                // Only % and _ become regex wildcards, and the pattern is never anchored at its
                // end. A pattern with no trailing % can therefore match a prefix here, while SQL
                // Server's PATINDEX requires the whole value to match the pattern.
                var re = "^" + System.Text.RegularExpressions.Regex.Escape(S(a[0])).Replace("%", ".*").Replace("_", ".").Replace("\\[", "[");
                var m = System.Text.RegularExpressions.Regex.Match(S(a[1]), re.TrimStart('^').TrimStart('.', '*').Length == re.Length - 1 ? re.Substring(1) : re, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return m.Success ? (long)(m.Index + 1) : 0L;
            });
            F("__replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)Math.Max(0, L(a[1])))));
            F("__reverse", a => a[0] == null ? null : new string(S(a[0]).Reverse().ToArray()));
            F("__stuff", a =>
            {
                if (a[0] == null) return null;
                string s = S(a[0]); int st = (int)L(a[1]) - 1, len = (int)L(a[2]);
                // Because the check is st > s.Length, a start one past the end (for example 4 on
                // "abc") appends the replacement here, while SQL Server's STUFF returns NULL for a
                // start greater than the length.
                if (st < 0 || st > s.Length) return null;
                return s.Substring(0, st) + S(a[3]) + s.Substring(Math.Min(s.Length, st + len));
            });
            F("__strfn", a =>
            {
                if (a[0] == null) return null;
                int len = a.Length > 1 ? (int)L(a[1]) : 10, dec = a.Length > 2 ? (int)L(a[2]) : 0;
                string s = Math.Round(D(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
                return s.Length > len ? new string('*', len) : s.PadLeft(len);
            });
            F("__right", a => { if (a[0] == null || a[1] == null) return null; var s = S(a[0]); int n = (int)Math.Max(0, L(a[1])); return n >= s.Length ? s : s.Substring(s.Length - n); });
            F("__floor", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Floor(D(a[0])));
            F("__ceiling", a => a[0] == null ? null : a[0] is long ? a[0] : Math.Ceiling(D(a[0])));
            F("__sign", a => a[0] == null ? null : a[0] is long l ? (object)(long)Math.Sign(l) : (double)Math.Sign(D(a[0])));
            F("__round", a =>
            {
                if (a[0] == null) return null;
                int n = (int)L(a[1]); bool trunc = a.Length > 2 && a[2] != null && L(a[2]) != 0;
                if (a[0] is long l && n >= 0) return l;
                decimal m = (decimal)D(a[0]), f = (decimal)Math.Pow(10, n);
                decimal r = trunc ? Math.Truncate(m * f) / f : Math.Round(m * f, MidpointRounding.AwayFromZero) / f;
                return a[0] is long ? (object)(long)r : (double)r;
            });
            F("__power", a => a[0] == null ? null : a[0] is long && a[1] is long ? (object)(long)Math.Pow(D(a[0]), D(a[1])) : Math.Pow(D(a[0]), D(a[1])));
            F("__sqrt", a => a[0] == null ? null : (object)Math.Sqrt(D(a[0])));
            F("__square", a => a[0] == null ? null : (object)(D(a[0]) * D(a[0])));
            F("__exp", a => a[0] == null ? null : (object)Math.Exp(D(a[0])));
            // SQL Server's LOG accepts an optional base as a second argument; this stub ignores it
            // and always returns the natural logarithm.
            F("__log", a => a[0] == null ? null : (object)Math.Log(D(a[0])));
            F("__log10", a => a[0] == null ? null : (object)Math.Log10(D(a[0])));
            // A seed argument is ignored, so RAND(seed) does not give the repeatable value that
            // SQL Server gives.
            F("__rand", a => new Random().NextDouble());
            F("__pi", a => Math.PI);
            F("__newid", a => Guid.NewGuid().ToString().ToUpperInvariant());
            F("__isnumeric", a => a[0] is long || a[0] is double || (a[0] is string s && double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, Inv, out _)) ? 1L : 0L);
            F("__ident", a => { long v = server.NextIdentity((string)a[0], (string)a[1], (long)a[2]); LastInsertIdentity = v; return v; });
            F("__ident_current", a =>
            {
                var p = SplitName(S(a[0])); var t = ResolveTable(p[0], p[1], p[2], false, 0);
                if (t == null || t.IdentityCol == null) return null;
                server.EnsureIdentity(t, Conn); return server.CurrentIdentity(t.Db, t.Schema + "." + t.Name);
            });
            F("__object_id", a =>
            {
                if (a[0] == null) return null;
                var p = SplitName(S(a[0]));
                if (p[2] != null && p[2].StartsWith("#")) return tempTables.ContainsKey(p[2]) ? (object)(long)(-1000 - tempTables.Keys.ToList().IndexOf(p[2])) : null;
                string db = p[0] ?? CurrentDb;
                if (server.FindDatabase(db) == null) return null;
                var meta = Meta(db);
                if (!meta.Objects.TryGetValue((p[1] ?? "dbo") + "." + p[2], out var o)) return null;
                if (a.Length > 1 && a[1] != null && !o.Type.Equals(S(a[1]).Trim(), StringComparison.OrdinalIgnoreCase)) return null;
                return (long)o.Id;
            });
            // The optional database id that SQL Server's OBJECT_NAME accepts is ignored; the
            // lookup always uses the current database.
            F("__object_name", a => a[0] == null ? null : Meta(CurrentDb).Objects.Values.FirstOrDefault(o => o.Id == L(a[0]))?.Name);
            F("__db_id", a => { var n = a[0] == null ? CurrentDb : server.FindDatabase(S(a[0])); return n == null ? null : (object)(long)server.DbId(n); });
            F("__db_name", a => a[0] == null ? CurrentDb : server.DatabaseNames().FirstOrDefault(n => server.DbId(n) == L(a[0])));
            F("__columnproperty", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                var t = Meta(CurrentDb).Tables.Values.FirstOrDefault(x => x.ObjectId == L(a[0]));
                var c = t?.Col(S(a[1])); if (c == null) return null;
                switch (S(a[2]).ToLowerInvariant())
                {
                    case "isidentity": return c.Identity ? 1L : 0L;
                    case "allowsnull": return c.Nullable ? 1L : 0L;
                    case "precision": return (long)(c.Type.Name == "decimal" ? c.Type.Precision : c.Type.Length);
                    case "scale": return (long)c.Type.Scale;
                    case "iscomputed": return 0L;
                    case "columnid": return (long)c.Id;
                    default: return null;
                }
            });
            F("__objectproperty", a =>
            {
                if (a[0] == null) return null;
                var o = Meta(CurrentDb).Objects.Values.FirstOrDefault(x => x.Id == L(a[0])); if (o == null) return null;
                switch (S(a[1]).ToLowerInvariant())
                {
                    case "isusertable": case "istable": return o.Type == "U" ? 1L : 0L;
                    case "isprocedure": return o.Type == "P" ? 1L : 0L;
                    case "ismsshipped": return 0L;
                    case "tablehasidentity": return Meta(CurrentDb).Tables.Values.Any(t => t.ObjectId == o.Id && t.IdentityCol != null) ? 1L : 0L;
                    // Properties not handled above give 0 here, while SQL Server's OBJECTPROPERTY
                    // returns NULL for a property name it does not know.
                    default: return 0L;
                }
            });
            F("__col_length", a =>
            {
                var p = SplitName(S(a[0])); var t = ResolveTable(p[0], p[1], p[2], false, 0);
                var c = t?.Col(S(a[1])); return c == null ? null : (object)(long)TypeLen(c.Type);
            });
            F("__serverproperty", a =>
            {
                // Apart from the machine name and data paths, every property returns a fixed value
                // rather than one read from a running server.
                switch (S(a[0]).ToLowerInvariant())
                {
                    case "servername": return "VELREBEX";
                    case "machinename": return Environment.MachineName;
                    case "instancename": return "Velrebex";
                    case "productversion": return "16.0.1000.6";
                    case "edition": return "Express Edition (64-bit)";
                    case "engineedition": return 4L;
                    case "productlevel": return "RTM";
                    case "collation": return "SQL_Latin1_General_CP1_CI_AS";
                    case "instancedefaultdatapath": case "instancedefaultlogpath": return System.IO.Path.Combine(server.DataDir, "DATA") + "/";
                    default: return null;
                }
            });
            F("__format", a =>
            {
                if (a[0] == null) return null;
                string fmt = S(a[1]);
                // The culture argument that SQL Server's FORMAT accepts is ignored; formatting
                // always uses the invariant culture.
                if (a[0] is string s && Conv.TryParseDate(s, out var d) && s.Contains("-")) return d.ToString(fmt, Inv);
                return D(a[0]).ToString(fmt, Inv);
            });
            F("__add", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                if (a[0] is string x && a[1] is string y) return x + y;
                if (a[0] is string || a[1] is string)
                {
                    var s = a[0] as string ?? (string)a[1];
                    if (!double.TryParse(s, NumberStyles.Float, Inv, out _)) throw new SqlError(245, 16, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
                }
                if (a[0] is long l1 && a[1] is long l2) return l1 + l2;
                if (a[0] is byte[] b1 && a[1] is byte[] b2) return b1.Concat(b2).ToArray();
                return D(a[0]) + D(a[1]);
            });
            F("__div", a =>
            {
                if (a[0] == null || a[1] == null) return null;
                if (D(a[1]) == 0) throw new SqlError(8134, 16, "Divide by zero error encountered.");
                if (a[0] is long l1 && a[1] is long l2) return l1 / l2;
                return D(a[0]) / D(a[1]);
            });
            F("__udf", a => CallFunction((string)a[0], (string)a[1], a.Skip(2).ToArray()));
            F("__typeid", a => (long)TypeId(SqlType.Parse(S(a[0]))));
            F("__typelen", a => (long)TypeLen(SqlType.Parse(S(a[0]))));
            F("__typeprec", a => { var t = SqlType.Parse(S(a[0])); return (long)(t.Name == "decimal" ? t.Precision : TypePrec(t)); });
            F("__typescale", a => (long)SqlType.Parse(S(a[0])).Scale);
            F("__typename", a => SqlType.Parse(S(a[0])).Name);
            F("__typechars", a => { var t = SqlType.Parse(S(a[0])); return t.IsString || t.IsBinary ? (object)(long)(t.IsMax ? -1 : t.Length) : null; });
        }

        static readonly (string name, int id, int len, int prec)[] SysTypes = {
            ("image", 34, 16, 0), ("text", 35, 16, 0), ("uniqueidentifier", 36, 16, 0), ("date", 40, 3, 10), ("time", 41, 5, 16), ("datetime2", 42, 8, 27),
            ("tinyint", 48, 1, 3), ("smallint", 52, 2, 5), ("int", 56, 4, 10), ("smalldatetime", 58, 4, 16), ("real", 59, 4, 24), ("money", 60, 8, 19),
            ("datetime", 61, 8, 23), ("float", 62, 8, 53), ("sql_variant", 98, 8016, 0), ("ntext", 99, 16, 0), ("bit", 104, 1, 1), ("decimal", 106, 17, 38),
            ("numeric", 108, 17, 38), ("smallmoney", 122, 4, 10), ("bigint", 127, 8, 19), ("varbinary", 165, 8000, 0), ("varchar", 167, 8000, 0),
            ("binary", 173, 8000, 0), ("char", 175, 8000, 0), ("timestamp", 189, 8, 0), ("nvarchar", 231, 8000, 0), ("nchar", 239, 8000, 0), ("xml", 241, -1, 0), ("sysname", 231, 256, 0) };

        static int TypeId(SqlType t) => SysTypes.FirstOrDefault(x => x.name == t.Name).id;
        static int TypePrec(SqlType t) => SysTypes.FirstOrDefault(x => x.name == t.Name).prec;
        static int TypeLen(SqlType t)
        {
            if (t.IsString || t.IsBinary) { if (t.Name == "text" || t.Name == "ntext" || t.Name == "image") return 16; if (t.Length == -1) return -1; return t.Name.StartsWith("n") ? t.Length * 2 : t.Length; }
            if (t.Name == "decimal") return t.Precision <= 9 ? 5 : t.Precision <= 19 ? 9 : t.Precision <= 28 ? 13 : 17;
            return SysTypes.FirstOrDefault(x => x.name == t.Name).len;
        }

        // ================= catalog views =================
        static List<OutCol> Cols(string spec) => spec.Split(',').Select(p => { var x = p.Trim().Split(' ', 2); return new OutCol(x[0], SqlType.Parse(x[1])); }).ToList();

        TableMeta View(string name, string cols, string sql) => new TableMeta { Name = name, Schema = "sys", SqlName = "(" + sql + ")", Cols = Cols(cols).Select((c, i) => new ColMeta { Name = c.Name, Type = c.Type, Id = i + 1 }).ToList() };

        string Values(List<OutCol> cols, IEnumerable<object[]> rows)
        {
            var list = rows.Select(r => "SELECT " + string.Join(", ", r.Select((v, i) => (v == null ? "NULL" : v is string s ? Lit(s) : Convert.ToString(v, Inv)) + " AS " + Q(cols[i].Name)))).ToList();
            if (list.Count == 0) return "SELECT " + string.Join(", ", cols.Select(c => "NULL AS " + Q(c.Name))) + " WHERE 0";
            return string.Join(" UNION ALL ", list);
        }

        TableMeta CatalogView(string db, string schema, string name)
        {
            string s = (schema ?? "").ToLowerInvariant(), n = name.ToLowerInvariant();
            bool compat = s == "" || s == "dbo" || s == "sys";
            if (s == "information_schema")
            {
                db = Attach(db); string d = Q(db) + ".";
                string cat = Lit(db);
                switch (n)
                {
                    case "tables": return View(name, "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), TABLE_TYPE varchar(10)",
                        "SELECT " + cat + " AS TABLE_CATALOG, schema_name AS TABLE_SCHEMA, name AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE FROM " + d + "__objects WHERE type = 'U'");
                    // CHARACTER_OCTET_LENGTH repeats the character length even for nchar and
                    // nvarchar, where SQL Server gives twice that. DATETIME_PRECISION is always
                    // NULL, even for date and time columns.
                    case "columns": return View(name, "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), COLUMN_NAME nvarchar(128), ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE nvarchar(128), CHARACTER_MAXIMUM_LENGTH int, CHARACTER_OCTET_LENGTH int, NUMERIC_PRECISION tinyint, NUMERIC_SCALE int, DATETIME_PRECISION smallint",
                        "SELECT " + cat + " AS TABLE_CATALOG, o.schema_name AS TABLE_SCHEMA, o.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.column_id AS ORDINAL_POSITION, c.default_sql AS COLUMN_DEFAULT, CASE WHEN c.is_nullable THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, __typename(c.type) AS DATA_TYPE, __typechars(c.type) AS CHARACTER_MAXIMUM_LENGTH, __typechars(c.type) AS CHARACTER_OCTET_LENGTH, CASE WHEN __typeprec(c.type) > 0 THEN __typeprec(c.type) END AS NUMERIC_PRECISION, CASE WHEN __typename(c.type) IN ('decimal','int','bigint','smallint','tinyint','money') THEN __typescale(c.type) END AS NUMERIC_SCALE, NULL AS DATETIME_PRECISION FROM " + d + "__columns c JOIN " + d + "__objects o ON o.object_id = c.object_id");
                    case "routines": return View(name, "ROUTINE_CATALOG nvarchar(128), ROUTINE_SCHEMA nvarchar(128), ROUTINE_NAME nvarchar(128), ROUTINE_TYPE nvarchar(20), ROUTINE_DEFINITION nvarchar(4000), CREATED datetime, LAST_ALTERED datetime",
                        "SELECT " + cat + " AS ROUTINE_CATALOG, schema_name AS ROUTINE_SCHEMA, name AS ROUTINE_NAME, 'PROCEDURE' AS ROUTINE_TYPE, substr(definition, 1, 4000) AS ROUTINE_DEFINITION, create_date AS CREATED, create_date AS LAST_ALTERED FROM " + d + "__objects WHERE type = 'P'");
                    // Only primary keys are listed, each named PK_ plus the table name, rather
                    // than the stored constraint name. Unique, foreign key and check constraints
                    // never appear here.
                    case "table_constraints": return View(name, "CONSTRAINT_CATALOG nvarchar(128), CONSTRAINT_SCHEMA nvarchar(128), CONSTRAINT_NAME nvarchar(128), TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), CONSTRAINT_TYPE varchar(11)",
                        "SELECT " + cat + " AS CONSTRAINT_CATALOG, o.schema_name AS CONSTRAINT_SCHEMA, 'PK_' || o.name AS CONSTRAINT_NAME, " + cat + " AS TABLE_CATALOG, o.schema_name AS TABLE_SCHEMA, o.name AS TABLE_NAME, 'PRIMARY KEY' AS CONSTRAINT_TYPE FROM " + d + "__objects o WHERE o.type = 'U' AND EXISTS (SELECT 1 FROM " + d + "__columns c WHERE c.object_id = o.object_id AND c.is_pk)");
                    case "key_column_usage": return View(name, "CONSTRAINT_CATALOG nvarchar(128), CONSTRAINT_SCHEMA nvarchar(128), CONSTRAINT_NAME nvarchar(128), TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), COLUMN_NAME nvarchar(128), ORDINAL_POSITION int",
                        "SELECT " + cat + " AS CONSTRAINT_CATALOG, o.schema_name AS CONSTRAINT_SCHEMA, 'PK_' || o.name AS CONSTRAINT_NAME, " + cat + " AS TABLE_CATALOG, o.schema_name AS TABLE_SCHEMA, o.name AS TABLE_NAME, c.name AS COLUMN_NAME, c.column_id AS ORDINAL_POSITION FROM " + d + "__columns c JOIN " + d + "__objects o ON o.object_id = c.object_id WHERE c.is_pk");
                    // This view and the views view below always come back empty, whatever the
                    // database holds.
                    case "referential_constraints": return View(name, "CONSTRAINT_CATALOG nvarchar(128), CONSTRAINT_SCHEMA nvarchar(128), CONSTRAINT_NAME nvarchar(128), UNIQUE_CONSTRAINT_CATALOG nvarchar(128), UNIQUE_CONSTRAINT_SCHEMA nvarchar(128), UNIQUE_CONSTRAINT_NAME nvarchar(128), MATCH_OPTION varchar(7), UPDATE_RULE varchar(11), DELETE_RULE varchar(11)",
                        "SELECT NULL AS CONSTRAINT_CATALOG, NULL AS CONSTRAINT_SCHEMA, NULL AS CONSTRAINT_NAME, NULL AS UNIQUE_CONSTRAINT_CATALOG, NULL AS UNIQUE_CONSTRAINT_SCHEMA, NULL AS UNIQUE_CONSTRAINT_NAME, NULL AS MATCH_OPTION, NULL AS UPDATE_RULE, NULL AS DELETE_RULE WHERE 0");
                    case "schemata": return View(name, "CATALOG_NAME nvarchar(128), SCHEMA_NAME nvarchar(128), SCHEMA_OWNER nvarchar(128)",
                        "SELECT " + cat + " AS CATALOG_NAME, name AS SCHEMA_NAME, 'dbo' AS SCHEMA_OWNER FROM " + d + "__schemas");
                    case "views": return View(name, "TABLE_CATALOG nvarchar(128), TABLE_SCHEMA nvarchar(128), TABLE_NAME nvarchar(128), VIEW_DEFINITION nvarchar(4000)", "SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, NULL AS TABLE_NAME, NULL AS VIEW_DEFINITION WHERE 0");
                }
                return null;
            }
            if (!compat) return null;
            // server-wide views
            if ((s != "sys" && n == "sysdatabases") || (s == "sys" && (n == "databases" || n == "sysdatabases")))
            {
                var cols = Cols(n == "databases" ? "name nvarchar(128), database_id int, create_date datetime, compatibility_level tinyint, state tinyint, state_desc nvarchar(60), collation_name nvarchar(128)"
                    : "name nvarchar(128), dbid smallint, sid varbinary(85), mode smallint, status int, crdate datetime, filename nvarchar(260), cmptlevel tinyint");
                // Compatibility level 150 and the ONLINE state are fixed for every database. The
                // creation date comes from the database file's creation time.
                var rows = server.DatabaseNames().Select(x => n == "databases"
                    ? new object[] { x, (long)server.DbId(x), Conv.DateText(System.IO.File.GetCreationTime(server.DbFile(x))), 150L, 0L, "ONLINE", "SQL_Latin1_General_CP1_CI_AS" }
                    : new object[] { x, (long)server.DbId(x), null, 0L, 0L, Conv.DateText(System.IO.File.GetCreationTime(server.DbFile(x))), server.DbFile(x), 150L });
                return View(name, string.Join(", ", cols.Select(c => c.Name + " " + c.Type)), Values(cols, rows));
            }
            if (n == "sysprocesses" || (s == "sys" && n == "dm_exec_sessions"))
            {
                var cols = Cols("spid smallint, kpid smallint, blocked smallint, dbid smallint, uid smallint, status nchar(30), hostname nchar(128), program_name nchar(128), loginame nchar(128), login_time datetime, last_batch datetime, cmd nchar(16), session_id smallint");
                List<Session> list; lock (server.Sessions) list = server.Sessions.ToList();
                // Every session reports the current time as last_batch, along with fixed kpid,
                // blocked and uid values. Only the calling session shows as runnable.
                var rows = list.Select(x => new object[] { (long)x.Spid, 0L, 0L, (long)server.DbId(x.CurrentDb), 1L, x == this ? "runnable" : "sleeping", x.HostName ?? "", x.AppName ?? "", x.User ?? "", Conv.DateText(x.LoginTime), Conv.DateText(DateTime.Now), x == this ? "SELECT" : "AWAITING COMMAND", (long)x.Spid });
                return View(name, string.Join(", ", cols.Select(c => c.Name + " " + c.Type)), Values(cols, rows));
            }
            if (n == "systypes" || (s == "sys" && n == "types"))
            {
                var cols = Cols("name nvarchar(128), xtype tinyint, status tinyint, xusertype smallint, length smallint, xprec tinyint, xscale tinyint, usertype smallint, variable bit, allownulls bit, type tinyint, prec smallint, scale tinyint, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, is_nullable bit");
                var rows = SysTypes.Select(t => new object[] { t.name, (long)t.id, 0L, (long)(t.name == "sysname" ? 256 : t.id), (long)t.len, (long)t.prec, 0L, 0L, t.name.Contains("var") ? 1L : 0L, 1L, (long)t.id, (long)t.prec, 0L, (long)t.id, (long)(t.name == "sysname" ? 256 : t.id), (long)t.len, (long)t.prec, 1L });
                return View(name, string.Join(", ", cols.Select(c => c.Name + " " + c.Type)), Values(cols, rows));
            }
            string dbq = Q(Attach(db)) + ".";
            string objBase = "SELECT o.name AS name, o.object_id AS object_id, NULL AS principal_id, ifnull(sc.schema_id, 1) AS schema_id, 0 AS parent_object_id, o.type AS type, CASE o.type WHEN 'U' THEN 'USER_TABLE' WHEN 'P' THEN 'SQL_STORED_PROCEDURE' WHEN 'SN' THEN 'SYNONYM' ELSE o.type END AS type_desc, o.create_date AS create_date, o.create_date AS modify_date, 0 AS is_ms_shipped, o.target AS base_object_name FROM "
                + dbq + "__objects o LEFT JOIN " + dbq + "__schemas sc ON sc.name = o.schema_name WHERE o.name IS NOT NULL";
            string objCols = "name nvarchar(128), object_id int, principal_id int, schema_id int, parent_object_id int, type char(2), type_desc nvarchar(60), create_date datetime, modify_date datetime, is_ms_shipped bit, base_object_name nvarchar(1035)";
            if (s == "sys")
                switch (n)
                {
                    case "objects": case "all_objects": return View(name, objCols, objBase);
                    case "tables": return View(name, objCols, objBase + " AND o.type = 'U'");
                    case "procedures": return View(name, objCols, objBase + " AND o.type = 'P'");
                    case "synonyms": return View(name, objCols, objBase + " AND o.type = 'SN'");
                    // sys.views always returns no rows.
                    case "views": return View(name, objCols, objBase + " AND 0");
                    case "schemas": return View(name, "name nvarchar(128), schema_id int, principal_id int", "SELECT name AS name, schema_id AS schema_id, 1 AS principal_id FROM " + dbq + "__schemas");
                    case "columns": case "all_columns": case "identity_columns":
                        return View(name, "object_id int, name nvarchar(128), column_id int, system_type_id tinyint, user_type_id int, max_length smallint, precision tinyint, scale tinyint, is_nullable bit, is_identity bit, is_computed bit, seed_value int, increment_value int",
                            "SELECT object_id AS object_id, name AS name, column_id AS column_id, __typeid(type) AS system_type_id, __typeid(type) AS user_type_id, __typelen(type) AS max_length, __typeprec(type) AS precision, __typescale(type) AS scale, is_nullable AS is_nullable, is_identity AS is_identity, 0 AS is_computed, seed AS seed_value, incr AS increment_value FROM " + dbq + "__columns" + (n == "identity_columns" ? " WHERE is_identity" : ""));
                    case "sql_modules": return View(name, "object_id int, definition nvarchar(max)", "SELECT object_id AS object_id, definition AS definition FROM " + dbq + "__objects WHERE type = 'P'");
                }
            switch (n)
            {
                case "sysobjects":
                    return View(name, "name nvarchar(128), id int, xtype char(2), uid smallint, info smallint, status int, type char(2), crdate datetime, refdate datetime, parent_obj int, category int",
                        "SELECT name AS name, object_id AS id, type AS xtype, 1 AS uid, 0 AS info, 0 AS status, type AS type, create_date AS crdate, create_date AS refdate, 0 AS parent_obj, 0 AS category FROM " + dbq + "__objects WHERE name IS NOT NULL");
                case "syscolumns":
                    return View(name, "name nvarchar(128), id int, xtype tinyint, typestat tinyint, xusertype smallint, length smallint, xprec tinyint, xscale tinyint, colid smallint, colorder smallint, isnullable int, prec smallint, scale int, status tinyint, cdefault int, iscomputed int, collation nvarchar(128), type tinyint, usertype smallint",
                        "SELECT name AS name, object_id AS id, __typeid(type) AS xtype, 0 AS typestat, __typeid(type) AS xusertype, __typelen(type) AS length, __typeprec(type) AS xprec, __typescale(type) AS xscale, column_id AS colid, column_id AS colorder, is_nullable AS isnullable, __typeprec(type) AS prec, __typescale(type) AS scale, CASE WHEN is_identity THEN 128 ELSE 0 END AS status, 0 AS cdefault, 0 AS iscomputed, 'SQL_Latin1_General_CP1_CI_AS' AS collation, __typeid(type) AS type, 0 AS usertype FROM " + dbq + "__columns");
                case "sysusers": return View(name, "uid smallint, name nvarchar(128)", "SELECT 1 AS uid, 'dbo' AS name");
            }
            return null;
        }

        // ================= system procedures =================
        int? SystemProc(string fullName, List<(string name, object value, SqlType type, bool output)> args)
        {
            string n = SplitName(fullName)[2].ToLowerInvariant();
            object Arg(int i) => i < args.Count ? (args[i].value is DefaultMarker ? null : args[i].value) : null;
            switch (n)
            {
                case "sp_executesql":
                    {
                        var ps = args.Select(a => new RpcParam { Name = a.name, Value = a.value, Type = a.type ?? SqlType.Of("nvarchar"), Status = a.output ? 1 : 0 }).ToList();
                        var f = new Frame { InProc = Frame.InProc }; frames.Push(f);
                        try { ExecuteSql(ps); } finally { frames.Pop(); }
                        return 0;
                    }
                case "sp_configure":
                    {
                        // The value argument is never read and nothing is changed. Called with no
                        // option, SQL Server lists the configuration options; here it only prints
                        // the "changed" message with an empty name.
                        string opt = S(Arg(0))?.ToLowerInvariant();
                        if (opt != null && opt != "show advanced options" && opt != "remote access" && opt != "user connections" && opt != "max server memory (mb)" && opt != "remote query timeout (s)")
                            throw new SqlError(15123, 16, "The configuration option '" + S(Arg(0)) + "' does not exist in this SQL Server stand-in, or it may be an advanced option.");
                        if (capture == null) W.Info("Configuration option '" + S(Arg(0)) + "' changed. Run the RECONFIGURE statement to install.");
                        return 0;
                    }
                case "sp_dboption":
                    {
                        if (Arg(0) != null && server.FindDatabase(S(Arg(0))) == null) throw new SqlError(15010, 16, "The database '" + S(Arg(0)) + "' does not exist. Supply a valid database name.");
                        string opt = S(Arg(1))?.ToLowerInvariant();
                        if (opt != null && !new[] { "single user", "read only", "dbo use only", "offline", "trunc. log on chkpt.", "auto shrink", "autoclose", "auto close", "auto create statistics", "auto update statistics" }.Contains(opt))
                            throw new SqlError(15011, 16, "Database option '" + S(Arg(1)) + "' does not exist. Specify a valid option name.");
                        return 0;
                    }
                // These procedures accept any arguments and return 0 without doing anything.
                case "sp_addextendedproperty": case "sp_updateextendedproperty": case "sp_dropextendedproperty": case "sp_reset_connection": case "sp_unprepare":
                case "sp_addlogin": case "sp_adduser": case "sp_addrolemember": case "sp_grantdbaccess": case "sp_changedbowner": case "sp_defaultdb": case "sp_password":
                    return 0;
                case "sp_who": case "sp_who2":
                    {
                        // sp_who2 returns the same six columns as sp_who here, while SQL Server's
                        // sp_who2 has a different and wider column set.
                        var cols = Cols("spid smallint, status nchar(30), loginame nchar(128), hostname nchar(128), dbname nvarchar(128), cmd nchar(16)");
                        List<Session> list; lock (server.Sessions) list = server.Sessions.ToList();
                        Emit(cols, list.Select(x => new object[] { (long)x.Spid, x == this ? "runnable" : "sleeping", x.User, x.HostName, x.CurrentDb, "AWAITING COMMAND" }).ToList());
                        return 0;
                    }
                case "sp_helptext":
                    {
                        // Only stored procedures are resolved, whereas SQL Server's sp_helptext
                        // also shows the text of views, functions and triggers.
                        var proc = ResolveProc(S(Arg(0)), out _) ?? throw new SqlError(15009, 16, "The object '" + S(Arg(0)) + "' does not exist in database '" + CurrentDb + "'.");
                        Emit(Cols("Text nvarchar(255)"), proc.Definition.Split('\n').Select(l => new object[] { l + "\n" }).ToList());
                        return 0;
                    }
                case "sp_procedure_params_100_managed": case "sp_procedure_params_managed":
                    ProcParams(args.Select(a => new RpcParam { Name = a.name, Value = a.value }).ToList()); return 0;
                case "xp_cmdshell": case "sp_oacreate": case "sp_oamethod": case "sp_oadestroy":
                    throw new SqlError(15281, 16, "SQL Server blocked access to procedure '" + n + "': this SQL Server stand-in has no such feature.");
            }
            return null;
        }

        static short Managed(SqlType t)
        {
            switch (t.Name)
            {
                case "bigint": return 0; case "binary": return 1; case "bit": return 2; case "char": return 3; case "datetime": return 4; case "decimal": return 5;
                case "float": return 6; case "image": return 7; case "int": return 8; case "money": return 9; case "nchar": return 10; case "ntext": return 11;
                case "nvarchar": return 12; case "real": return 13; case "uniqueidentifier": return 14; case "smalldatetime": return 15; case "smallint": return 16;
                case "smallmoney": return 17; case "text": return 18; case "timestamp": return 19; case "tinyint": return 20; case "varbinary": return 21;
                case "varchar": return 22; case "sql_variant": return 23; case "xml": return 25; case "date": return 31; case "time": return 32;
                case "datetime2": return 33; case "datetimeoffset": return 34; default: return 12;
            }
        }

        /// <summary>sp_procedure_params_100_managed: one row per parameter, @RETURN_VALUE first, as SqlCommandBuilder.DeriveParameters reads them.</summary>
        void ProcParams(List<RpcParam> args)
        {
            string P(string nm) => args.FirstOrDefault(a => string.Equals(a.Name, nm, StringComparison.OrdinalIgnoreCase))?.Value as string;
            string pname = P("@procedure_name") ?? (args.Count > 0 ? args[0].Value as string : null);
            string schema = P("@procedure_schema");
            var cols = Cols("PROCEDURE_CATALOG nvarchar(128), PROCEDURE_SCHEMA nvarchar(128), PROCEDURE_NAME nvarchar(134), PARAMETER_NAME nvarchar(128), ORDINAL_POSITION smallint, PARAMETER_TYPE smallint, PARAMETER_HASDEFAULT bit, PARAMETER_DEFAULT nvarchar(255), IS_NULLABLE bit, DATA_TYPE smallint, CHARACTER_MAXIMUM_LENGTH int, CHARACTER_OCTET_LENGTH int, NUMERIC_PRECISION smallint, NUMERIC_SCALE smallint, DESCRIPTION nvarchar(1), TYPE_CATALOG_NAME nvarchar(128), TYPE_SCHEMA_NAME nvarchar(128), TYPE_NAME nvarchar(128), XML_CATALOGNAME nvarchar(128), XML_SCHEMANAME nvarchar(128), XML_SCHEMACOLLECTIONNAME nvarchar(128), SS_DATETIME_PRECISION smallint, MANAGED_DATA_TYPE smallint");
            var rows = new List<object[]>();
            var proc = pname == null ? null : ResolveProc((schema != null ? "[" + schema + "]." : "") + "[" + pname + "]", out string db);
            if (proc != null)
            {
                object[] Row(string name, int ord, int dir, SqlType t, bool hasDef)
                {
                    bool chars = t.IsString || t.IsBinary;
                    return new object[] { CurrentDb, proc.Schema, proc.Name + ";1", name, (long)ord, (long)dir, hasDef ? 1L : 0L, null, 1L, (long)TypeId(t),
                        chars ? (long)(t.IsMax ? -1 : t.Length) : (object)null, chars ? (long)(t.IsMax ? -1 : TypeLen(t)) : (object)null,
                        t.Name == "decimal" ? (long)t.Precision : t.IsNumeric ? (long)TypePrec(t) : (object)null, t.Name == "decimal" ? (long)t.Scale : t.IsNumeric ? 0L : (object)null,
                        null, null, null, t.Name, null, null, null, t.IsDate ? 3L : (object)null, (long)Managed(t) };
                }
                rows.Add(Row("@RETURN_VALUE", 0, 4, SqlType.Of("int"), false));
                int ord = 1;
                foreach (var p in ProcBody(proc.Definition).Parameters)
                    rows.Add(Row(p.VariableName.Value, ord++, p.Modifier == ParameterModifier.Output ? 2 : 1, SqlType.FromRef(p.DataType), p.Value != null));
            }
            Emit(cols, rows);
        }
    }
}
