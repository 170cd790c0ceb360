// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// The TDS 7.x wire protocol as SqlClient uses it: pre-login (no encryption), LOGIN7, SQL batches,
// RPC (procedures by name, sp_executesql), attention, reset-connection; result tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStub
{
    sealed class Column { public string Name; public SqlT Type; public Column(string n, SqlT t) { Name = n; Type = t; } }

    interface ISink
    {
        void Result(List<Column> cols, List<object[]> rows, bool inProc);
        void Done(bool inProc, long? count, ushort cmd);
        void ReturnStatus(int v);
        void ChangeDatabase(string oldDb, string newDb);
    }

    sealed class TdsSession : ISink
    {
        readonly NetworkStream ns;
        readonly Server server;
        readonly int spid;
        int packetSize = 4096;
        uint tdsVersion = 0x74000004;
        Session session;
        readonly MemoryStream outBuf = new MemoryStream();
        BinaryWriter W;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS

        public TdsSession(NetworkStream s, Server srv, int spid) { ns = s; server = srv; this.spid = spid; W = new BinaryWriter(outBuf); }

        bool ReadExact(byte[] b, int n)
        {
            int o = 0;
            while (o < n) { int r = ns.Read(b, o, n - o); if (r <= 0) return false; o += r; }
            return true;
        }

        // reads one message (all packets up to EOM); returns type, status of first packet
        byte[] ReadMessage(out byte type, out byte status)
        {
            var hdr = new byte[8]; var ms = new MemoryStream(); type = 0; status = 0; bool first = true;
            while (true)
            {
                if (!ReadExact(hdr, 8)) return null;
                int len = (hdr[2] << 8) | hdr[3];
                var body = new byte[len - 8];
                if (!ReadExact(body, body.Length)) return null;
                if (first) { type = hdr[0]; status = hdr[1]; first = false; }
                ms.Write(body, 0, body.Length);
                if ((hdr[1] & 1) != 0) return ms.ToArray();
            }
        }

        void Send(byte type)
        {
            var data = outBuf.ToArray(); outBuf.SetLength(0);
            int max = packetSize - 8, off = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var pk = new byte[n + 8];
                pk[0] = type; pk[1] = (byte)(off + n >= data.Length ? 1 : 0);
                pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[4] = (byte)(spid >> 8); pk[5] = (byte)spid; pk[6] = id++;
                Buffer.BlockCopy(data, off, pk, 8, n);
                ns.Write(pk, 0, pk.Length);
                off += n;
            } while (off < data.Length);
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = ReadMessage(out byte type, out byte status);
                    if (msg == null) break;
                    switch (type)
                    {
                        case 18: PreLogin(); break;
                        case 16: Login(msg); break;
                        case 1: case 3:
                            if ((status & 0x18) != 0) session?.Reset();
                            try
                            {
                                // All requests of all connections run one at a time under
                                // Server.Lock, so a long batch holds up every other client. SQL
                                // Server runs the requests of different sessions in parallel.
                                lock (Server.Lock) { if (type == 1) Batch(msg); else Rpc(msg); }
                            }
                            catch (CancelSignal)
                            {
                                // attention came while running: drop what was produced, acknowledge it
                                outBuf.SetLength(0);
                                ReadMessage(out _, out _);
                                DoneToken(0xFD, 0x20, 0, 0);
                            }
                            Send(4);
                            break;
                        case 6: DoneToken(0xFD, 0x20, 0, 0); Send(4); break;
                        default: Program.Log("unsupported TDS packet type " + type); return;
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e) { Program.Log("connection error: " + e); }
            finally { session?.Dispose(); ns.Dispose(); }
        }

        // an attention packet (type 6) waiting on the socket while a request runs
        bool AttentionWaiting()
        {
            var sock = ns.Socket;
            if (sock.Available < 8) return false;
            var b = new byte[1];
            return sock.Receive(b, 0, 1, SocketFlags.Peek) == 1 && b[0] == 6;
        }

        void PreLogin()
        {
            // options: VERSION, ENCRYPTION(NOT_SUP), INSTOPT, THREADID, MARS, terminator
            byte[][] vals = { new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            int off = vals.Length * 5 + 1;
            for (int i = 0; i < vals.Length; i++) { W.Write((byte)i); WBE16(off); WBE16(vals[i].Length); off += vals[i].Length; }
            W.Write((byte)0xFF);
            foreach (var v in vals) W.Write(v);
            Send(4);
        }

        void WBE16(int v) { W.Write((byte)(v >> 8)); W.Write((byte)v); }

        static string LoginStr(byte[] m, int pos)
        {
            int off = BitConverter.ToUInt16(m, pos), len = BitConverter.ToUInt16(m, pos + 2);
            return len == 0 ? "" : Encoding.Unicode.GetString(m, off, len * 2);
        }

        void Login(byte[] m)
        {
            tdsVersion = BitConverter.ToUInt32(m, 4);
            if (tdsVersion < 0x72000000 && tdsVersion != 0x72090002) tdsVersion = 0x72090002;
            if (tdsVersion > 0x74000004) tdsVersion = 0x74000004;
            int reqSize = BitConverter.ToInt32(m, 8);
            // Only the user name and the database are read, and the user name is not used
            // afterwards, so any login succeeds here. SQL Server checks the credentials and
            // refuses a bad login with error 18456.
            string user = LoginStr(m, 40), db = LoginStr(m, 68);
            if (db == "") db = "master";
            try
            {
                session = new Session(server, db, this);
                session.CheckCancel = AttentionWaiting;
            }
            catch (TsqlError e)
            {
                ErrorToken(4060, 1, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed. " + e.Message);
                DoneToken(0xFD, 2, 0, 0); Send(4); return;
            }
            EnvChange(1, db, "master");
            InfoToken(0xAB, 5701, 2, 0, "Changed database context to '" + db + "'.");
            // The language is always set to Deutsch here, whatever the client or login asked for.
            // SQL Server sets the language that the login or its defaults request.
            EnvChange(2, "Deutsch", "us_english");
            InfoToken(0xAB, 5703, 1, 0, "Die Spracheneinstellung wurde auf Deutsch geändert.");
            // collation
            W.Write((byte)0xE3); W.Write((ushort)(1 + 1 + 5 + 1)); W.Write((byte)7); W.Write((byte)5); W.Write(Collation); W.Write((byte)0);
            if (reqSize >= 512 && reqSize <= 32767) { EnvChange(4, reqSize.ToString(), packetSize.ToString()); }
            // LOGINACK
            string prog = "Microsoft SQL Server";
            W.Write((byte)0xAD); W.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            W.Write((byte)1); W.Write((byte)(tdsVersion >> 24)); W.Write((byte)(tdsVersion >> 16)); W.Write((byte)(tdsVersion >> 8)); W.Write((byte)tdsVersion);
            BVarChar(prog); W.Write((byte)16); W.Write((byte)0); W.Write((byte)0x10); W.Write((byte)0x00);
            DoneToken(0xFD, 0, 0, 0);
            Send(4);
            if (reqSize >= 512 && reqSize <= 32767) packetSize = reqSize;
        }

        void BVarChar(string s) { W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
        void USVarChar(string s) { W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

        void EnvChange(byte type, string nv, string ov)
        {
            W.Write((byte)0xE3); W.Write((ushort)(1 + 1 + nv.Length * 2 + 1 + ov.Length * 2)); W.Write(type); BVarChar(nv); BVarChar(ov);
        }

        public void ChangeDatabase(string oldDb, string newDb)
        {
            EnvChange(1, newDb, oldDb);
            InfoToken(0xAB, 5701, 1, 0, "Changed database context to '" + newDb + "'.");
        }

        void InfoToken(byte tok, int number, byte state, byte cls, string msg, string proc = "", int line = 1)
        {
            // Every info and error message carries this fixed server name. SQL Server sends the
            // name of its own instance instead.
            string srv = "TELDATEC-STANDIN";
            W.Write(tok);
            W.Write((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + srv.Length * 2 + 1 + proc.Length * 2 + 4));
            W.Write(number); W.Write(state); W.Write(cls); USVarChar(msg); BVarChar(srv); BVarChar(proc); W.Write(line);
        }

        void ErrorToken(int number, byte state, byte cls, string msg, string proc = "") => InfoToken(0xAA, number, state, cls, msg, proc);

        void DoneToken(byte tok, ushort status, ushort cmd, long count)
        {
            W.Write(tok); W.Write(status); W.Write(cmd);
            W.Write(count);
        }

        // ---- requests ----
        void SkipAllHeaders(BinaryReader r)
        {
            if (tdsVersion < 0x72000000) return;
            int total = r.ReadInt32();
            r.BaseStream.Position += total - 4;
        }

        void Batch(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            SkipAllHeaders(r);
            int pos = (int)r.BaseStream.Position;
            string sql = Encoding.Unicode.GetString(m, pos, m.Length - pos);
            try
            {
                session.RunBatch(sql);
                DoneToken(0xFD, 0, 0xC1, 0);
            }
            catch (TsqlError e)
            {
                ErrorToken(e.Number, (byte)e.State, 16, e.Message, session.ErrorProc ?? "");
                DoneToken(0xFD, 2, 0xC1, 0);
            }
            catch (Exception e) when (!(e is CancelSignal))
            {
                Program.Log("internal error: " + e);
                ErrorToken(50000, 1, 16, "SQL Server stand-in internal error: " + e.Message);
                DoneToken(0xFD, 2, 0xC1, 0);
            }
        }

        void Rpc(byte[] m)
        {
            var r = new BinaryReader(new MemoryStream(m));
            SkipAllHeaders(r);
            while (r.BaseStream.Position < m.Length)
            {
                int nameLen = r.ReadUInt16();
                string name;
                if (nameLen == 0xFFFF)
                {
                    int id = r.ReadUInt16();
                    name = id == 10 ? "sp_executesql" : id == 12 ? "sp_prepexec" : "procid" + id;
                }
                else name = Encoding.Unicode.GetString(r.ReadBytes(nameLen * 2));
                r.ReadUInt16(); // option flags
                var pars = new List<RpcParam>();
                while (r.BaseStream.Position < m.Length)
                {
                    byte b = m[r.BaseStream.Position];
                    if (b == 0x80 || b == 0xFF) { r.ReadByte(); break; }
                    pars.Add(ReadParam(r));
                }
                bool err = false;
                try
                {
                    int ret = session.RunRpc(name, pars);
                    ReturnStatus(ret);
                }
                catch (TsqlError e)
                {
                    ErrorToken(e.Number, (byte)e.State, 16, e.Message, session.ErrorProc ?? "");
                    err = true;
                }
                catch (Exception e) when (!(e is CancelSignal))
                {
                    Program.Log("internal error: " + e);
                    ErrorToken(50000, 1, 16, "SQL Server stand-in internal error: " + e.Message);
                    err = true;
                }
                bool more = r.BaseStream.Position < m.Length;
                DoneToken(0xFE, (ushort)((err ? 2 : 0) | (more ? 1 : 0)), 0xE0, 0);
            }
        }

        public sealed class RpcParam { public string Name; public SqlT Type; public object Value; public bool Output; }

        static RpcParam ReadParam(BinaryReader r)
        {
            var p = new RpcParam();
            int nl = r.ReadByte();
            p.Name = Encoding.Unicode.GetString(r.ReadBytes(nl * 2)).Trim();
            p.Output = (r.ReadByte() & 1) != 0;
            byte t = r.ReadByte();
            object v = null; SqlT ty;
            switch (t)
            {
                // fixed length
                case 0x30: ty = new SqlT(K.TinyInt); v = (long)r.ReadByte(); break;
                case 0x32: ty = SqlT.Bit; v = (long)r.ReadByte(); break;
                case 0x34: ty = new SqlT(K.SmallInt); v = (long)r.ReadInt16(); break;
                case 0x38: ty = SqlT.Int; v = (long)r.ReadInt32(); break;
                case 0x7F: ty = SqlT.BigInt; v = r.ReadInt64(); break;
                case 0x3B: ty = new SqlT(K.Real); v = (double)r.ReadSingle(); break;
                case 0x3E: ty = SqlT.Float; v = r.ReadDouble(); break;
                case 0x3D: ty = SqlT.DateTime; v = ReadDateTime(r, 8); break;
                case 0x3A: ty = new SqlT(K.SmallDateTime); v = ReadDateTime(r, 4); break;
                case 0x3C: ty = new SqlT(K.Money); v = ReadMoney(r, 8); break;
                case 0x7A: ty = new SqlT(K.SmallMoney); v = ReadMoney(r, 4); break;
                // byte length
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        int max = r.ReadByte(); int len = r.ReadByte();
                        ty = t switch
                        {
                            0x26 => max == 8 ? SqlT.BigInt : max == 4 ? SqlT.Int : max == 2 ? new SqlT(K.SmallInt) : new SqlT(K.TinyInt),
                            0x68 => SqlT.Bit, 0x6D => max == 4 ? new SqlT(K.Real) : SqlT.Float, 0x6E => new SqlT(max == 4 ? K.SmallMoney : K.Money),
                            0x6F => max == 4 ? new SqlT(K.SmallDateTime) : SqlT.DateTime, _ => SqlT.Guid
                        };
                        if (len == 0) break;
                        switch (t)
                        {
                            case 0x26: v = len == 8 ? r.ReadInt64() : len == 4 ? r.ReadInt32() : len == 2 ? r.ReadInt16() : (long)r.ReadByte(); break;
                            case 0x68: v = r.ReadByte() != 0 ? 1L : 0L; break;
                            case 0x6D: v = len == 4 ? r.ReadSingle() : r.ReadDouble(); break;
                            case 0x6E: v = ReadMoney(r, len); break;
                            case 0x6F: v = ReadDateTime(r, len); break;
                            default: v = new Guid(r.ReadBytes(16)).ToString().ToUpperInvariant(); break;
                        }
                        break;
                    }
                case 0x6A: case 0x6C: case 0x37: case 0x3F:
                    {
                        r.ReadByte(); int prec = r.ReadByte(), scale = r.ReadByte();
                        ty = new SqlT(K.Decimal, 0, prec, scale);
                        int len = r.ReadByte();
                        if (len == 0) break;
                        bool pos = r.ReadByte() == 1;
                        var bytes = r.ReadBytes(len - 1);
                        var big = new System.Numerics.BigInteger(bytes, isUnsigned: true);
                        decimal d = (decimal)big;
                        for (int i = 0; i < scale; i++) d /= 10;
                        v = (double)(pos ? d : -d);
                        break;
                    }
                case 0x28: { ty = new SqlT(K.Date); int len = r.ReadByte(); if (len > 0) v = Conv.Iso(new DateTime(1, 1, 1).AddDays(Read3(r))); break; }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = r.ReadByte(); int len = r.ReadByte();
                        ty = t == 0x29 ? new SqlT(K.Time) : new SqlT(K.DateTime2);
                        if (len == 0) break;
                        int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        var tb = new byte[8]; r.Read(tb, 0, tl);
                        long units = BitConverter.ToInt64(tb, 0);
                        var ts = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                        if (t == 0x29) { v = new DateTime(1900, 1, 1).Add(ts).ToString("HH:mm:ss.fffffff"); break; }
                        var dt = new DateTime(1, 1, 1).AddDays(Read3(r)).Add(ts);
                        // On the wire a datetimeoffset holds the UTC time plus an offset in
                        // minutes. Adding the offset gives local time, and the offset itself is
                        // then dropped; SQL Server keeps it with the value.
                        if (t == 0x2B) { int offMin = r.ReadInt16(); dt = dt.AddMinutes(offMin); }
                        v = Conv.Iso(dt);
                        break;
                    }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = r.ReadUInt16();
                        bool chr = t != 0xA5 && t != 0xAD, uni = t == 0xE7 || t == 0xEF;
                        if (chr) r.ReadBytes(5);
                        ty = t switch { 0xE7 => new SqlT(K.NVarChar, max == 0xFFFF ? -1 : max / 2), 0xEF => new SqlT(K.NChar, max / 2), 0xA7 => new SqlT(K.VarChar, max == 0xFFFF ? -1 : max),
                                        0xAF => new SqlT(K.Char, max), 0xA5 => new SqlT(K.VarBinary, max == 0xFFFF ? -1 : max), _ => new SqlT(K.Binary, max) };
                        byte[] data;
                        if (max == 0xFFFF)
                        {
                            ulong total = r.ReadUInt64();
                            if (total == ulong.MaxValue) break;
                            var ms = new MemoryStream();
                            while (true) { int cl = r.ReadInt32(); if (cl == 0) break; ms.Write(r.ReadBytes(cl), 0, cl); }
                            data = ms.ToArray();
                        }
                        else
                        {
                            int len = r.ReadUInt16();
                            if (len == 0xFFFF) break;
                            data = r.ReadBytes(len);
                        }
                        // Non-Unicode parameters are decoded as ISO-8859-1, not with the code page
                        // of the parameter's collation as SQL Server does. As a result, bytes 0x80
                        // to 0x9F become control characters instead of signs such as the euro.
                        v = !chr ? data : uni ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(28591).GetString(data);
                        break;
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        r.ReadInt32();
                        if (t != 0x22) r.ReadBytes(5);
                        ty = t == 0x63 ? new SqlT(K.NText, -1) : t == 0x23 ? new SqlT(K.Text, -1) : new SqlT(K.Image, -1);
                        int len = r.ReadInt32();
                        if (len == -1) break;
                        var data = r.ReadBytes(len);
                        v = t == 0x22 ? data : t == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.GetEncoding(28591).GetString(data);
                        break;
                    }
                default: throw new TsqlError(8009, "The incoming RPC request has a parameter of TDS type 0x" + t.ToString("X2") + " that the stand-in does not read.");
            }
            p.Type = ty; p.Value = Conv.FromClr(v);
            return p;
        }

        static int Read3(BinaryReader r) { var b = r.ReadBytes(3); return b[0] | (b[1] << 8) | (b[2] << 16); }

        static object ReadMoney(BinaryReader r, int len)
        {
            long v = len == 4 ? r.ReadInt32() : ((long)r.ReadInt32() << 32) | r.ReadUInt32();
            return v / 10000.0;
        }

        static object ReadDateTime(BinaryReader r, int len)
        {
            if (len == 4) { int days = r.ReadUInt16(), mins = r.ReadUInt16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
            int d = r.ReadInt32(); uint ticks = r.ReadUInt32();
            return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        // ---- results ----
        public void ReturnStatus(int v) { W.Write((byte)0x79); W.Write(v); }

        public void Done(bool inProc, long? count, ushort cmd)
        {
            DoneToken(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(1 | (count.HasValue ? 0x10 : 0)), cmd, count ?? 0);
        }

        public void Result(List<Column> cols, List<object[]> rows, bool inProc)
        {
            bool date3 = tdsVersion >= 0x730A0003;
            var types = new SqlT[cols.Count];
            for (int i = 0; i < cols.Count; i++)
            {
                var t = cols[i].Type ?? SqlT.Int;
                if (t.Kind == K.Null) t = SqlT.Int;
                // Every string column goes out as nvarchar and every binary column as varbinary.
                // SQL Server sends char, varchar, text, ntext and image columns with their own TDS
                // types, so clients see different column metadata here.
                if (t.IsString || t.IsBinary)
                {
                    int maxLen = 0;
                    foreach (var row in rows)
                        if (row[i] is string s) maxLen = Math.Max(maxLen, s.Length); else if (row[i] is byte[] b) maxLen = Math.Max(maxLen, b.Length);
                    int cap = t.IsBinary ? 8000 : 4000;
                    int len = t.Len < 0 || t.Kind == K.Text || t.Kind == K.NText || t.Kind == K.Image ? -1 : Math.Max(t.Len, 1);
                    // A declared length grows to fit the longest value in the rows, and lengths
                    // above 4000 characters or 8000 bytes turn into max. SQL Server reports the
                    // declared length as it is.
                    if (len > 0 && maxLen > len) len = maxLen;
                    if (len > cap) len = -1;
                    t = t.IsBinary ? new SqlT(K.VarBinary, len) : new SqlT(K.NVarChar, len);
                }
                if (t.Kind == K.Date && !date3) t = SqlT.DateTime;
                // A time column is sent as nvarchar(16), so clients receive a string. SQL Server
                // sends a real time value from TDS 7.3 on.
                if (t.Kind == K.Time) t = new SqlT(K.NVarChar, 16);
                types[i] = t;
            }
            W.Write((byte)0x81); W.Write((ushort)cols.Count);
            for (int i = 0; i < cols.Count; i++)
            {
                var t = types[i];
                // Every column is flagged nullable with user type 0, whatever its source. SQL
                // Server reports the actual nullability of each column.
                W.Write(0); W.Write((ushort)1); // usertype, flags: nullable
                switch (t.Kind)
                {
                    case K.BigInt: W.Write((byte)0x26); W.Write((byte)8); break;
                    case K.Int: W.Write((byte)0x26); W.Write((byte)4); break;
                    case K.SmallInt: W.Write((byte)0x26); W.Write((byte)2); break;
                    case K.TinyInt: W.Write((byte)0x26); W.Write((byte)1); break;
                    case K.Bit: W.Write((byte)0x68); W.Write((byte)1); break;
                    case K.Float: W.Write((byte)0x6D); W.Write((byte)8); break;
                    case K.Real: W.Write((byte)0x6D); W.Write((byte)4); break;
                    case K.Money: W.Write((byte)0x6E); W.Write((byte)8); break;
                    case K.SmallMoney: W.Write((byte)0x6E); W.Write((byte)4); break;
                    case K.Decimal: W.Write((byte)0x6A); W.Write((byte)17); W.Write((byte)Math.Max(1, Math.Min(38, t.Prec))); W.Write((byte)t.Scale); break;
                    case K.Date: W.Write((byte)0x28); break;
                    // datetime2 and smalldatetime are both sent as 8-byte datetime values.
                    // datetime2 therefore loses precision below about 3 ms, and clients see
                    // datetime as the column type. SQL Server sends datetime2 with its own TDS
                    // type and smalldatetime as a 4-byte value.
                    case K.DateTime: case K.DateTime2: case K.SmallDateTime: W.Write((byte)0x6F); W.Write((byte)8); break;
                    case K.Guid: W.Write((byte)0x24); W.Write((byte)16); break;
                    case K.NVarChar: W.Write((byte)0xE7); W.Write((ushort)(t.Len < 0 ? 0xFFFF : t.Len * 2)); W.Write(Collation); break;
                    case K.VarBinary: W.Write((byte)0xA5); W.Write((ushort)(t.Len < 0 ? 0xFFFF : t.Len)); break;
                    default: throw new TsqlError(50000, "stand-in: no TDS type for " + t);
                }
                BVarChar(cols[i].Name ?? "");
            }
            foreach (var row in rows)
            {
                W.Write((byte)0xD1);
                for (int i = 0; i < cols.Count; i++) WriteValue(types[i], cols[i].Type, row[i]);
            }
            DoneToken(inProc ? (byte)0xFF : (byte)0xFD, 0x11, 0xC1, rows.Count);
        }

        void WriteValue(SqlT t, SqlT declared, object v)
        {
            if (v != null && !(t.IsString && v is string) && !(t.IsBinary && v is byte[])) v = Conv.To(v, declared != null && declared.Kind != K.Null ? declared : null, t);
            bool plp = (t.Kind == K.NVarChar || t.Kind == K.VarBinary) && t.Len < 0;
            if (v == null)
            {
                if (plp) W.Write(ulong.MaxValue);
                else if (t.Kind == K.NVarChar || t.Kind == K.VarBinary) W.Write((ushort)0xFFFF);
                else W.Write((byte)0);
                return;
            }
            switch (t.Kind)
            {
                case K.BigInt: W.Write((byte)8); W.Write((long)v); break;
                case K.Int: W.Write((byte)4); W.Write((int)(long)v); break;
                case K.SmallInt: W.Write((byte)2); W.Write((short)(long)v); break;
                case K.TinyInt: W.Write((byte)1); W.Write((byte)(long)v); break;
                case K.Bit: W.Write((byte)1); W.Write((byte)((long)v != 0 ? 1 : 0)); break;
                case K.Float: W.Write((byte)8); W.Write((double)v); break;
                case K.Real: W.Write((byte)4); W.Write((float)(double)v); break;
                case K.Money: { long m = (long)Math.Round((double)v * 10000); W.Write((byte)8); W.Write((int)(m >> 32)); W.Write((uint)m); break; }
                case K.SmallMoney: W.Write((byte)4); W.Write((int)Math.Round((double)v * 10000)); break;
                case K.Decimal:
                    {
                        decimal d = Math.Round((decimal)(double)v, t.Scale, MidpointRounding.AwayFromZero);
                        var big = new System.Numerics.BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, t.Scale));
                        var bytes = new byte[16]; var bb = big.ToByteArray(isUnsigned: true);
                        Array.Copy(bb, bytes, Math.Min(16, bb.Length));
                        W.Write((byte)17); W.Write((byte)(d < 0 ? 0 : 1)); W.Write(bytes);
                        break;
                    }
                case K.Date: { var d = Conv.ParseDate((string)v); int days = (d.Date - new DateTime(1, 1, 1)).Days; W.Write((byte)3); W.Write((byte)days); W.Write((byte)(days >> 8)); W.Write((byte)(days >> 16)); break; }
                case K.DateTime: case K.DateTime2: case K.SmallDateTime:
                    {
                        var d = Conv.ParseDate((string)v);
                        int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                        uint ticks = (uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3);
                        if (ticks >= 25920000) { ticks = 0; days++; }
                        W.Write((byte)8); W.Write(days); W.Write(ticks); break;
                    }
                case K.Guid: W.Write((byte)16); W.Write(Guid.Parse((string)v).ToByteArray()); break;
                case K.NVarChar: case K.VarBinary:
                    {
                        var data = v is string s ? Encoding.Unicode.GetBytes(s) : (byte[])v;
                        if (plp) { W.Write((ulong)data.Length); if (data.Length > 0) { W.Write(data.Length); W.Write(data); } W.Write(0); }
                        else { W.Write((ushort)data.Length); W.Write(data); }
                        break;
                    }
            }
        }
    }
}
