// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Smo / .Common). The
// served SMO package works only over Microsoft.Data.SqlClient with Windows native libraries, and
// its ServerConnection does not take the System.Data.SqlClient connection the code passes. This
// keeps the members the installer and the database configurator call, and sends their work as
// T-SQL through that connection: KillAllProcesses kills the database's sessions found in
// master.dbo.sysprocesses, SqlRestore runs RESTORE DATABASE ... FROM DISK ... WITH MOVE, REPLACE,
// STATS, and Information.RootDirectory is read from SERVERPROPERTY('InstanceDefaultDataPath').
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        public ServerConnection(SqlConnection sqlConnection) { SqlConnectionObject = sqlConnection; }
        public SqlConnection SqlConnectionObject { get; }

        internal SqlCommand Command(string sql)
        {
            if (SqlConnectionObject.State != ConnectionState.Open) SqlConnectionObject.Open();
            // Statements here never time out (a CommandTimeout of 0); SMO's ServerConnection
            // instead applies its StatementTimeout, which defaults to 600 seconds.
            return new SqlCommand(sql, SqlConnectionObject) { CommandTimeout = 0 };
        }
    }

    public class ServerMessageEventArgs : EventArgs
    {
        public ServerMessageEventArgs(SqlError error) { Error = error; }
        public SqlError Error { get; }
    }
    public delegate void ServerMessageEventHandler(object sender, ServerMessageEventArgs e);
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    public class Server
    {
        public Server(ServerConnection serverConnection) { ConnectionContext = serverConnection; Information = new Information(this); }
        public ServerConnection ConnectionContext { get; }
        public Information Information { get; }

        /// <summary>Ends every session connected to the database except this one.</summary>
        public void KillAllProcesses(string databaseName)
        {
            List<short> spids = new List<short>();
            SqlCommand find = ConnectionContext.Command("SELECT spid FROM master.dbo.sysprocesses WHERE dbid = DB_ID(@db) AND spid <> @@SPID");
            find.Parameters.AddWithValue("@db", databaseName);
            using (SqlDataReader r = find.ExecuteReader())
                while (r.Read()) spids.Add(Convert.ToInt16(r[0]));
            foreach (short spid in spids)
                ConnectionContext.Command("KILL " + spid).ExecuteNonQuery();
        }
    }

    public class Information
    {
        readonly Server server;
        internal Information(Server server) { this.server = server; }

        /// <summary>The instance's root folder: the parent of its default data folder.</summary>
        public string RootDirectory
        {
            get
            {
                object path = server.ConnectionContext.Command("SELECT CONVERT(nvarchar(4000), SERVERPROPERTY('InstanceDefaultDataPath'))").ExecuteScalar();
                string data = (path as string ?? "").TrimEnd('\\', '/');
                int cut = Math.Max(data.LastIndexOf('\\'), data.LastIndexOf('/'));
                return cut > 0 ? data.Substring(0, cut) : data;
            }
        }
    }

    public enum RestoreActionType { Database }
    public enum DeviceType { File }

    /// <summary>Named only by an alias in the code.</summary>
    public class BackupDevice { }

    public class RelocateFile
    {
        public RelocateFile(string logicalFileName, string physicalFileName) { LogicalFileName = logicalFileName; PhysicalFileName = physicalFileName; }
        public string LogicalFileName { get; set; }
        public string PhysicalFileName { get; set; }
    }

    public class BackupDeviceItem
    {
        public BackupDeviceItem(string name, DeviceType deviceType) { Name = name; DeviceType = deviceType; }
        public string Name { get; }
        public DeviceType DeviceType { get; }
    }

    public class BackupDeviceList : List<BackupDeviceItem>
    {
        public void AddDevice(string name, DeviceType deviceType) { Add(new BackupDeviceItem(name, deviceType)); }
    }

    public class PercentCompleteEventArgs : EventArgs
    {
        public PercentCompleteEventArgs(int percent) { Percent = percent; }
        public int Percent { get; }
    }
    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public class Restore
    {
        public RestoreActionType Action { get; set; }
        public BackupDeviceList Devices { get; } = new BackupDeviceList();
        public List<RelocateFile> RelocateFiles { get; } = new List<RelocateFile>();
        public string Database { get; set; }
        public bool NoRecovery { get; set; }
        public bool ReplaceDatabase { get; set; }
        public int PercentCompleteNotification { get; set; }

        public event PercentCompleteEventHandler PercentComplete;
        public event ServerMessageEventHandler Complete;

        /// <summary>Runs RESTORE DATABASE on the server; its "N percent processed" messages raise PercentComplete, the end raises Complete.</summary>
        public void SqlRestore(Server srv)
        {
            SqlCommand cmd = srv.ConnectionContext.Command("");
            StringBuilder sql = new StringBuilder("RESTORE DATABASE @database FROM ");
            cmd.Parameters.AddWithValue("@database", Database);
            for (int i = 0; i < Devices.Count; i++)
            {
                sql.Append(i > 0 ? ", " : "").Append("DISK = @device").Append(i);
                cmd.Parameters.AddWithValue("@device" + i, Devices[i].Name);
            }
            sql.Append(" WITH ");
            for (int i = 0; i < RelocateFiles.Count; i++)
            {
                sql.Append("MOVE @logical").Append(i).Append(" TO @physical").Append(i).Append(", ");
                cmd.Parameters.AddWithValue("@logical" + i, RelocateFiles[i].LogicalFileName);
                cmd.Parameters.AddWithValue("@physical" + i, RelocateFiles[i].PhysicalFileName);
            }
            if (ReplaceDatabase) sql.Append("REPLACE, ");
            sql.Append(NoRecovery ? "NORECOVERY" : "RECOVERY");
            if (PercentCompleteNotification > 0) sql.Append(", STATS = ").Append(PercentCompleteNotification);
            cmd.CommandText = sql.ToString();

            SqlError last = null;
            SqlInfoMessageEventHandler progress = (s, e) =>
            {
                foreach (SqlError err in e.Errors)
                {
                    Match m = Regex.Match(err.Message, @"^(\d+) percent processed");
                    if (m.Success) PercentComplete?.Invoke(this, new PercentCompleteEventArgs(int.Parse(m.Groups[1].Value)));
                    else last = err;
                }
            };
            SqlConnection conn = srv.ConnectionContext.SqlConnectionObject;
            conn.InfoMessage += progress;
            // A failed restore reaches the caller as the SqlException thrown by ExecuteNonQuery,
            // and Complete is not raised. SMO would wrap the failure in a
            // FailedOperationException.
            try { cmd.ExecuteNonQuery(); }
            finally { conn.InfoMessage -= progress; }
            Complete?.Invoke(this, new ServerMessageEventArgs(last));
        }
    }
}
