// Stand-in for Microsoft SQL Server, for running the project here: translates T-SQL expressions and queries
// (parsed by ScriptDom) into SQLite SQL, carrying the SQL Server type of every expression.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    class OutCol { public string Name; public SqlType Type; public OutCol(string n, SqlType t) { Name = n; Type = t; } }

    class Source { public string Alias; public List<OutCol> Cols; public TableMeta Table; }

    class Scope
    {
        public List<Source> Sources = new List<Source>(); public Scope Parent;
        public Scope(Scope parent) { Parent = parent; }
    }

    partial class Session
    {
        public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
        public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

        // ================= queries =================
        /// <summary>Translates a query; wrap (column index, sql, type) may rewrite each select-list item (INSERT conversions).</summary>
        public string Query(QueryExpression q, Scope outer, out List<OutCol> cols, Func<int, string, SqlType, string> wrap = null, bool topLevelOrder = true)
        {
            string sql;
            switch (q)
            {
                case QuerySpecification qs: sql = Spec(qs, outer, out cols, wrap); break;
                case QueryParenthesisExpression qp: sql = Query(qp.QueryExpression, outer, out cols, wrap); sql = "SELECT * FROM (" + sql + ")"; break;
                case BinaryQueryExpression bq:
                    {
                        var a = Query(bq.FirstQueryExpression, outer, out cols, wrap, false);
                        var b = Query(bq.SecondQueryExpression, outer, out var cols2, wrap, false);
                        for (int i = 0; i < cols.Count && i < cols2.Count; i++) cols[i].Type = SqlType.Higher(cols[i].Type, cols2[i].Type);
                        string op = bq.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? (bq.All ? " UNION ALL " : " UNION ")
                            : bq.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? " EXCEPT " : " INTERSECT ";
                        sql = a + op + b;
                        break;
                    }
                default: throw new SqlError(102, 15, "Unsupported query form " + q.GetType().Name);
            }
            if (q.OrderByClause != null && !(q is QuerySpecification))
                sql += OrderBy(q.OrderByClause, new Scope(outer), cols);
            return sql;
        }

        string OrderBy(OrderByClause ob, Scope sc, List<OutCol> cols)
        {
            var parts = new List<string>();
            foreach (var e in ob.OrderByElements)
            {
                string s;
                if (e.Expression is IntegerLiteral il) s = il.Value;
                else if (e.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier.Count == 1 && cols.Any(c => string.Equals(c.Name, cr.MultiPartIdentifier[0].Value, StringComparison.OrdinalIgnoreCase))
                         && !sc.Sources.Any(src => src.Cols != null && src.Cols.Any(c => string.Equals(c.Name, cr.MultiPartIdentifier[0].Value, StringComparison.OrdinalIgnoreCase))))
                    s = Q(cr.MultiPartIdentifier[0].Value);
                else s = Expr(e.Expression, sc, out _);
                parts.Add(s + (e.SortOrder == SortOrder.Descending ? " DESC" : ""));
            }
            return " ORDER BY " + string.Join(", ", parts);
        }

        string Spec(QuerySpecification qs, Scope outer, out List<OutCol> cols, Func<int, string, SqlType, string> wrap)
        {
            var sc = new Scope(outer);
            string from = qs.FromClause != null ? From(qs.FromClause, sc) : null;
            cols = new List<OutCol>();
            var items = new List<string>();
            foreach (var el in qs.SelectElements)
            {
                switch (el)
                {
                    case SelectStarExpression star:
                        {
                            string qual = star.Qualifier != null ? star.Qualifier.Identifiers.Last().Value : null;
                            var srcs = sc.Sources.Where(s => qual == null || string.Equals(s.Alias, qual, StringComparison.OrdinalIgnoreCase)).ToList();
                            if (srcs.Count == 0) throw new SqlError(107, 16, "The column prefix '" + qual + "' does not match with a table name or alias name used in the query.");
                            foreach (var s in srcs)
                                foreach (var c in s.Cols)
                                {
                                    string x = Q(s.Alias) + "." + Q(c.Name);
                                    if (wrap != null) x = wrap(cols.Count, x, c.Type);
                                    items.Add(x + " AS " + Q(c.Name)); cols.Add(new OutCol(c.Name, c.Type));
                                }
                            break;
                        }
                    case SelectScalarExpression se:
                        {
                            string x = Expr(se.Expression, sc, out var t);
                            string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
                            if (wrap != null) x = wrap(cols.Count, x, t);
                            items.Add(x + " AS " + Q(name == "" ? "__c" + cols.Count : name)); cols.Add(new OutCol(name, t));
                            break;
                        }
                    case SelectSetVariable sv:
                        {
                            var v = Var(sv.Variable.Name);
                            string x = Expr(sv.Expression, sc, out _);
                            if (sv.AssignmentKind != AssignmentKind.Equals)
                                x = Arith(sv.AssignmentKind == AssignmentKind.AddEquals ? BinaryExpressionType.Add : sv.AssignmentKind == AssignmentKind.SubtractEquals ? BinaryExpressionType.Subtract
                                    : sv.AssignmentKind == AssignmentKind.MultiplyEquals ? BinaryExpressionType.Multiply : BinaryExpressionType.Divide, GetVar(sv.Variable.Name), v.Type, x, null, out _);
                            items.Add("__setvar(" + Lit(sv.Variable.Name) + ", " + x + ")"); cols.Add(new OutCol(sv.Variable.Name, v.Type));
                            break;
                        }
                    default: throw new SqlError(102, 15, "Unsupported select element");
                }
            }
            var sb = new StringBuilder("SELECT ");
            if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
            sb.Append(string.Join(", ", items));
            if (from != null) sb.Append(" FROM ").Append(from);
            if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition, sc));
            // Only plain expressions are accepted in GROUP BY here; ROLLUP, CUBE and GROUPING SETS
            // raise an error in this stub, while SQL Server supports them.
            if (qs.GroupByClause != null)
                sb.Append(" GROUP BY ").Append(string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g => g is ExpressionGroupingSpecification eg ? Expr(eg.Expression, sc, out _) : throw new SqlError(102, 15, "Unsupported GROUP BY"))));
            if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bool(qs.HavingClause.SearchCondition, sc));
            if (qs.OrderByClause != null) sb.Append(OrderBy(qs.OrderByClause, sc, cols));
            if (qs.TopRowFilter != null)
            {
                // TOP ... PERCENT raises an error in this stub, whereas SQL Server returns that
                // percentage of the result rows.
                if (qs.TopRowFilter.Percent) throw new SqlError(102, 15, "TOP PERCENT is not supported by this stand-in.");
                sb.Append(" LIMIT ").Append(Expr(qs.TopRowFilter.Expression, sc, out _));
            }
            else if (qs.OffsetClause != null)
                sb.Append(" LIMIT ").Append(Expr(qs.OffsetClause.FetchExpression, sc, out _)).Append(" OFFSET ").Append(Expr(qs.OffsetClause.OffsetExpression, sc, out _));
            return sb.ToString();
        }

        public string From(FromClause f, Scope sc) => string.Join(", ", f.TableReferences.Select(t => TableRef(t, sc)));

        public string TableRef(TableReference tr, Scope sc)
        {
            switch (tr)
            {
                case NamedTableReference n:
                    {
                        var t = ResolveTable(n.SchemaObject);
                        string alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value;
                        sc.Sources.Add(new Source { Alias = alias, Table = t, Cols = t.Cols.Select(c => new OutCol(c.Name, c.Type)).ToList() });
                        return t.SqlName + " AS " + Q(alias);
                    }
                case VariableTableReference vt:
                    {
                        var v = Var(vt.Variable.Name);
                        if (v.Table == null) throw new SqlError(1087, 15, "Must declare the table variable \"" + vt.Variable.Name + "\".");
                        string alias = vt.Alias?.Value ?? vt.Variable.Name;
                        sc.Sources.Add(new Source { Alias = alias, Table = v.Table, Cols = v.Table.Cols.Select(c => new OutCol(c.Name, c.Type)).ToList() });
                        return v.Table.SqlName + " AS " + Q(alias);
                    }
                case QualifiedJoin j:
                    {
                        string a = TableRef(j.FirstTableReference, sc), b = TableRef(j.SecondTableReference, sc);
                        string kind = j.QualifiedJoinType == QualifiedJoinType.Inner ? " JOIN " : j.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN "
                            : j.QualifiedJoinType == QualifiedJoinType.RightOuter ? " RIGHT JOIN " : " FULL JOIN ";
                        return a + kind + b + " ON " + Bool(j.SearchCondition, sc);
                    }
                case UnqualifiedJoin u:
                    {
                        // CROSS APPLY and OUTER APPLY raise an error in this stub, unlike SQL
                        // Server, which evaluates the right-hand source once for each row of the
                        // left-hand one.
                        if (u.UnqualifiedJoinType != UnqualifiedJoinType.CrossJoin) throw new SqlError(102, 15, "APPLY is not supported by this stand-in.");
                        return TableRef(u.FirstTableReference, sc) + " CROSS JOIN " + TableRef(u.SecondTableReference, sc);
                    }
                case JoinParenthesisTableReference jp: return "(" + TableRef(jp.Join, sc) + ")";
                case QueryDerivedTable d:
                    {
                        string sql = Query(d.QueryExpression, sc.Parent, out var cols);
                        if (d.Columns.Count > 0)
                        {
                            sql = "SELECT " + string.Join(", ", cols.Select((c, i) => Q(c.Name == "" ? "__c" + i : c.Name) + " AS " + Q(i < d.Columns.Count ? d.Columns[i].Value : c.Name))) + " FROM (" + sql + ")";
                            for (int i = 0; i < cols.Count && i < d.Columns.Count; i++) cols[i].Name = d.Columns[i].Value;
                        }
                        sc.Sources.Add(new Source { Alias = d.Alias.Value, Cols = cols });
                        return "(" + sql + ") AS " + Q(d.Alias.Value);
                    }
                case InlineDerivedTable idt:
                    {
                        var cols = idt.Columns.Select(c => new OutCol(c.Value, null)).ToList();
                        var rows = new List<string>();
                        foreach (var rv in idt.RowValues)
                        {
                            var vals = new List<string>();
                            for (int i = 0; i < rv.ColumnValues.Count; i++) { vals.Add(Expr(rv.ColumnValues[i], sc, out var t)); if (i < cols.Count) cols[i].Type = SqlType.Higher(cols[i].Type, t); }
                            rows.Add("(" + string.Join(", ", vals) + ")");
                        }
                        sc.Sources.Add(new Source { Alias = idt.Alias.Value, Cols = cols });
                        return "(SELECT " + string.Join(", ", cols.Select((c, i) => "column" + (i + 1) + " AS " + Q(c.Name))) + " FROM (VALUES " + string.Join(", ", rows) + ")) AS " + Q(idt.Alias.Value);
                    }
                default: throw new SqlError(102, 15, "Unsupported table source " + tr.GetType().Name);
            }
        }

        // ================= boolean expressions =================
        public string Bool(BooleanExpression b, Scope sc)
        {
            switch (b)
            {
                case BooleanBinaryExpression bb:
                    return "(" + Bool(bb.FirstExpression, sc) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression, sc) + ")";
                case BooleanNotExpression n: return "NOT (" + Bool(n.Expression, sc) + ")";
                case BooleanParenthesisExpression p: return "(" + Bool(p.Expression, sc) + ")";
                case BooleanIsNullExpression isn: return "(" + Expr(isn.Expression, sc, out _) + (isn.IsNot ? " IS NOT NULL)" : " IS NULL)");
                case ExistsPredicate ex: return "EXISTS (" + Query(ex.Subquery.QueryExpression, sc, out _) + ")";
                case BooleanComparisonExpression c:
                    {
                        string a = Expr(c.FirstExpression, sc, out var ta), z = Expr(c.SecondExpression, sc, out var tz);
                        a = Adapt(a, c.FirstExpression, ta, tz); z = Adapt(z, c.SecondExpression, tz, ta);
                        if (ta != null && tz != null && ta.IsDate && tz.IsDate && (ta.Name == "date") != (tz.Name == "date"))
                        { if (ta.Name == "date") a = "__conv('datetime', " + a + ")"; else z = "__conv('datetime', " + z + ")"; }
                        string op;
                        switch (c.ComparisonType)
                        {
                            case BooleanComparisonType.Equals: op = " = "; break;
                            case BooleanComparisonType.GreaterThan: op = " > "; break;
                            case BooleanComparisonType.LessThan: op = " < "; break;
                            case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: op = " >= "; break;
                            case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: op = " <= "; break;
                            default: op = " <> "; break;
                        }
                        return "(" + a + op + z + (Textual(ta, tz) ? " COLLATE NOCASE)" : ")");
                    }
                case LikePredicate l:
                    {
                        string s = Expr(l.FirstExpression, sc, out _) + (l.NotDefined ? " NOT LIKE " : " LIKE ") + Expr(l.SecondExpression, sc, out _);
                        if (l.EscapeExpression != null) s += " ESCAPE " + Expr(l.EscapeExpression, sc, out _);
                        return "(" + s + ")";
                    }
                case InPredicate ip:
                    {
                        string x = Expr(ip.Expression, sc, out var tx);
                        string list;
                        if (ip.Subquery != null) list = Query(ip.Subquery.QueryExpression, sc, out _);
                        else list = string.Join(", ", ip.Values.Select(v => { var s = Expr(v, sc, out var tv); return Adapt(s, v, tv, tx); }));
                        if (tx != null && tx.IsString) x += " COLLATE NOCASE";
                        return "(" + x + (ip.NotDefined ? " NOT IN (" : " IN (") + list + "))";
                    }
                case BooleanTernaryExpression t:
                    {
                        string x = Expr(t.FirstExpression, sc, out var tx), lo = Expr(t.SecondExpression, sc, out var tl), hi = Expr(t.ThirdExpression, sc, out var th);
                        lo = Adapt(lo, t.SecondExpression, tl, tx); hi = Adapt(hi, t.ThirdExpression, th, tx);
                        return "(" + x + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") + lo + " AND " + hi + ")";
                    }
                default: throw new SqlError(102, 15, "Unsupported condition " + b.GetType().Name);
            }
        }

        static bool Textual(SqlType a, SqlType b) => (a == null || a.IsString) && (b == null || b.IsString) && (a != null || b != null);

        /// <summary>Brings a value compared with a column of type other into that column's storage (bit 'true', date strings, uniqueidentifier text).</summary>
        string Adapt(string sql, ScalarExpression node, SqlType t, SqlType other)
        {
            if (other == null) return sql;
            bool converted = other.Name == "bit" || other.IsDate || other.Name == "uniqueidentifier";
            if (node is StringLiteral sl)
            {
                if (converted)
                {
                    try { var v = Conv.ToStorage(sl.Value, other); return v is string s ? Lit(s) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture); }
                    catch (SqlError) { return sql; }
                }
                return sql;
            }
            if (t != null && t.IsString && converted) return "__conv(" + Lit(other.ToString()) + ", " + sql + ")";
            return sql;
        }

        // ================= scalar expressions =================
        public string Expr(ScalarExpression e, Scope sc, out SqlType t)
        {
            t = null;
            switch (e)
            {
                // Integer literals outside the int range are typed bigint here; SQL Server types
                // such constants as decimal with scale 0.
                case IntegerLiteral il: t = SqlType.Of(long.TryParse(il.Value, out var lv) && (lv > int.MaxValue || lv < int.MinValue) ? "bigint" : "int"); return il.Value;
                case NumericLiteral nl:
                    {
                        int dot = nl.Value.IndexOf('.');
                        byte scale = (byte)(dot < 0 ? 0 : nl.Value.Length - dot - 1);
                        t = new SqlType("decimal", 0, (byte)Math.Max(nl.Value.Length - 1, scale + 1), scale); return nl.Value;
                    }
                case RealLiteral rl: t = SqlType.Of("float"); return rl.Value;
                case MoneyLiteral ml: t = SqlType.Of("money"); return ml.Value.TrimStart('$', '¥', '£', '€');
                case StringLiteral sl: t = new SqlType(sl.IsNational ? "nvarchar" : "varchar", Math.Max(1, sl.Value.Length)); return Lit(sl.Value);
                case NullLiteral _: return "NULL";
                case BinaryLiteral bl: t = new SqlType("varbinary", Math.Max(1, (bl.Value.Length - 2) / 2)); return "X'" + (bl.Value.Length % 2 == 1 ? "0" : "") + bl.Value.Substring(2) + "'";
                // DEFAULT translates to a plain NULL in this stub rather than to the column's
                // declared default, which SQL Server would supply.
                case DefaultLiteral _: return "NULL";
                case VariableReference vr: { var v = Var(vr.Name); t = v.Type; return GetVar(vr.Name); }
                case GlobalVariableExpression gv: return Global(gv.Name, out t);
                case ParenthesisExpression pe: return "(" + Expr(pe.Expression, sc, out t) + ")";
                case ColumnReferenceExpression cr: return Column(cr, sc, out t);
                case ScalarSubquery sq:
                    {
                        var sql = Query(sq.QueryExpression, sc, out var cols);
                        t = cols.Count > 0 ? cols[0].Type : null;
                        return "(" + sql + ")";
                    }
                case UnaryExpression ue:
                    {
                        var x = Expr(ue.Expression, sc, out t);
                        return ue.UnaryExpressionType == UnaryExpressionType.Negative ? "(-" + x + ")" : ue.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "(~" + x + ")" : x;
                    }
                case BinaryExpression be:
                    {
                        var a = Expr(be.FirstExpression, sc, out var ta); var b = Expr(be.SecondExpression, sc, out var tb);
                        return Arith(be.BinaryExpressionType, a, ta, b, tb, out t);
                    }
                case CastCall cc:
                    {
                        t = SqlType.FromRef(cc.DataType, 30);
                        var x = Expr(cc.Parameter, sc, out var ts);
                        return "__convert(" + Lit(t.ToString()) + ", " + x + ", -1, " + Lit(ts?.ToString() ?? "") + ")";
                    }
                case ConvertCall cv:
                    {
                        t = SqlType.FromRef(cv.DataType, 30);
                        var x = Expr(cv.Parameter, sc, out var ts);
                        string style = cv.Style != null ? Expr(cv.Style, sc, out _) : "-1";
                        return "__convert(" + Lit(t.ToString()) + ", " + x + ", " + style + ", " + Lit(ts?.ToString() ?? "") + ")";
                    }
                case TryConvertCall tc:
                    {
                        t = SqlType.FromRef(tc.DataType, 30);
                        var x = Expr(tc.Parameter, sc, out var ts);
                        return "__tryconvert(" + Lit(t.ToString()) + ", " + x + ", " + (tc.Style != null ? Expr(tc.Style, sc, out _) : "-1") + ", " + Lit(ts?.ToString() ?? "") + ")";
                    }
                case TryCastCall tcc:
                    {
                        t = SqlType.FromRef(tcc.DataType, 30);
                        var x = Expr(tcc.Parameter, sc, out var ts);
                        return "__tryconvert(" + Lit(t.ToString()) + ", " + x + ", -1, " + Lit(ts?.ToString() ?? "") + ")";
                    }
                case CoalesceExpression ce:
                    {
                        var parts = new List<string>(); SqlType tt = null;
                        foreach (var x in ce.Expressions) { parts.Add(Expr(x, sc, out var tx)); tt = SqlType.Higher(tt, tx); }
                        t = tt; return "coalesce(" + string.Join(", ", parts) + ")";
                    }
                case NullIfExpression ni:
                    {
                        var a = Expr(ni.FirstExpression, sc, out t); var b = Expr(ni.SecondExpression, sc, out var tb);
                        return "nullif(" + a + ", " + Adapt(b, ni.SecondExpression, tb, t) + ")";
                    }
                case IIfCall iif:
                    {
                        var c = Bool(iif.Predicate, sc); var a = Expr(iif.ThenExpression, sc, out var ta); var b = Expr(iif.ElseExpression, sc, out var tb);
                        t = SqlType.Higher(ta, tb); return "(CASE WHEN " + c + " THEN " + a + " ELSE " + b + " END)";
                    }
                case SearchedCaseExpression sce:
                    {
                        var sb = new StringBuilder("(CASE"); SqlType tt = null;
                        foreach (var w in sce.WhenClauses) { sb.Append(" WHEN ").Append(Bool(w.WhenExpression, sc)).Append(" THEN ").Append(Expr(w.ThenExpression, sc, out var tx)); tt = SqlType.Higher(tt, tx); }
                        if (sce.ElseExpression != null) { sb.Append(" ELSE ").Append(Expr(sce.ElseExpression, sc, out var te)); tt = SqlType.Higher(tt, te); }
                        t = tt; return sb.Append(" END)").ToString();
                    }
                case SimpleCaseExpression sce:
                    {
                        var input = Expr(sce.InputExpression, sc, out var ti);
                        var sb = new StringBuilder("(CASE " + input + (ti == null || ti.IsString ? " COLLATE NOCASE" : "")); SqlType tt = null;
                        foreach (var w in sce.WhenClauses)
                        {
                            var wv = Expr(w.WhenExpression, sc, out var tw);
                            sb.Append(" WHEN ").Append(Adapt(wv, w.WhenExpression, tw, ti)).Append(" THEN ").Append(Expr(w.ThenExpression, sc, out var tx)); tt = SqlType.Higher(tt, tx);
                        }
                        if (sce.ElseExpression != null) { sb.Append(" ELSE ").Append(Expr(sce.ElseExpression, sc, out var te)); tt = SqlType.Higher(tt, te); }
                        t = tt; return sb.Append(" END)").ToString();
                    }
                case ParameterlessCall pc:
                    switch (pc.ParameterlessCallType)
                    {
                        case ParameterlessCallType.CurrentTimestamp: t = SqlType.Of("datetime"); return "__getdate()";
                        // Every other parameterless call (CURRENT_USER, SESSION_USER, SYSTEM_USER,
                        // USER) gives the fixed text dbo in this stub, while SQL Server returns
                        // the actual database user or login name.
                        default: t = new SqlType("nvarchar", 128); return "'dbo'";
                    }
                case LeftFunctionCall lf:
                    {
                        var s = Expr(lf.Parameters[0], sc, out t); var n = Expr(lf.Parameters[1], sc, out _);
                        t = Str(t); return "substr(__str(" + s + "), 1, " + n + ")";
                    }
                case RightFunctionCall rf:
                    {
                        var s = Expr(rf.Parameters[0], sc, out t); var n = Expr(rf.Parameters[1], sc, out _);
                        t = Str(t); return "__right(" + s + ", " + n + ")";
                    }
                case FunctionCall fc: return Function(fc, sc, out t);
                default: throw new SqlError(102, 15, "Unsupported expression " + e.GetType().Name);
            }
        }

        static SqlType Str(SqlType t) => t != null && t.IsString ? t : new SqlType("nvarchar", 4000);

        string Arith(BinaryExpressionType op, string a, SqlType ta, string b, SqlType tb, out SqlType t)
        {
            t = SqlType.Higher(ta, tb);
            bool sa = ta != null && ta.IsString, sb = tb != null && tb.IsString;
            bool da = ta != null && ta.IsDate && ta.Name != "time", db = tb != null && tb.IsDate;
            switch (op)
            {
                case BinaryExpressionType.Add:
                    if (da && !db) { t = ta; return "__dateadd('day', " + b + ", " + a + ")"; }
                    if (db && !da) { t = tb; return "__dateadd('day', " + a + ", " + b + ")"; }
                    if (sa && sb) { t = new SqlType(ta.Name.StartsWith("n") || tb.Name.StartsWith("n") ? "nvarchar" : "varchar", ta.Length == -1 || tb.Length == -1 ? -1 : Math.Min(8000, ta.Length + tb.Length)); return "(" + a + " || " + b + ")"; }
                    if (ta != null && tb != null && ta.IsNumeric && tb.IsNumeric) return "(" + a + " + " + b + ")";
                    return "__add(" + a + ", " + b + ")";
                case BinaryExpressionType.Subtract:
                    if (da && !db) { t = ta; return "__dateadd('day', -(" + b + "), " + a + ")"; }
                    return "(" + a + " - " + b + ")";
                case BinaryExpressionType.Multiply: return "(" + a + " * " + b + ")";
                case BinaryExpressionType.Divide:
                    // Non-integer division runs as floating-point division in SQLite. Decimal
                    // results get precision 38 and a scale of at least 6. SQL Server divides
                    // decimals exactly and derives both precision and scale from the operands'
                    // precisions and scales.
                    if (t != null && !t.IsInt && t.Name != "bit") { if (t.Name == "decimal") t = new SqlType("decimal", 0, 38, Math.Max((byte)6, t.Scale)); return "(CAST(" + a + " AS REAL) / " + b + ")"; }
                    return "__div(" + a + ", " + b + ")";
                case BinaryExpressionType.Modulo: return "(" + a + " % " + b + ")";
                case BinaryExpressionType.BitwiseAnd: return "(" + a + " & " + b + ")";
                case BinaryExpressionType.BitwiseOr: return "(" + a + " | " + b + ")";
                default: return "((" + a + " | " + b + ") - (" + a + " & " + b + "))";
            }
        }

        string Column(ColumnReferenceExpression cr, Scope sc, out SqlType t)
        {
            t = null;
            if (cr.ColumnType == ColumnType.Wildcard) return "*";
            var ids = cr.MultiPartIdentifier.Identifiers;
            string col = ids.Last().Value, qual = ids.Count >= 2 ? ids[ids.Count - 2].Value : null;
            if (cr.ColumnType == ColumnType.IdentityCol) { var src = sc.Sources.FirstOrDefault(s => s.Table?.IdentityCol != null); if (src != null) { col = src.Table.IdentityCol.Name; qual = src.Alias; } }
            for (var s = sc; s != null; s = s.Parent)
                foreach (var src in s.Sources)
                {
                    if (qual != null && !string.Equals(src.Alias, qual, StringComparison.OrdinalIgnoreCase)) continue;
                    var c = src.Cols?.FirstOrDefault(x => string.Equals(x.Name, col, StringComparison.OrdinalIgnoreCase));
                    if (c != null) { t = c.Type; return Q(src.Alias) + "." + Q(c.Name); }
                }
            bool any = false; for (var s = sc; s != null; s = s.Parent) any |= s.Sources.Count > 0;
            if (!any && qual == null && ids.Count == 1) throw new SqlError(207, 16, "Invalid column name '" + col + "'.");
            if (qual != null) throw new SqlError(4104, 16, "The multi-part identifier \"" + string.Join(".", ids.Select(i => i.Value)) + "\" could not be bound.");
            throw new SqlError(207, 16, "Invalid column name '" + col + "'.");
        }

        string Global(string name, out SqlType t)
        {
            t = SqlType.Of("int");
            switch (name.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return RowCount.ToString();
                case "@@IDENTITY": t = new SqlType("decimal", 0, 38, 0); return LastIdentity?.ToString() ?? "NULL";
                case "@@ERROR": return LastError.ToString();
                case "@@TRANCOUNT": return TranCount.ToString();
                case "@@SPID": t = SqlType.Of("smallint"); return Spid.ToString();
                case "@@FETCH_STATUS": return FetchStatus.ToString();
                // @@DATEFIRST is fixed at 7 here, while SQL Server reports whatever SET DATEFIRST
                // or the session language chose. @@LANGUAGE and @@LOCK_TIMEOUT below are likewise
                // constants and do not follow SET LANGUAGE or SET LOCK_TIMEOUT as they do in SQL
                // Server.
                case "@@DATEFIRST": t = SqlType.Of("tinyint"); return "7";
                case "@@VERSION": t = new SqlType("nvarchar", 300); return Lit("Microsoft SQL Server stand-in (TDS 7.4, SQLite storage)");
                // @@SERVERNAME and @@SERVICENAME both return one fixed name in this stub, not the
                // name of the machine or instance as in SQL Server.
                case "@@SERVERNAME": case "@@SERVICENAME": t = new SqlType("nvarchar", 128); return Lit("VELREBEX");
                case "@@LANGUAGE": t = new SqlType("nvarchar", 128); return "'us_english'";
                case "@@LOCK_TIMEOUT": return "-1";
                case "@@MAX_CONNECTIONS": return "32767";
                default: throw new SqlError(137, 15, "Must declare the scalar variable \"" + name + "\".");
            }
        }

        string DatePartArg(ScalarExpression e)
        {
            if (e is ColumnReferenceExpression c) return Lit(Conv.Part(c.MultiPartIdentifier.Identifiers.Last().Value));
            if (e is Literal s) return Lit(Conv.Part(s.Value));
            if (e != null) return Lit(Conv.Part(FragmentText(e).Trim()));
            throw new SqlError(1023, 15, "Invalid parameter 1 specified for datepart.");
        }

        string Function(FunctionCall fc, Scope sc, out SqlType t)
        {
            string name = fc.FunctionName.Value.ToLowerInvariant();
            var ps = fc.Parameters;
            t = null;
            if (fc.OverClause != null)
            {
                var oc = fc.OverClause;
                fc.OverClause = null;
                string f;
                try
                {
                    switch (name)
                    {
                        case "row_number": case "rank": case "dense_rank": t = SqlType.Of("bigint"); f = name + "()"; break;
                        case "ntile": t = SqlType.Of("bigint"); f = "ntile(" + Expr(ps[0], sc, out _) + ")"; break;
                        default: f = Function(fc, sc, out t); break;
                    }
                }
                finally { fc.OverClause = oc; }
                var parts = new List<string>();
                if (oc.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", oc.Partitions.Select(x => Expr(x, sc, out _))));
                if (oc.OrderByClause != null) parts.Add(OrderBy(oc.OrderByClause, sc, new List<OutCol>()).Trim());
                return f + " OVER (" + string.Join(" ", parts) + ")";
            }
            string P(int i) => Expr(ps[i], sc, out _);
            string All() => string.Join(", ", ps.Select(p => Expr(p, sc, out _)));
            SqlType T(int i) { Expr(ps[i], sc, out var tt); return tt; }
            switch (name)
            {
                case "count":
                    t = SqlType.Of("int");
                    if (ps.Count == 1 && ps[0] is ColumnReferenceExpression w && w.ColumnType == ColumnType.Wildcard) return "count(*)";
                    return "count(" + (fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + P(0) + ")";
                // COUNT_BIG ignores DISTINCT in this stub, so COUNT_BIG(DISTINCT x) counts every
                // non-null x. SQL Server counts only distinct values, as COUNT(DISTINCT x) does.
                case "count_big": t = SqlType.Of("bigint"); return ps[0] is ColumnReferenceExpression w2 && w2.ColumnType == ColumnType.Wildcard ? "count(*)" : "count(" + P(0) + ")";
                case "sum": case "avg": case "min": case "max":
                    {
                        var x = Expr(ps[0], sc, out var tx);
                        string d = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                        t = tx;
                        if (tx != null && (name == "sum" || name == "avg"))
                        {
                            if (tx.Name == "tinyint" || tx.Name == "smallint" || tx.Name == "bit") t = SqlType.Of("int");
                            if (tx.Name == "decimal") t = new SqlType("decimal", 0, 38, name == "avg" ? Math.Max((byte)6, tx.Scale) : tx.Scale);
                            if (tx.Name == "smallmoney") t = SqlType.Of("money");
                            if (tx.Name == "real") t = SqlType.Of("float");
                        }
                        if (name == "avg" && t != null && t.IsInt) return "CAST(avg(" + d + x + ") AS INTEGER)";
                        return name + "(" + d + x + ")";
                    }
                case "isnull":
                    {
                        var a = Expr(ps[0], sc, out var ta); var b = Expr(ps[1], sc, out var tb);
                        t = ta ?? tb; return "ifnull(" + a + ", " + (ta != null ? "__conv(" + Lit(ta.ToString()) + ", " + b + ")" : b) + ")";
                    }
                case "getdate": case "sysdatetime": case "current_timestamp": t = SqlType.Of("datetime"); return "__getdate()";
                case "getutcdate": case "sysutcdatetime": t = SqlType.Of("datetime"); return "__getutcdate()";
                case "dateadd": { var d = Expr(ps[2], sc, out var td); t = td != null && td.IsDate ? td : SqlType.Of("datetime"); return "__dateadd(" + DatePartArg(ps[0]) + ", " + P(1) + ", " + d + ")"; }
                case "datediff": t = SqlType.Of("int"); return "__datediff(" + DatePartArg(ps[0]) + ", " + P(1) + ", " + P(2) + ")";
                case "datepart": t = SqlType.Of("int"); return "__datepart(" + DatePartArg(ps[0]) + ", " + P(1) + ")";
                case "datename": t = new SqlType("nvarchar", 30); return "__datename(" + DatePartArg(ps[0]) + ", " + P(1) + ")";
                case "year": case "month": case "day": t = SqlType.Of("int"); return "__datepart('" + name + "', " + P(0) + ")";
                case "eomonth": t = SqlType.Of("date"); return "__eomonth(" + P(0) + ")";
                case "isdate": t = SqlType.Of("int"); return "__isdate(" + P(0) + ")";
                case "len": t = SqlType.Of("int"); return "length(rtrim(__str(" + P(0) + ")))";
                case "datalength": t = SqlType.Of("int"); return "__datalength(" + P(0) + ")";
                case "upper": case "lower": case "ltrim": case "rtrim": t = Str(T(0)); return name + "(" + P(0) + ")";
                case "trim": t = Str(T(0)); return "trim(" + P(0) + ")";
                case "substring": t = Str(T(0)); return "substr(__str(" + P(0) + "), " + P(1) + ", " + P(2) + ")";
                case "replace": t = Str(T(0)); return "__replace(" + All() + ")";
                case "charindex": t = SqlType.Of("int"); return "__charindex(" + All() + ")";
                case "patindex": t = SqlType.Of("int"); return "__patindex(" + All() + ")";
                case "space": t = new SqlType("varchar", 8000); return "__replicate(' ', " + P(0) + ")";
                case "replicate": t = Str(T(0)); return "__replicate(" + All() + ")";
                case "reverse": t = Str(T(0)); return "__reverse(" + P(0) + ")";
                case "stuff": t = Str(T(0)); return "__stuff(" + All() + ")";
                case "str": t = new SqlType("varchar", 10); return "__strfn(" + All() + ")";
                case "concat": t = new SqlType("nvarchar", 4000); return "(" + string.Join(" || ", ps.Select(p => "ifnull(__str(" + Expr(p, sc, out _) + "), '')")) + ")";
                case "quotename": t = new SqlType("nvarchar", 258); return "('[' || replace(" + P(0) + ", ']', ']]') || ']')";
                case "char": case "nchar": t = new SqlType(name == "char" ? "char" : "nchar", 1); return "char(" + P(0) + ")";
                case "ascii": case "unicode": t = SqlType.Of("int"); return "unicode(" + P(0) + ")";
                case "abs": case "floor": case "ceiling": case "sign":
                    {
                        var x = Expr(ps[0], sc, out t);
                        return name == "abs" ? "abs(" + x + ")" : "__" + name + "(" + x + ")";
                    }
                case "round": { var x = Expr(ps[0], sc, out t); return "__round(" + x + ", " + P(1) + (ps.Count > 2 ? ", " + P(2) : "") + ")"; }
                case "power": { var x = Expr(ps[0], sc, out t); return "__power(" + x + ", " + P(1) + ")"; }
                case "sqrt": case "square": case "exp": case "log": case "log10": case "rand": case "pi": t = SqlType.Of("float"); return "__" + name + "(" + All() + ")";
                case "newid": case "newsequentialid": t = SqlType.Of("uniqueidentifier"); return "__newid()";
                // XACT_STATE here only tells an open transaction (1) from none (0) by the
                // transaction count. SQL Server also returns -1 when the open transaction can no
                // longer be committed.
                case "xact_state": t = SqlType.Of("smallint"); return TranCount > 0 ? "1" : "0";
                case "string_agg": t = new SqlType("nvarchar", -1); return "group_concat(__str(" + P(0) + "), " + P(1) + ")";
                case "concat_ws": { t = new SqlType("nvarchar", 4000); var sep = P(0); return "(" + string.Join(" || " + sep + " || ", ps.Skip(1).Select(p => "ifnull(__str(" + Expr(p, sc, out _) + "), '')")) + ")"; }
                case "choose": { var parts = ps.Skip(1).Select(p => Expr(p, sc, out _)).ToList(); t = T(1); return "(CASE " + P(0) + string.Concat(parts.Select((x, i) => " WHEN " + (i + 1) + " THEN " + x)) + " END)"; }
                case "isnumeric": t = SqlType.Of("int"); return "__isnumeric(" + P(0) + ")";
                case "scope_identity": t = new SqlType("decimal", 0, 38, 0); return Frame.ScopeIdentity?.ToString() ?? "NULL";
                case "ident_current": t = new SqlType("decimal", 0, 38, 0); return "__ident_current(" + P(0) + ")";
                case "object_id": t = SqlType.Of("int"); return "__object_id(" + All() + ")";
                case "object_name": t = new SqlType("nvarchar", 128); return "__object_name(" + All() + ")";
                case "db_id": t = SqlType.Of("smallint"); return ps.Count == 0 ? "__db_id(NULL)" : "__db_id(" + P(0) + ")";
                case "db_name": t = new SqlType("nvarchar", 128); return ps.Count == 0 ? "__db_name(NULL)" : "__db_name(" + P(0) + ")";
                // SCHEMA_ID and SCHEMA_NAME ignore any argument and always give 1 and dbo in this
                // stub. SQL Server looks up the named schema or id and returns NULL for an unknown
                // one.
                case "schema_id": t = SqlType.Of("int"); return "1";
                case "schema_name": t = new SqlType("nvarchar", 128); return "'dbo'";
                case "columnproperty": t = SqlType.Of("int"); return "__columnproperty(" + All() + ")";
                case "objectproperty": t = SqlType.Of("int"); return "__objectproperty(" + All() + ")";
                case "col_length": t = SqlType.Of("smallint"); return "__col_length(" + All() + ")";
                case "serverproperty": t = new SqlType("nvarchar", 128); return "__serverproperty(" + P(0) + ")";
                // These user functions ignore any argument: the SUSER forms give the session's
                // User value and the rest give dbo. SQL Server resolves the id or name passed to
                // USER_NAME, SUSER_NAME and SUSER_SNAME.
                case "user_name": case "suser_sname": case "suser_name": case "current_user": case "system_user": case "user": t = new SqlType("nvarchar", 128); return Lit(name.StartsWith("suser") ? User : "dbo");
                case "host_name": t = new SqlType("nvarchar", 128); return Lit(HostName ?? "");
                case "app_name": t = new SqlType("nvarchar", 128); return Lit(AppName ?? "");
                case "error_message": t = new SqlType("nvarchar", 4000); return CaughtError == null ? "NULL" : Lit(CaughtError.Message);
                case "error_number": return CaughtError == null ? "NULL" : CaughtError.Number.ToString();
                case "error_severity": return CaughtError == null ? "NULL" : CaughtError.Class.ToString();
                // ERROR_STATE and ERROR_LINE always report 1 for a caught error here, whereas SQL
                // Server gives the error's actual state and the line on which it was raised.
                case "error_state": return CaughtError == null ? "NULL" : "1";
                case "error_line": return CaughtError == null ? "NULL" : "1";
                case "error_procedure": t = new SqlType("nvarchar", 128); return CaughtError == null ? "NULL" : Lit(CaughtError.Proc ?? "");
                case "format": t = new SqlType("nvarchar", 4000); return "__format(" + All() + ")";
                default:
                    {
                        string schema = (fc.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Identifiers.Last().Value;
                        string dbn = (fc.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Count > 1 ? ((MultiPartIdentifierCallTarget)fc.CallTarget).MultiPartIdentifier[0].Value : CurrentDb;
                        if (schema != null && server.FindDatabase(dbn) != null && Meta(dbn).Objects.TryGetValue(schema + "." + fc.FunctionName.Value, out var fo) && fo.Type == "FN")
                        {
                            var body = Statements(Parse(fo.Definition)).OfType<FunctionStatementBody>().First();
                            t = SqlType.FromRef(((ScalarFunctionReturnType)body.ReturnType).DataType);
                            return "__udf(" + Lit(Attach(dbn)) + ", " + Lit(schema + "." + fc.FunctionName.Value) + (ps.Count > 0 ? ", " + All() : "") + ")";
                        }
                        throw new SqlError(195, 15, "'" + fc.FunctionName.Value + "' is not a recognized built-in function name.");
                    }
            }
        }
    }
}
