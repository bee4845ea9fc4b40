// Stands in for SQL Server (for the GWM_DB database) over SQLite: the TDS side of one client connection
// (pre-login without encryption, login, SQL batches, sp_executesql, transaction requests, attention).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A result column: its name and how it goes on the wire.</summary>
    sealed class Col
    {
        public string Name, Kind;
        public int Len, P, S;
        public bool Max;

        /// <summary>Column for a T-SQL type such as "int", "decimal(9,2)", "varchar(20)"; text and binary widths follow the values.</summary>
        public static Col Of(string name, string type, List<object[]> rows, int i)
        {
            var c = new Col { Name = name, Kind = "int" };
            var (b, p, s) = Conv.Type(type);
            switch (b)
            {
                case "int": case "integer": c.Len = 4; break;
                case "bigint": c.Len = 8; break;
                case "smallint": c.Len = 2; break;
                case "tinyint": c.Len = 1; break;
                case "bit": case "money": case "float": case "datetime": c.Kind = b; break;
                case "smallmoney": c.Kind = "money"; break;
                case "real": c.Kind = "float"; break;
                case "smalldatetime": case "date": case "datetime2": c.Kind = "datetime"; break;
                case "decimal": case "numeric": c.Kind = "decimal"; c.P = p ?? 18; c.S = s ?? 0; break;
                case "image": case "varbinary": case "binary":
                    c.Kind = "binary";
                    foreach (var r in rows) c.Max |= r[i] is byte[] v && v.Length > 8000;
                    break;
                default:
                    c.Kind = "text";
                    foreach (var r in rows) c.Max |= r[i] != null && !(r[i] is DBNull) && Conv.Str(r[i]).Length > 4000;
                    break;
            }
            return c;
        }
    }

    /// <summary>Reads the fields of a request message.</summary>
    sealed class Rd
    {
        readonly byte[] d;
        public int P;
        public Rd(byte[] data, int pos) { d = data; P = pos; }
        public bool More => P < d.Length;
        public int U8() => d[P++];
        public int U16() { int v = d[P] | d[P + 1] << 8; P += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(d, P); P += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(d, P); P += 8; return v; }
        public byte[] Take(int n) { var b = new byte[n]; Array.Copy(d, P, b, 0, n); P += n; return b; }
        public string Str(int chars) => Encoding.Unicode.GetString(Take(chars * 2));
        public byte[] Var16() { int n = U16(); return n == 0xFFFF ? null : Take(n); }
        public byte[] Plp()
        {
            if (I64() == -1) return null;
            var ms = new MemoryStream();
            for (int n; (n = I32()) != 0;) ms.Write(Take(n));
            return ms.ToArray();
        }
    }

    sealed class Session
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
        readonly Stream net;
        readonly Engine engine;
        readonly MemoryStream buf = new MemoryStream();
        int packetSize = 4096;

        public Session(TcpClient client, string dataDir)
        {
            net = client.GetStream();
            engine = new Engine(this, dataDir, () => client.Client.Poll(0, SelectMode.SelectRead));
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var (type, status, data) = ReadMessage();
                    if (data == null) break;
                    if ((status & 0x18) != 0) engine.Reset(); // reset-connection bits of a pooled connection
                    switch (type)
                    {
                        case 18: PreLogin(); break;
                        case 16: Login(data); break;
                        // The request headers, including any transaction descriptor, are skipped;
                        // only the batch text is passed on.
                        case 1: { int h = BitConverter.ToInt32(data, 0); engine.Batch(Encoding.Unicode.GetString(data, h, data.Length - h)); break; }
                        case 3: Rpc(data); break;
                        case 14: Transaction(data); break;
                        case 6: Done(0xFD, 0x20, 0, 0); break; // attention: the request has already been answered
                    }
                    Flush();
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine(e); }
            finally
            {
                engine.Close();
                net.Dispose();
            }
        }

        (byte, byte, byte[]) ReadMessage()
        {
            var msg = new MemoryStream();
            var h = new byte[8];
            byte type = 0, first = 0, status;
            bool start = true;
            do
            {
                if (!Fill(h)) return (0, 0, null);
                type = h[0];
                status = h[1];
                if (start) first = status;
                start = false;
                var p = new byte[((h[2] << 8) | h[3]) - 8];
                if (!Fill(p)) return (0, 0, null);
                msg.Write(p);
            } while ((status & 1) == 0);
            return (type, first, msg.ToArray());
        }

        bool Fill(byte[] b)
        {
            for (int off = 0, n; off < b.Length; off += n)
                if ((n = net.Read(b, off, b.Length - off)) == 0) return false;
            return true;
        }

        void Flush()
        {
            if (buf.Length == 0) return;
            var data = buf.ToArray();
            buf.SetLength(0);
            int off = 0;
            byte id = 1;
            while (off < data.Length)
            {
                int n = Math.Min(packetSize - 8, data.Length - off);
                // The SPID bytes of every packet header are always 0, whereas SQL Server puts the
                // session's id there.
                net.Write(new byte[] { 4, (byte)(off + n >= data.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, id++, 0 });
                net.Write(data, off, n);
                off += n;
            }
            net.Flush();
        }

        void B(int v) => buf.WriteByte((byte)v);
        void U16(int v) { B(v); B(v >> 8); }
        void U32(long v) { U16((int)v); U16((int)(v >> 16)); }
        void U64(long v) { U32(v); U32(v >> 32); }
        void Bytes(byte[] b) => buf.Write(b, 0, b.Length);
        void BVarChar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        void PreLogin()
        {
            var opts = new (int tok, byte[] data)[] { (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
            int off = opts.Length * 5 + 1;
            foreach (var o in opts) { B(o.tok); B(off >> 8); B(off); B(0); B(o.data.Length); off += o.data.Length; }
            B(0xFF);
            foreach (var o in opts) Bytes(o.data);
        }

        void Login(byte[] d)
        {
            // Only the database name is read from the login record; the user name and password are
            // never checked, so any credentials are accepted, unlike SQL Server.
            int size = BitConverter.ToInt32(d, 8);
            int dbOff = BitConverter.ToUInt16(d, 68), dbLen = BitConverter.ToUInt16(d, 70);
            string err;
            try { err = engine.Login(Encoding.Unicode.GetString(d, dbOff, dbLen * 2)); }
            catch (Exception e) { err = e.Message; }
            if (err != null)
            {
                Error(4060, err, 11);
                // The failed-login message always names 'sa', whatever login the client sent,
                // whereas SQL Server names the login actually used.
                Error(18456, "Login failed for user 'sa'.", 14);
                Done(0xFD, 2, 0, 0);
                return;
            }
            EnvDatabase(engine.DbName, "master");
            B(0xE3); U16(8); B(7); B(5); Bytes(Collation); B(0);
            const string prog = "Microsoft SQL Server";
            // The login acknowledgement always reports the same fixed program name and version,
            // rather than those of a running server.
            B(0xAD); U16(10 + prog.Length * 2); B(1); Bytes(new byte[] { 0x74, 0, 0, 4 }); BVarChar(prog); Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            if (size < 512) size = 4096;
            EnvChange(4, size.ToString(), "4096");
            Done(0xFD, 0, 0, 0);
            Flush();
            packetSize = size;
        }

        void Rpc(byte[] d)
        {
            var r = new Rd(d, BitConverter.ToInt32(d, 0));
            int nameLen = r.U16();
            // Of the procedures that can be named by id, only sp_executesql is recognised; any
            // other id, such as sp_prepare or sp_execute, becomes "?", unlike SQL Server, which
            // runs them.
            string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nameLen);
            r.U16(); // option flags
            var ps = new List<(string, string, object)>();
            try
            {
                while (r.More && r.U8() is int n and not 0x80 and not 0xFF)
                {
                    string name = r.Str(n);
                    r.U8(); // status flags
                    var (type, value) = Value(r);
                    ps.Add((name, type, value));
                }
            }
            catch (SqlError e)
            {
                Error(e.Number, e.Message);
                Finish(true, true);
                return;
            }
            engine.Rpc(proc, ps);
        }

        /// <summary>One parameter value: its T-SQL type and the value as SQLite keeps it.</summary>
        static (string, object) Value(Rd r)
        {
            int t = r.U8();
            switch (t)
            {
                case 0x26:
                    {
                        r.U8();
                        int n = r.U8();
                        object v = n == 0 ? null : n == 1 ? r.U8() : n == 2 ? (short)r.U16() : n == 4 ? r.I32() : r.I64();
                        return ("int", v == null ? null : Convert.ToInt64(v));
                    }
                case 0x68: { r.U8(); int n = r.U8(); return ("bit", n == 0 ? null : r.U8() != 0 ? 1L : 0L); }
                case 0x6D: { r.U8(); int n = r.U8(); return ("float", n == 0 ? null : n == 4 ? BitConverter.ToSingle(r.Take(4)) : BitConverter.ToDouble(r.Take(8))); }
                case 0x6E:
                    {
                        r.U8();
                        int n = r.U8();
                        if (n == 0) return ("money", null);
                        long m = n == 4 ? r.I32() : ((long)r.I32() << 32) | (uint)r.I32();
                        return ("money", (double)(m / 10000m));
                    }
                case 0x6F:
                    {
                        r.U8();
                        int n = r.U8();
                        var day0 = new DateTime(1900, 1, 1);
                        if (n == 0) return ("datetime", null);
                        var d = n == 4 ? day0.AddDays(r.U16()).AddMinutes(r.U16()) : day0.AddDays(r.I32()).AddMilliseconds(Math.Round((uint)r.I32() / 0.3));
                        return ("datetime", Conv.Canon(d));
                    }
                case 0x6A: case 0x6C:
                    {
                        r.U8();
                        int p = r.U8(), s = r.U8(), n = r.U8();
                        string type = "decimal(" + p + "," + s + ")";
                        if (n == 0) return (type, null);
                        bool pos = r.U8() == 1;
                        var v = (decimal)new BigInteger(r.Take(n - 1), true) / Conv.Pow10(s);
                        return (type, (double)(pos ? v : -v));
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int max = r.U16();
                        r.Take(5);
                        var b = max == 0xFFFF ? r.Plp() : r.Var16();
                        return ("nvarchar", b == null ? null : (t >= 0xE7 ? Encoding.Unicode : Encoding.GetEncoding(1252)).GetString(b));
                    }
                case 0xA5: case 0xAD: { int max = r.U16(); return ("varbinary", max == 0xFFFF ? r.Plp() : r.Var16()); }
                case 0x23: case 0x63: case 0x22:
                    {
                        r.I32();
                        if (t != 0x22) r.Take(5);
                        int n = r.I32();
                        var b = n == -1 ? null : r.Take(n);
                        if (t == 0x22) return ("varbinary", b);
                        return ("nvarchar", b == null ? null : (t == 0x63 ? Encoding.Unicode : Encoding.GetEncoding(1252)).GetString(b));
                    }
            }
            // Parameter types not handled above, such as uniqueidentifier or date, fail here,
            // while SQL Server accepts them.
            throw new SqlError(8016, "Unsupported parameter type 0x" + t.ToString("X2") + ".");
        }

        void Transaction(byte[] d)
        {
            int req = BitConverter.ToUInt16(d, BitConverter.ToInt32(d, 0));
            long old = engine.TxId;
            try
            {
                if (req == 5)
                {
                    engine.Begin();
                    B(0xE3); U16(11); B(8); B(8); U64(engine.TxId); B(0);
                }
                else if ((req == 7 || req == 8) && old != 0)
                {
                    if (req == 7) engine.Commit(); else engine.Rollback();
                    B(0xE3); U16(11); B(req == 7 ? 9 : 10); B(0); B(8); U64(old);
                }
                Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                Error(e is SqlError s ? s.Number : 50000, e.Message);
                Done(0xFD, 2, 0, 0);
            }
        }

        void EnvChange(int type, string nv, string ov) { B(0xE3); U16(3 + (nv.Length + ov.Length) * 2); B(type); BVarChar(nv); BVarChar(ov); }
        void Done(int token, int status, int cmd, long count) { B(token); U16(status); U16(cmd); U64(count); }

        public void EnvDatabase(string nv, string ov) => EnvChange(1, nv, ov);

        public void Error(int number, string msg, int cls = 16)
        {
            // Every error is sent with state 1, empty server and procedure names and line number
            // 1, rather than the values SQL Server reports.
            B(0xAA); U16(14 + msg.Length * 2); U32(number); B(1); B(cls);
            U16(msg.Length); Bytes(Encoding.Unicode.GetBytes(msg)); B(0); B(0); U32(1);
        }

        /// <summary>End of one statement that SQL Server reports with a row count (SELECT 0xC1, INSERT 0xC3, DELETE 0xC4, UPDATE 0xC5).</summary>
        public void StatementDone(int cmd, long count, bool inProc) => Done(inProc ? 0xFF : 0xFD, 0x11, cmd, count);

        /// <summary>End of the whole request.</summary>
        public void Finish(bool rpc, bool failed)
        {
            // The return status is always 0, and no output parameter values are ever sent back,
            // unlike SQL Server.
            if (rpc) { B(0x79); U32(0); }
            Done(rpc ? 0xFE : 0xFD, failed ? 2 : 0, 0, 0);
        }

        public void Results(List<Col> cols, List<object[]> rows)
        {
            B(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                // Every column is marked nullable, with user type 0, whatever the real nullability
                // of the data.
                U32(0); U16(1);
                switch (c.Kind)
                {
                    case "int": B(0x26); B(c.Len); break;
                    case "bit": B(0x68); B(1); break;
                    case "money": B(0x6E); B(8); break;
                    // Decimals are always declared 17 bytes long, whereas SQL Server uses a
                    // smaller length for lower precision.
                    case "decimal": B(0x6A); B(17); B(c.P); B(c.S); break;
                    case "float": B(0x6D); B(8); break;
                    case "datetime": B(0x6F); B(8); break;
                    // Text and binary columns are declared as 8000 bytes or MAX, depending on the
                    // values being sent, not on any declared column width.
                    case "binary": B(0xA5); U16(c.Max ? 0xFFFF : 8000); break;
                    default: B(0xE7); U16(c.Max ? 0xFFFF : 8000); Bytes(Collation); break;
                }
                BVarChar(c.Name);
            }
            foreach (var row in rows)
            {
                B(0xD1);
                for (int i = 0; i < cols.Count; i++) Write(cols[i], row[i] is DBNull ? null : row[i]);
            }
        }

        void Write(Col c, object v)
        {
            switch (c.Kind)
            {
                case "int":
                    if (v == null) { B(0); break; }
                    long l = Conv.Long(v);
                    B(c.Len);
                    if (c.Len == 1) B((int)l); else if (c.Len == 2) U16((int)l); else if (c.Len == 4) U32(l); else U64(l);
                    break;
                case "bit":
                    if (v == null) B(0); else { B(1); B(Conv.Long(v) != 0 ? 1 : 0); }
                    break;
                case "money":
                    if (v == null) { B(0); break; }
                    long m = (long)decimal.Round(Conv.Dec(v) * 10000m);
                    B(8); U32(m >> 32); U32(m);
                    break;
                case "decimal":
                    if (v == null) { B(0); break; }
                    decimal dv = Conv.Dec(v);
                    var mag = new BigInteger(decimal.Round(Math.Abs(dv) * Conv.Pow10(c.S))).ToByteArray(true);
                    B(17); B(dv < 0 ? 0 : 1); Bytes(mag); for (int k = mag.Length; k < 16; k++) B(0);
                    break;
                case "float":
                    if (v == null) B(0); else { B(8); U64(BitConverter.DoubleToInt64Bits(Conv.Dbl(v))); }
                    break;
                case "datetime":
                    DateTime? dt = v == null ? null : Conv.Date(v);
                    if (dt == null) { B(0); break; }
                    B(8); U32((dt.Value.Date - new DateTime(1900, 1, 1)).Days);
                    U32(Math.Min(25919999, (long)Math.Round(dt.Value.TimeOfDay.TotalMilliseconds * 0.3)));
                    break;
                case "binary":
                    Var(c.Max, v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(Conv.Str(v)));
                    break;
                default:
                    Var(c.Max, v == null ? null : Encoding.Unicode.GetBytes(Conv.Str(v)));
                    break;
            }
        }

        void Var(bool max, byte[] b)
        {
            if (!max) { if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); } return; }
            if (b == null) { U64(-1); return; }
            U64(b.Length);
            if (b.Length > 0) { U32(b.Length); Bytes(b); }
            U32(0);
        }
    }
}
