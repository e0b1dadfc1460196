// Stand-in for Microsoft SQL Server, for running the project here: the TDS 7.4 wire protocol
// (PRELOGIN without encryption, LOGIN7, SQL batches, RPC, transaction manager requests) spoken to SqlClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One client connection: reads TDS messages, hands them to the engine, writes token streams back.</summary>
    class TdsConnection
    {
        const int PacketSize = 4096;
        readonly TcpClient client;
        readonly NetworkStream net;
        readonly Server server;
        Session session;
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public TdsConnection(Server server, TcpClient client)
        {
            this.server = server; this.client = client; net = client.GetStream();
            client.NoDelay = true;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    int type; byte[] msg = ReadMessage(out type, out int status);
                    if (msg == null) break;
                    if ((status & 0x18) != 0 && session != null) session.Reset((status & 0x08) != 0);
                    var w = new TokenWriter();
                    try { Handle(type, msg, w); }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("internal: " + ex);
                        w = new TokenWriter();
                        w.Error(ex is SqlError se ? se : new SqlError(50000, 16, ex.Message));
                        w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                    }
                    if (type == 0x06) continue;
                    Send(0x04, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally { try { session?.Dispose(); } catch { } client.Close(); }
        }

        byte[] ReadMessage(out int type, out int status)
        {
            var ms = new MemoryStream(); type = 0; status = -1;
            var head = new byte[8];
            while (true)
            {
                if (!ReadFull(head, 8)) return null;
                type = head[0]; if (status < 0) status = head[1];
                int len = (head[2] << 8) | head[3];
                var body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((head[1] & 1) != 0) break;
            }
            return ms.ToArray();
        }

        bool ReadFull(byte[] b, int n)
        {
            int off = 0;
            while (off < n) { int r = net.Read(b, off, n - off); if (r <= 0) return false; off += r; }
            return true;
        }

        void Send(int type, byte[] data)
        {
            int off = 0; byte id = 1;
            do
            {
                int n = Math.Min(PacketSize - 8, data.Length - off);
                var p = new byte[n + 8];
                p[0] = (byte)type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                net.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            net.Flush();
        }

        void Handle(int type, byte[] msg, TokenWriter w)
        {
            switch (type)
            {
                case 0x12: PreLogin(w); break;
                case 0x10: Login(msg, w); break;
                case 0x01:
                    {
                        int p = SkipHeaders(msg);
                        string sql = Encoding.Unicode.GetString(msg, p, msg.Length - p);
                        session.RunBatch(sql, w);
                        break;
                    }
                case 0x03: Rpc(msg, w); break;
                case 0x0E: TransactionManager(msg, w); break;
                // Attention only gets a DONE with the attention bit (0x20). SQL Server also stops
                // the request still running. Here messages are handled one at a time, so that
                // request has already finished.
                case 0x06: w.Done(0xFD, 0x20, 0, 0); Send(4, w.ToArray()); break;
                default: throw new SqlError(50000, 16, "unsupported TDS message " + type);
            }
        }

        static int SkipHeaders(byte[] msg)
        {
            if (msg.Length < 4) return 0;
            int total = BitConverter.ToInt32(msg, 0);
            return total >= 4 && total <= msg.Length ? total : 0;
        }

        void PreLogin(TokenWriter w)
        {
            var opts = new List<(byte, byte[])> {
                (0, new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
                (3, new byte[4]), (4, new byte[] { 0 }) };
            int off = opts.Count * 5 + 1;
            var head = new MemoryStream(); var data = new MemoryStream();
            foreach (var (tok, val) in opts)
            {
                head.WriteByte(tok); head.WriteByte((byte)(off >> 8)); head.WriteByte((byte)off);
                head.WriteByte((byte)(val.Length >> 8)); head.WriteByte((byte)val.Length);
                data.Write(val, 0, val.Length); off += val.Length;
            }
            head.WriteByte(0xFF);
            w.Raw(head.ToArray()); w.Raw(data.ToArray());
        }

        void Login(byte[] m, TokenWriter w)
        {
            string Str(int at) { int o = BitConverter.ToUInt16(m, at), n = BitConverter.ToUInt16(m, at + 2); return Encoding.Unicode.GetString(m, o, n * 2); }
            string user = Str(40), app = Str(48), db = Str(68), host = Str(36);
            if ((m[25] & 0x80) != 0)
            {   // integrated (Windows) security: this stand-in has only SQL logins
                w.Error(new SqlError(18452, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication."));
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                return;
            }
            // the password is sent with each byte's halves swapped and XORed with 0xA5
            byte[] pwd = new byte[BitConverter.ToUInt16(m, 46) * 2];
            for (int i = 0; i < pwd.Length; i++) { int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5; pwd[i] = (byte)((b << 4 | b >> 4) & 0xFF); }
            // Only the login sa with server.SaPassword is accepted, unlike SQL Server, which
            // checks against all logins it has defined.
            if (!user.Equals("sa", StringComparison.OrdinalIgnoreCase) || Encoding.Unicode.GetString(pwd) != server.SaPassword)
            {
                w.Error(new SqlError(18456, 14, "Login failed for user '" + user + "'."));
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                return;
            }
            session = new Session(server, user, app, host);
            session.Killed = () => { try { client.Close(); } catch { } };
            if (string.IsNullOrEmpty(db)) db = "master";
            try { session.UseDatabase(db); session.LoginDb = session.CurrentDb; }
            catch (SqlError)
            {
                w.Error(new SqlError(4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed."));
                w.Error(new SqlError(18456, 14, "Login failed for user '" + user + "'."));
                w.Done(0xFD, TokenWriter.DoneError, 0, 0);
                return;
            }
            w.EnvChange(1, session.CurrentDb, "master");
            w.EnvChangeBytes(7, Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            w.LoginAck();
            // The packet size is always 4096, whatever size the client asked for in LOGIN7. SQL
            // Server takes the client's requested size within its limits.
            w.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            if ((m[27] & 0x10) != 0) { w.Byte(0xAE); w.Byte(0xFF); } // FEATUREEXTACK: no features
            w.Done(0xFD, 0, 0, 0);
        }

        void TransactionManager(byte[] msg, TokenWriter w)
        {
            int p = SkipHeaders(msg);
            int req = BitConverter.ToUInt16(msg, p);
            switch (req)
            {
                case 5: session.BeginTran(w); break;           // TM_BEGIN_XACT
                case 7: session.CommitTran(w); break;           // TM_COMMIT_XACT
                case 8: session.RollbackTran(w, false); break; // TM_ROLLBACK_XACT
                // TM_SAVE_XACT is ignored, so no savepoint exists for a later rollback to return
                // to, unlike SQL Server. Any other request type also gets only a DONE.
                case 9: break;                                  // TM_SAVE_XACT
                default: break;
            }
            w.Done(0xFD, 0, 0, 0);
        }

        void Rpc(byte[] m, TokenWriter w)
        {
            int p = SkipHeaders(m);
            while (p < m.Length)
            {
                string name; int nameLen = BitConverter.ToUInt16(m, p); p += 2;
                if (nameLen == 0xFFFF) { int id = BitConverter.ToUInt16(m, p); p += 2; name = ProcIdName(id); }
                else { name = Encoding.Unicode.GetString(m, p, nameLen * 2); p += nameLen * 2; }
                // The option flags are skipped, so requests such as WITH RECOMPILE or no-metadata
                // have no effect, unlike SQL Server.
                p += 2; // option flags
                var args = new List<RpcParam>();
                while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF && m[p] != 0xFE)
                {
                    var a = new RpcParam();
                    int nl = m[p++]; a.Name = Encoding.Unicode.GetString(m, p, nl * 2); p += nl * 2;
                    a.Status = m[p++];
                    a.Value = ReadTypedValue(m, ref p, out a.Type);
                    args.Add(a);
                }
                session.RunRpc(name, args, w, p >= m.Length);
                if (p < m.Length) p++;
            }
        }

        static string ProcIdName(int id)
        {
            switch (id)
            {
                case 10: return "sp_executesql";
                case 11: return "sp_prepare";
                case 12: return "sp_execute";
                case 13: return "sp_prepexec";
                case 15: return "sp_unprepare";
                default: return "sp_proc" + id;
            }
        }

        /// <summary>Reads TYPE_INFO and a value of an RPC parameter; returns the value as .NET object (null for NULL).</summary>
        public static object ReadTypedValue(byte[] m, ref int p, out SqlType t)
        {
            int tt = m[p++];
            switch (tt)
            {
                case 0x1F: t = SqlType.Of("int"); return null;
                case 0x30: t = SqlType.Of("tinyint"); return (int)m[p++];
                case 0x32: t = SqlType.Of("bit"); return m[p++] != 0;
                case 0x34: t = SqlType.Of("smallint"); p += 2; return (int)BitConverter.ToInt16(m, p - 2);
                case 0x38: t = SqlType.Of("int"); p += 4; return BitConverter.ToInt32(m, p - 4);
                case 0x7F: t = SqlType.Of("bigint"); p += 8; return BitConverter.ToInt64(m, p - 8);
                case 0x3B: t = SqlType.Of("real"); p += 4; return (double)BitConverter.ToSingle(m, p - 4);
                case 0x3E: t = SqlType.Of("float"); p += 8; return BitConverter.ToDouble(m, p - 8);
                case 0x3D: t = SqlType.Of("datetime"); return ReadFixed(m, ref p, 0x6F, 8);
                case 0x3A: t = SqlType.Of("datetime"); return ReadFixed(m, ref p, 0x6F, 4);
                case 0x3C: t = SqlType.Of("money"); return ReadFixed(m, ref p, 0x6E, 8);
                case 0x7A: t = SqlType.Of("smallmoney"); return ReadFixed(m, ref p, 0x6E, 4);
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                    {
                        int max = m[p++];
                        t = tt == 0x24 ? SqlType.Of("uniqueidentifier") : tt == 0x68 ? SqlType.Of("bit") : tt == 0x6D ? SqlType.Of(max == 4 ? "real" : "float")
                          : tt == 0x6E ? SqlType.Of(max == 4 ? "smallmoney" : "money") : tt == 0x6F ? SqlType.Of("datetime")
                          : SqlType.Of(max == 8 ? "bigint" : max == 2 ? "smallint" : max == 1 ? "tinyint" : "int");
                        int len = m[p++];
                        if (len == 0) return null;
                        return ReadFixed(m, ref p, tt, len);
                    }
                case 0x37: case 0x3F: case 0x6A: case 0x6C:
                    {
                        p++; byte prec = m[p++], scale = m[p++];
                        t = new SqlType("decimal", 0, prec, scale);
                        int len = m[p++];
                        if (len == 0) return null;
                        bool pos = m[p] == 1;
                        var mag = new byte[16]; Buffer.BlockCopy(m, p + 1, mag, 0, len - 1); p += len;
                        var bi = new System.Numerics.BigInteger(mag, true);
                        decimal d = (decimal)bi; for (int i = 0; i < scale; i++) d /= 10m;
                        return pos ? d : -d;
                    }
                case 0x28:
                    {
                        t = SqlType.Of("date"); int len = m[p++]; if (len == 0) return null;
                        int days = m[p] | (m[p + 1] << 8) | (m[p + 2] << 16); p += 3;
                        return new DateTime(1, 1, 1).AddDays(days);
                    }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = m[p++]; int len = m[p++];
                        // A datetimeoffset (0x2B) is read as a plain datetime and its offset bytes
                        // are skipped by p += len. SQL Server keeps the offset.
                        t = SqlType.Of(tt == 0x29 ? "time" : "datetime");
                        if (len == 0) return null;
                        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long ticks = 0; for (int i = tl - 1; i >= 0; i--) ticks = (ticks << 8) | m[p + i];
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        DateTime d = new DateTime(1900, 1, 1);
                        if (tt != 0x29) { int days = m[p + tl] | (m[p + tl + 1] << 8) | (m[p + tl + 2] << 16); d = new DateTime(1, 1, 1).AddDays(days); }
                        p += len;
                        return d.AddTicks(ticks);
                    }
                case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = BitConverter.ToUInt16(m, p); p += 2;
                        bool isChar = tt != 0xA5 && tt != 0xAD, uni = tt == 0xE7 || tt == 0xEF;
                        // The five collation bytes are skipped, and single-byte text is always
                        // decoded as Latin1. SQL Server decodes it with the code page of the given
                        // collation.
                        if (isChar) p += 5;
                        t = isChar ? new SqlType(uni ? "nvarchar" : "varchar", max == 0xFFFF ? -1 : (uni ? max / 2 : max)) : new SqlType("varbinary", max == 0xFFFF ? -1 : max);
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(m, p); p += 8;
                            if (total == ulong.MaxValue) return null;
                            var ms = new MemoryStream();
                            while (true) { int cl = BitConverter.ToInt32(m, p); p += 4; if (cl == 0) break; ms.Write(m, p, cl); p += cl; }
                            data = ms.ToArray();
                        }
                        else
                        {
                            int len = BitConverter.ToUInt16(m, p); p += 2;
                            if (len == 0xFFFF) return null;
                            data = new byte[len]; Buffer.BlockCopy(m, p, data, 0, len); p += len;
                        }
                        if (!isChar) return data;
                        return uni ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        p += 4; if (tt != 0x22) p += 5;
                        t = tt == 0x22 ? new SqlType("varbinary", -1) : new SqlType(tt == 0x63 ? "nvarchar" : "varchar", -1);
                        int len = BitConverter.ToInt32(m, p); p += 4;
                        if (len == -1) return null;
                        var data = new byte[len]; Buffer.BlockCopy(m, p, data, 0, len); p += len;
                        if (tt == 0x22) return data;
                        return tt == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                    }
                // Other parameter types throw here, such as xml, sql_variant and table-valued
                // parameters. SQL Server accepts them.
                default: throw new SqlError(8016, 16, "The incoming RPC parameter type 0x" + tt.ToString("X2") + " is not supported.");
            }
        }

        static object ReadFixed(byte[] m, ref int p, int tt, int len)
        {
            int s = p; p += len;
            switch (tt)
            {
                case 0x24: { var b = new byte[16]; Buffer.BlockCopy(m, s, b, 0, 16); return new Guid(b); }
                case 0x26: return len == 8 ? (object)BitConverter.ToInt64(m, s) : len == 4 ? BitConverter.ToInt32(m, s) : len == 2 ? (int)BitConverter.ToInt16(m, s) : (int)m[s];
                case 0x68: return m[s] != 0;
                case 0x6D: return len == 4 ? (double)BitConverter.ToSingle(m, s) : BitConverter.ToDouble(m, s);
                case 0x6E:
                    {
                        long v = len == 4 ? BitConverter.ToInt32(m, s) : ((long)BitConverter.ToInt32(m, s) << 32) | BitConverter.ToUInt32(m, s + 4);
                        return v / 10000m;
                    }
                case 0x6F:
                    if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, s)).AddMinutes(BitConverter.ToUInt16(m, s + 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, s)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, s + 4) * 10 / 3.0));
            }
            throw new SqlError(8016, 16, "bad type");
        }
    }

    class RpcParam { public string Name; public int Status; public SqlType Type; public object Value; }

    /// <summary>Builds a TDS token stream.</summary>
    class TokenWriter
    {
        public const int DoneMore = 1, DoneError = 2, DoneCount = 0x10;
        readonly MemoryStream ms = new MemoryStream();
        public byte[] ToArray() => ms.ToArray();
        public void Reset(byte[] b) { ms.SetLength(0); Raw(b); }
        public void Raw(byte[] b) => ms.Write(b, 0, b.Length);
        public void Byte(int b) => ms.WriteByte((byte)b);
        public void U16(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
        public void I32(int v) => Raw(BitConverter.GetBytes(v));
        public void I64(long v) => Raw(BitConverter.GetBytes(v));
        public void BVarChar(string s) { s ??= ""; Byte(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { s ??= ""; U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(int type, string nv, string ov)
        {
            var b = new TokenWriter(); b.Byte(type); b.BVarChar(nv); b.BVarChar(ov);
            var d = b.ToArray(); Byte(0xE3); U16(d.Length); Raw(d);
        }
        public void EnvChangeBytes(int type, byte[] nv, byte[] ov)
        {
            Byte(0xE3); U16(3 + nv.Length + ov.Length); Byte(type); Byte(nv.Length); Raw(nv); Byte(ov.Length); Raw(ov);
        }
        public void LoginAck()
        {
            var b = new TokenWriter();
            b.Byte(1); b.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); b.BVarChar("Microsoft SQL Server"); b.Raw(new byte[] { 16, 0, 0x03, 0xE8 });
            var d = b.ToArray(); Byte(0xAD); U16(d.Length); Raw(d);
        }
        public void Done(int token, int status, int curCmd, long count)
        {
            Byte(token); U16(status); U16(curCmd); I64(count);
        }
        public void Error(SqlError e) => Message(0xAA, e.Number, e.Class, e.Message, e.Proc, e.Line);
        public void Info(string msg) => Message(0xAB, 0, 0, msg, "", 1);
        void Message(int token, int number, int cls, string msg, string proc, int line)
        {
            var b = new TokenWriter();
            // Every message carries the same server name and a state of 1. SQL Server sends its
            // own instance name and a state that varies by error.
            b.I32(number); b.Byte(1); b.Byte(cls); b.UsVarChar(msg); b.BVarChar("VELREBEX"); b.BVarChar(proc ?? ""); b.I32(line);
            var d = b.ToArray(); Byte(token); U16(d.Length); Raw(d);
        }
        public void ReturnStatus(int v) { Byte(0x79); I32(v); }
        public void ReturnValue(int ordinal, string name, SqlType t, object v)
        {
            Byte(0xAC); U16(ordinal); BVarChar(name); Byte(1); I32(0); U16(0);
            TypeInfo(t); Value(t, v);
        }

        public void ColMetadata(IList<OutCol> cols)
        {
            Byte(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                I32(0); U16(0x0001 | 0x0008); TypeInfo(c.Type); BVarChar(c.Name);
            }
        }
        public void Row(IList<OutCol> cols, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, row[i]);
        }

        public void TypeInfo(SqlType t)
        {
            switch (t.Wire)
            {
                case 0x26: Byte(0x26); Byte(t.FixedLen); break;
                case 0x68: Byte(0x68); Byte(1); break;
                case 0x6A: Byte(0x6A); Byte(17); Byte(t.Precision == 0 ? 18 : t.Precision); Byte(t.Scale); break;
                case 0x6E: Byte(0x6E); Byte(t.FixedLen); break;
                case 0x6D: Byte(0x6D); Byte(t.FixedLen); break;
                case 0x6F: Byte(0x6F); Byte(8); break;
                case 0x28: Byte(0x28); break;
                case 0x24: Byte(0x24); Byte(16); break;
                case 0xE7: Byte(0xE7); U16(t.IsMax ? 0xFFFF : Math.Min(8000, Math.Max(2, t.Length * 2))); Raw(TdsConnection.Collation); break;
                case 0xA5: Byte(0xA5); U16(t.IsMax ? 0xFFFF : Math.Min(8000, Math.Max(1, t.Length))); break;
            }
        }

        public void Value(SqlType t, object v)
        {
            if (v is DBNull) v = null;
            switch (t.Wire)
            {
                case 0x26:
                    if (v == null) { Byte(0); break; }
                    Byte(t.FixedLen);
                    long l = Convert.ToInt64(v);
                    if (t.FixedLen == 8) I64(l); else if (t.FixedLen == 4) I32((int)l); else if (t.FixedLen == 2) U16((int)l); else Byte((int)l);
                    break;
                case 0x68: if (v == null) Byte(0); else { Byte(1); Byte((bool)v ? 1 : 0); } break;
                case 0x6A:
                    {
                        if (v == null) { Byte(0); break; }
                        decimal d = Math.Round((decimal)v, t.Scale);
                        var bi = new System.Numerics.BigInteger(Math.Abs(d) * Pow10(t.Scale));
                        var mag = new byte[16]; var bb = bi.ToByteArray(true, false); Buffer.BlockCopy(bb, 0, mag, 0, Math.Min(16, bb.Length));
                        Byte(17); Byte(d < 0 ? 0 : 1); Raw(mag);
                        break;
                    }
                case 0x6E:
                    {
                        if (v == null) { Byte(0); break; }
                        long x = (long)Math.Round((decimal)v * 10000m);
                        if (t.FixedLen == 4) { Byte(4); I32((int)x); }
                        else { Byte(8); I32((int)(x >> 32)); I32((int)(x & 0xFFFFFFFF)); }
                        break;
                    }
                case 0x6D:
                    if (v == null) { Byte(0); break; }
                    if (t.FixedLen == 4) { Byte(4); Raw(BitConverter.GetBytes((float)(double)v)); } else { Byte(8); Raw(BitConverter.GetBytes((double)v)); }
                    break;
                case 0x6F:
                    {
                        if (v == null) { Byte(0); break; }
                        var d = (DateTime)v; var b = new DateTime(1900, 1, 1);
                        int days = (int)Math.Floor((d - b).TotalDays);
                        var tod = d - b.AddDays(days);
                        Byte(8); I32(days); I32((int)Math.Round(tod.TotalMilliseconds * 0.3));
                        break;
                    }
                case 0x28:
                    {
                        if (v == null) { Byte(0); break; }
                        int days = (int)(((DateTime)v).Date - new DateTime(1, 1, 1)).TotalDays;
                        Byte(3); Byte(days); Byte(days >> 8); Byte(days >> 16);
                        break;
                    }
                case 0x24: if (v == null) Byte(0); else { Byte(16); Raw(((Guid)v).ToByteArray()); } break;
                case 0xE7:
                    {
                        byte[] b = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                        if (t.IsMax) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Raw(b); }
                        break;
                    }
                case 0xA5:
                    {
                        var b = (byte[])v;
                        if (t.IsMax) Plp(b); else if (b == null) U16(0xFFFF); else { U16(b.Length); Raw(b); }
                        break;
                    }
            }
        }
        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }
        void Plp(byte[] b)
        {
            if (b == null) { I64(-1); return; }
            I64(b.Length);
            if (b.Length > 0) { I32(b.Length); Raw(b); }
            I32(0);
        }
    }
}
