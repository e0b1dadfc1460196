// Stand-in for Microsoft SQL Server, for running the project here: the server (databases as SQLite files in the
// data folder) and the catalog of each database (tables, columns with SQL Server types, procedures, synonyms, schemas).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    class ColMeta
    {
        public string Name; public SqlType Type; public bool Nullable = true, Identity, Pk; public long Seed = 1, Incr = 1; public int Id; public string Default;
    }

    class TableMeta
    {
        public string Db, Schema, Name, Kind = "U"; public int ObjectId; public List<ColMeta> Cols = new List<ColMeta>();
        public string SqlName;  // full SQLite reference, e.g. "ValnoLor"."Inv.X"
        public ColMeta Col(string n) => Cols.FirstOrDefault(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase));
        public ColMeta IdentityCol => Cols.FirstOrDefault(c => c.Identity);
    }

    class ObjMeta { public int Id; public string Schema, Name, Type, Definition, Target; }

    class DbMeta
    {
        public string Name; public int DbId;
        public Dictionary<string, TableMeta> Tables = new Dictionary<string, TableMeta>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, ObjMeta> Objects = new Dictionary<string, ObjMeta>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, int> Schemas = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    }

    class Server
    {
        public readonly string DataDir; public int Port; public string SaPassword;
        readonly object gate = new object();
        readonly Dictionary<string, DbMeta> metas = new Dictionary<string, DbMeta>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, long> identities = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        public readonly List<Session> Sessions = new List<Session>();
        int nextSpid = 51;

        public Server(string dataDir)
        {
            DataDir = Path.GetFullPath(dataDir); Directory.CreateDirectory(DataDir);
            if (!File.Exists(DbFile("master"))) CreateDatabaseFile("master");
        }

        public int NewSpid() { lock (gate) return nextSpid++; }
        public string DbFile(string name) => Path.Combine(DataDir, name + ".sqlite");

        /// <summary>Canonical name of an existing database, or null.</summary>
        public string FindDatabase(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            // The name tempdb resolves to master in this stub, so tempdb objects share master's
            // file and catalog. SQL Server keeps tempdb as a separate system database and
            // recreates it empty on every restart.
            if (name.Equals("tempdb", StringComparison.OrdinalIgnoreCase)) return "master";
            foreach (var f in Directory.GetFiles(DataDir, "*.sqlite"))
            {
                var n = Path.GetFileNameWithoutExtension(f);
                if (n.Equals(name, StringComparison.OrdinalIgnoreCase)) return n;
            }
            return null;
        }

        public List<string> DatabaseNames() => Directory.GetFiles(DataDir, "*.sqlite").Select(Path.GetFileNameWithoutExtension).OrderBy(DbId).ToList();

        public int DbId(string name)
        {
            if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return 1;
            var f = DbFile(name) + ".id";
            if (File.Exists(f)) return int.Parse(File.ReadAllText(f).Trim());
            return 0;
        }

        public void CreateDatabaseFile(string name)
        {
            lock (gate)
            {
                using (var c = new SqliteConnection("Data Source=" + DbFile(name) + ";Pooling=False"))
                {
                    c.Open();
                    Exec(c, "PRAGMA journal_mode=WAL;" +
                        "CREATE TABLE IF NOT EXISTS __objects(object_id INTEGER PRIMARY KEY, schema_name TEXT COLLATE NOCASE, name TEXT COLLATE NOCASE, type TEXT, definition TEXT, target TEXT, create_date TEXT);" +
                        "CREATE TABLE IF NOT EXISTS __columns(object_id INTEGER, column_id INTEGER, name TEXT COLLATE NOCASE, type TEXT, is_nullable INTEGER, is_identity INTEGER, seed INTEGER, incr INTEGER, is_pk INTEGER, default_sql TEXT);" +
                        "CREATE TABLE IF NOT EXISTS __schemas(schema_id INTEGER PRIMARY KEY, name TEXT COLLATE NOCASE UNIQUE);" +
                        "INSERT OR IGNORE INTO __schemas VALUES (1,'dbo'),(2,'guest'),(3,'INFORMATION_SCHEMA'),(4,'sys');" +
                        "INSERT OR IGNORE INTO __objects(object_id, name) VALUES (1000000, NULL);");
                }
                if (!name.Equals("master", StringComparison.OrdinalIgnoreCase) && !File.Exists(DbFile(name) + ".id"))
                {
                    int max = 4;
                    foreach (var f in Directory.GetFiles(DataDir, "*.sqlite.id")) max = Math.Max(max, int.Parse(File.ReadAllText(f).Trim()));
                    File.WriteAllText(DbFile(name) + ".id", (max + 1).ToString());
                }
                Invalidate(name);
            }
        }

        public void DropDatabaseFiles(string name)
        {
            lock (gate)
            {
                SqliteConnection.ClearAllPools();
                foreach (var ext in new[] { "", "-wal", "-shm", ".id" }) { var f = DbFile(name) + ext; if (File.Exists(f)) File.Delete(f); }
                Invalidate(name);
            }
        }

        public static void Exec(SqliteConnection c, string sql)
        {
            using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        public void Invalidate(string db)
        {
            lock (gate)
            {
                metas.Remove(db);
                foreach (var k in identities.Keys.Where(k => k.StartsWith(db + "|", StringComparison.OrdinalIgnoreCase)).ToList()) identities.Remove(k);
            }
        }

        /// <summary>The catalog of a database, read through an attached connection.</summary>
        public DbMeta Meta(string db, SqliteConnection c)
        {
            lock (gate) { if (metas.TryGetValue(db, out var m)) return m; }
            var meta = new DbMeta { Name = db, DbId = DbId(db) };
            string q = "\"" + db + "\".";
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT schema_id, name FROM " + q + "__schemas";
                using (var r = cmd.ExecuteReader()) while (r.Read()) meta.Schemas[r.GetString(1)] = (int)r.GetInt64(0);
                cmd.CommandText = "SELECT object_id, schema_name, name, type, definition, target FROM " + q + "__objects WHERE name IS NOT NULL";
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        var o = new ObjMeta { Id = (int)r.GetInt64(0), Schema = r.GetString(1), Name = r.GetString(2), Type = r.GetString(3), Definition = r.IsDBNull(4) ? null : r.GetString(4), Target = r.IsDBNull(5) ? null : r.GetString(5) };
                        meta.Objects[o.Schema + "." + o.Name] = o;
                        if (o.Type == "U")
                            meta.Tables[o.Schema + "." + o.Name] = new TableMeta { Db = db, Schema = o.Schema, Name = o.Name, ObjectId = o.Id, SqlName = "\"" + db + "\".\"" + SqliteName(o.Schema, o.Name) + "\"" };
                    }
                cmd.CommandText = "SELECT c.object_id, c.column_id, c.name, c.type, c.is_nullable, c.is_identity, c.seed, c.incr, c.is_pk, c.default_sql FROM " + q + "__columns c ORDER BY c.object_id, c.column_id";
                var byId = meta.Tables.Values.ToDictionary(t => t.ObjectId);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        if (byId.TryGetValue((int)r.GetInt64(0), out var t))
                            t.Cols.Add(new ColMeta { Id = (int)r.GetInt64(1), Name = r.GetString(2), Type = SqlType.Parse(r.GetString(3)), Nullable = r.GetInt64(4) != 0, Identity = r.GetInt64(5) != 0, Seed = r.GetInt64(6), Incr = r.GetInt64(7), Pk = r.GetInt64(8) != 0, Default = r.IsDBNull(9) ? null : r.GetString(9) });
            }
            lock (gate) metas[db] = meta;
            return meta;
        }

        public static string SqliteName(string schema, string name) => schema.Equals("dbo", StringComparison.OrdinalIgnoreCase) ? name : schema + "." + name;

        /// <summary>Makes sure the identity counter of a table is loaded (max of the column, or seed - incr).</summary>
        public void EnsureIdentity(TableMeta t, SqliteConnection c)
        {
            var col = t.IdentityCol; if (col == null) return;
            string key = t.Db + "|" + t.Schema + "." + t.Name;
            lock (gate) if (identities.ContainsKey(key)) return;
            object max;
            using (var cmd = c.CreateCommand()) { cmd.CommandText = "SELECT max(\"" + col.Name + "\") FROM " + t.SqlName; max = cmd.ExecuteScalar(); }
            // Once the cached counter is cleared, it is rebuilt from the column's current maximum.
            // Values freed by deleting the highest rows can then be given out again. SQL Server
            // keeps its identity counter and does not reuse values after a delete.
            lock (gate) if (!identities.ContainsKey(key)) identities[key] = max is long l ? l : col.Seed - col.Incr;
        }

        public long NextIdentity(string db, string table, long incr)
        {
            lock (gate) { string key = db + "|" + table; return identities[key] = identities[key] + incr; }
        }

        public void SetIdentity(string db, string table, long value) { lock (gate) identities[db + "|" + table] = value; }
        public long? CurrentIdentity(string db, string table) { lock (gate) return identities.TryGetValue(db + "|" + table, out var v) ? v : (long?)null; }
    }
}
