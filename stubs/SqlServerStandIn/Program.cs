// STAND-IN for SQL Server, which can't be had on this machine. It listens on 127.0.0.1, speaks the
// part of the TDS protocol that System.Data.SqlClient uses (pre-login without encryption, login, SQL
// batches, RPC calls of sp_executesql and of stored procedures, transaction requests) and hands the
// SQL to SQLite, which does the real work. At start it builds a fresh database from the T-SQL script
// (batches separated by GO). It changes the SQL only where SQLite differs: three-part names,
// GETDATE(), CONVERT(VARCHAR(10), date, 103) and CREATE PROCEDURE, whose body it keeps and runs with
// the call's parameters bound.
// Usage: SqlServerStandIn [port (1433)] [script (db/Tradelicence_Old.sql)]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    class Procedure
    {
        public string Body;
        public Dictionary<string, string> Defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    static class Program
    {
        static readonly Dictionary<string, Procedure> procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
        static string connectionString;
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string script = args.Length > 1 ? args[1] : Path.Combine("db", "Tradelicence_Old.sql");
            string file = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + port + ".db");
            foreach (string old in new[] { file, file + "-wal", file + "-shm" })
            {
                File.Delete(old);
            }
            connectionString = "Data Source=" + file;
            using (SqliteConnection setup = new SqliteConnection(connectionString))
            {
                setup.Open();
                Run(setup, "PRAGMA journal_mode=WAL;");
                foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (batch.Trim().Length == 0) continue;
                    // Procedure batches are only stored and translated here and are never run or
                    // checked, so a syntax error in a body first shows at the call; SQL Server
                    // rejects it at CREATE.
                    if (!DefineProcedure(batch)) Run(setup, Translate(batch));
                }
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Run(SqliteConnection connection, string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
        }

        /// <summary>Keeps a CREATE PROCEDURE batch: its name, its parameters with their defaults, and its body.</summary>
        static bool DefineProcedure(string batch)
        {
            batch = Regex.Replace(batch, @"^(\s*--[^\n]*\n)+", "");
            Match m = Regex.Match(batch, @"^\s*CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (!m.Success) return false;
            Procedure procedure = new Procedure();
            foreach (Match p in Regex.Matches(m.Groups[2].Value.Trim(), @"(@\w+)[^=@]*?(?:=\s*('[^']*'|[^,\s]+))?\s*(?=,\s*@|$)"))
            {
                // A parameter with no default is kept with null, so a call that leaves it out
                // binds NULL; SQL Server fails such a call with error 201.
                string value = p.Groups[2].Success ? p.Groups[2].Value.Trim('\'') : null;
                procedure.Defaults[p.Groups[1].Value] = value == "NULL" ? null : value;
            }
            string body = m.Groups[3].Value.Trim();
            Match block = Regex.Match(body, @"^BEGIN\b(.*)\bEND$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            procedure.Body = Translate(block.Success ? block.Groups[1].Value : body);
            procedures[m.Groups[1].Value] = procedure;
            return true;
        }

        /// <summary>Rewrites the T-SQL forms that SQLite lacks.</summary>
        static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"(\[\w+\]|\w+)\.(\[dbo\]|dbo)\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bCONVERT\s*\(\s*VARCHAR\s*\(\s*10\s*\)\s*,\s*([^,()]+?)\s*,\s*103\s*\)", "strftime('%d/%m/%Y', $1)", RegexOptions.IgnoreCase);
            return sql;
        }

        // ---- one client connection ----

        static void Serve(TcpClient client)
        {
            using (client)
            using (SqliteConnection db = new SqliteConnection(connectionString))
            {
                db.Open();
                Run(db, "PRAGMA busy_timeout=30000;");
                NetworkStream stream = client.GetStream();
                bool inTransaction = false;
                try
                {
                    while (true)
                    {
                        byte type, status;
                        byte[] message = ReadMessage(stream, out type, out status);
                        if (message == null) return;
                        // With the reset-connection bit set, an open transaction is rolled back
                        // and nothing else is reset; SQL Server also resets the rest of the
                        // session, such as SET options and temporary tables.
                        if ((status & 0x08) != 0 && inTransaction)
                        {
                            Run(db, "ROLLBACK");
                            inTransaction = false;
                        }
                        TokenWriter reply = new TokenWriter();
                        switch (type)
                        {
                            case 0x12: PreLogin(reply); break;
                            // Every login is accepted because the user name and password are never
                            // read, whereas SQL Server refuses a bad login with error 18456.
                            case 0x10: Login(reply); break;
                            case 0x01: Batch(db, message, reply); break;
                            case 0x03: Rpc(db, message, reply); break;
                            case 0x0E: inTransaction = TransactionRequest(db, message, reply, inTransaction); break;
                            case 0x06: reply.Done(0xFD, 0x20, 0, 0); break;
                            default: return;
                        }
                        Send(stream, reply.ToArray());
                    }
                }
                catch (IOException) { }
                catch (SocketException) { }
            }
        }

        static byte[] ReadMessage(Stream stream, out byte type, out byte status)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0; status = 0;
            while (true)
            {
                if (!ReadExactly(stream, header, 8)) return null;
                if (message.Length == 0) { type = header[0]; status = header[1]; }
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(stream, body, body.Length)) return null;
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>Sends a reply (packet type 4), split into packets of the negotiated size.</summary>
        static void Send(Stream stream, byte[] data)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                int size = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + size >= data.Length;
                byte[] packet = new byte[size + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((size + 8) >> 8);
                packet[3] = (byte)(size + 8);
                packet[5] = 0x33;
                packet[6] = id++;
                Array.Copy(data, offset, packet, 8, size);
                stream.Write(packet, 0, packet.Length);
                offset += size;
            } while (offset < data.Length);
            stream.Flush();
        }

        static void PreLogin(TokenWriter reply)
        {
            // Options: VERSION (6 bytes), ENCRYPTION = 2 (not supported), INSTOPT = 0, MARS = 0.
            byte[] options = { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF };
            reply.Bytes(options);
            reply.Bytes(new byte[] { 15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 });
        }

        static void Login(TokenWriter reply)
        {
            // The database is always reported as Tradelicence_Old, whatever the login asks for;
            // SQL Server switches to the requested database or refuses the login.
            reply.EnvChange(1, "Tradelicence_Old", "master");
            reply.EnvChangeBytes(7, Collation, new byte[0]);
            reply.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            TokenWriter ack = new TokenWriter();
            ack.Byte(1); ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); ack.BVarChar("SQL Server stand-in"); ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
            reply.Byte(0xAD); reply.UShort(ack.Length); reply.Bytes(ack.ToArray());
            reply.Done(0xFD, 0, 0, 0);
        }

        static int SkipAllHeaders(byte[] message)
        {
            return BitConverter.ToInt32(message, 0);
        }

        static void Batch(SqliteConnection db, byte[] message, TokenWriter reply)
        {
            int start = SkipAllHeaders(message);
            string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
            try
            {
                Execute(db, Translate(sql), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), reply, 0xFD);
                reply.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                reply.Error(e);
                reply.Done(0xFD, 0x02, 0, 0);
            }
        }

        static bool TransactionRequest(SqliteConnection db, byte[] message, TokenWriter reply, bool inTransaction)
        {
            int request = BitConverter.ToUInt16(message, SkipAllHeaders(message));
            byte[] descriptor = { 1, 0, 0, 0, 0, 0, 0, 0 };
            try
            {
                // Only begin, commit and rollback take effect, and the isolation level sent with a
                // begin is not read; any other request, such as a savepoint, gets a plain DONE
                // with nothing done, unlike SQL Server.
                if (request == 5)
                {
                    Run(db, "BEGIN");
                    reply.EnvChangeBytes(8, descriptor, new byte[0]);
                    inTransaction = true;
                }
                else if (request == 7 || request == 8)
                {
                    Run(db, request == 7 ? "COMMIT" : "ROLLBACK");
                    reply.EnvChangeBytes(request == 7 ? 9 : 10, new byte[0], descriptor);
                    inTransaction = false;
                }
                reply.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                reply.Error(e);
                reply.Done(0xFD, 0x02, 0, 0);
            }
            return inTransaction;
        }

        /// <summary>One RPC request: sp_executesql (procedure id 10) or a stored procedure by name.</summary>
        static void Rpc(SqliteConnection db, byte[] message, TokenWriter reply)
        {
            TdsReader r = new TdsReader(message, SkipAllHeaders(message));
            int nameLength = r.UShort();
            // Special procedures other than sp_executesql (id 10), such as sp_prepare or
            // sp_execute, get the name ? here and so fail as unknown procedures.
            string name = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Chars(nameLength);
            r.UShort();
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            try
            {
                while (r.Position < message.Length && message[r.Position] != 0x80 && message[r.Position] != 0xFF)
                {
                    string parameterName = r.Chars(r.Byte());
                    // The parameter's status flags are skipped, so output parameters are never
                    // sent back; SQL Server returns their values after the call.
                    r.Byte();
                    parameters.Add(new KeyValuePair<string, object>(parameterName, r.Value()));
                }
                name = Regex.Replace(name, @"^(\[?dbo\]?\.)?\[?|\]$", "");
                Dictionary<string, object> bound = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                string sql;
                Procedure procedure = null;
                if (name == "sp_executesql")
                {
                    sql = Translate(Convert.ToString(parameters[0].Value));
                    foreach (KeyValuePair<string, object> p in parameters.Skip(2)) bound[p.Key] = p.Value;
                }
                else if (procedures.TryGetValue(name, out procedure))
                {
                    sql = procedure.Body;
                    foreach (KeyValuePair<string, string> d in procedure.Defaults) bound[d.Key] = d.Value;
                    foreach (KeyValuePair<string, object> p in parameters)
                    {
                        if (!procedure.Defaults.ContainsKey(p.Key)) throw new SqlError(8145, p.Key + " is not a parameter for procedure " + name + ".");
                        bound[p.Key] = p.Value;
                    }
                }
                else
                {
                    throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
                }
                Execute(db, sql, bound, reply, 0xFF);
                // The return status is always 0, whereas SQL Server sends the value that the
                // procedure's RETURN gave.
                reply.Byte(0x79); reply.Int(0);
                reply.Done(0xFE, 0, 0xE0, 0);
            }
            catch (Exception e)
            {
                reply.Error(e);
                reply.Done(0xFE, 0x02, 0xE0, 0);
            }
        }

        /// <summary>
        /// Runs the statements, writing each result set followed by a DONE token (or DONEINPROC inside an
        /// RPC), then one more for the rows that INSERT, UPDATE and DELETE changed.
        /// </summary>
        static void Execute(SqliteConnection db, string sql, Dictionary<string, object> values, TokenWriter reply, byte doneToken)
        {
            using (SqliteCommand command = new SqliteCommand(sql, db))
            {
                foreach (string name in Regex.Matches(Regex.Replace(sql, "'[^']*'", ""), @"@\w+").Cast<Match>().Select(m => m.Value).Distinct())
                {
                    object value;
                    if (values.TryGetValue(name, out value)) command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                }
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        List<object[]> rows = new List<object[]>();
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                        WriteResult(reader, rows, reply);
                        reply.Done(doneToken, 0x11, 0xC1, rows.Count);
                    } while (reader.NextResult());
                    if (reader.RecordsAffected >= 0) reply.Done(doneToken, 0x11, 0xC3, reader.RecordsAffected);
                }
            }
        }

        static void WriteResult(SqliteDataReader reader, List<object[]> rows, TokenWriter reply)
        {
            int count = reader.FieldCount;
            char[] kinds = new char[count];
            for (int i = 0; i < count; i++)
            {
                // Column types come from the values in the rows and not from declared types, so a
                // column with no rows or only NULLs is sent as nvarchar, and a money column
                // holding 1500 and 2000 is sent as int; SQL Server sends each column's declared
                // type.
                List<object> values = rows.Select(r => r[i]).Where(v => !(v is DBNull)).ToList();
                if (values.Any(v => v is string && ((string)v).Length > 4000)) kinds[i] = 'L';
                else if (values.Count == 0 || values.Any(v => v is string)) kinds[i] = 'S';
                else if (values.All(v => v is long)) kinds[i] = values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? '4' : '8';
                else if (values.All(v => v is long || v is double)) kinds[i] = 'F';
                else if (values.All(v => v is byte[])) kinds[i] = 'B';
                else kinds[i] = 'S';
            }
            reply.Byte(0x81); reply.UShort(count);
            for (int i = 0; i < count; i++)
            {
                reply.Int(0); reply.UShort(0x0001);
                switch (kinds[i])
                {
                    case '4': reply.Byte(0x26); reply.Byte(4); break;
                    case '8': reply.Byte(0x26); reply.Byte(8); break;
                    case 'F': reply.Byte(0x6D); reply.Byte(8); break;
                    case 'B': reply.Byte(0xA5); reply.UShort(8000); break;
                    case 'L': reply.Byte(0xE7); reply.UShort(0xFFFF); reply.Bytes(Collation); break;
                    default: reply.Byte(0xE7); reply.UShort(8000); reply.Bytes(Collation); break;
                }
                reply.BVarChar(reader.GetName(i));
            }
            foreach (object[] row in rows)
            {
                reply.Byte(0xD1);
                for (int i = 0; i < count; i++)
                {
                    object v = row[i];
                    bool isNull = v is DBNull;
                    switch (kinds[i])
                    {
                        case '4': if (isNull) reply.Byte(0); else { reply.Byte(4); reply.Int((int)(long)v); } break;
                        case '8': if (isNull) reply.Byte(0); else { reply.Byte(8); reply.Bytes(BitConverter.GetBytes((long)v)); } break;
                        case 'F': if (isNull) reply.Byte(0); else { reply.Byte(8); reply.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                        case 'B': if (isNull) reply.UShort(0xFFFF); else { reply.UShort(((byte[])v).Length); reply.Bytes((byte[])v); } break;
                        case 'L':
                            if (isNull) { reply.Bytes(BitConverter.GetBytes(ulong.MaxValue)); break; }
                            byte[] plp = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                            reply.Bytes(BitConverter.GetBytes((long)plp.Length));
                            if (plp.Length > 0) { reply.Int(plp.Length); reply.Bytes(plp); }
                            reply.Int(0);
                            break;
                        default:
                            if (isNull) { reply.UShort(0xFFFF); break; }
                            string text = Convert.ToString(v, CultureInfo.InvariantCulture);
                            reply.UShort(text.Length * 2); reply.Bytes(Encoding.Unicode.GetBytes(text));
                            break;
                    }
                }
            }
        }
    }

    /// <summary>Reads the parameters of an RPC request.</summary>
    class TdsReader
    {
        readonly byte[] data;
        public int Position;
        public TdsReader(byte[] data, int position) { this.data = data; Position = position; }
        public byte Byte() { return data[Position++]; }
        public int UShort() { int v = BitConverter.ToUInt16(data, Position); Position += 2; return v; }
        public byte[] Take(int n) { byte[] b = new byte[n]; Array.Copy(data, Position, b, 0, n); Position += n; return b; }
        public string Chars(int n) { return Encoding.Unicode.GetString(Take(n * 2)); }

        /// <summary>TYPE_INFO and the value of one parameter.</summary>
        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6A: case 0x6C:
                    {
                        Byte();
                        int scale = 0;
                        if (type == 0x6A || type == 0x6C) { Byte(); scale = Byte(); }
                        int length = Byte();
                        if (length == 0) return null;
                        byte[] b = Take(length);
                        if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                        if (type == 0x6F) return DateText(b);
                        if (type == 0x6A || type == 0x6C)
                        {
                            // Decimal and numeric parameters are bound as double here, so digits
                            // beyond double precision are lost, whereas SQL Server keeps the exact
                            // decimal.
                            return (double)new decimal(BitConverter.ToInt32(b, 1), length > 5 ? BitConverter.ToInt32(b, 5) : 0, length > 9 ? BitConverter.ToInt32(b, 9) : 0, b[0] == 0, (byte)scale);
                        }
                        long v = 0;
                        for (int i = length - 1; i >= 0; i--) v = (v << 8) | b[i];
                        if (length == 2) return (long)(short)v;
                        if (length == 4) return (long)(int)v;
                        return v;
                    }
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = UShort();
                        bool text = type != 0xA5 && type != 0xAD;
                        if (text) Take(5);
                        byte[] bytes;
                        if (max == 0xFFFF)
                        {
                            ulong total = BitConverter.ToUInt64(Take(8), 0);
                            if (total == ulong.MaxValue) return null;
                            MemoryStream all = new MemoryStream();
                            int chunk;
                            while ((chunk = BitConverter.ToInt32(Take(4), 0)) > 0) all.Write(Take(chunk), 0, chunk);
                            bytes = all.ToArray();
                        }
                        else
                        {
                            int length = UShort();
                            if (length == 0xFFFF) return null;
                            bytes = Take(length);
                        }
                        if (!text) return bytes;
                        // Varchar and char bytes are decoded as UTF-8 here; SQL Server reads them
                        // in the code page of the collation, so non-ASCII text can come out
                        // differently.
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.UTF8.GetString(bytes);
                    }
                case 0x28:
                    {
                        int length = Byte();
                        if (length == 0) return null;
                        byte[] b = Take(3);
                        return new DateTime(1, 1, 1).AddDays(b[0] | (b[1] << 8) | (b[2] << 16)).ToString("yyyy-MM-dd");
                    }
                default:
                    throw new SqlError(8016, "The parameter type 0x" + type.ToString("X2") + " is not supported by the stand-in.");
            }
        }

        static string DateText(byte[] b)
        {
            DateTime value = b.Length == 4
                ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2))
                : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0);
            return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Builds the tokens of one reply.</summary>
    class TokenWriter
    {
        readonly MemoryStream buffer = new MemoryStream();
        public int Length { get { return (int)buffer.Length; } }
        public byte[] ToArray() { return buffer.ToArray(); }
        public void Byte(int b) { buffer.WriteByte((byte)b); }
        public void Bytes(byte[] b) { buffer.Write(b, 0, b.Length); }
        public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Done(byte token, int status, int command, long rows)
        {
            Byte(token); UShort(status); UShort(command); Bytes(BitConverter.GetBytes(rows));
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            TokenWriter body = new TokenWriter();
            body.Byte(type); body.BVarChar(newValue); body.BVarChar(oldValue);
            Byte(0xE3); UShort(body.Length); Bytes(body.ToArray());
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3); UShort(3 + newValue.Length + oldValue.Length);
            Byte(type); Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue);
        }

        /// <summary>An ERROR token of class 16, which the client raises as SqlException.</summary>
        public void Error(Exception e)
        {
            SqlError known = e as SqlError;
            string message = e.Message;
            TokenWriter body = new TokenWriter();
            // Every failure that is not a SqlError, including every SQLite error, carries number
            // 50000 here, so a client that checks SqlException.Number (2627 for a duplicate key,
            // say) never sees SQL Server's own numbers.
            body.Int(known != null ? known.Number : 50000); body.Byte(1); body.Byte(16);
            body.UShort(message.Length); body.Bytes(Encoding.Unicode.GetBytes(message));
            body.BVarChar("standin"); body.BVarChar(""); body.Int(1);
            Byte(0xAA); UShort(body.Length); Bytes(body.ToArray());
        }
    }
}
