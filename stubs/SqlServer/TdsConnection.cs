// Part of the SQL Server stand-in (see Program.cs): one client connection over TDS 7.4, served by
// one SQLite connection, so each client's transaction stays its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class TdsConnection
    {
        private const int PacketSize = 4096;
        private const byte Done = 0xFD;
        private const byte DoneProc = 0xFE;

        /// <summary>
        /// The TDS type and length sent for each column type of the schema; count(*) comes back
        /// from SQLite as INTEGER.
        /// </summary>
        private static readonly Dictionary<string, byte[]> ColumnTypes = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "uniqueidentifier", new byte[] { 0x24, 16 } },
            { "datetime", new byte[] { 0x6F, 8 } },
            { "int", new byte[] { 0x26, 4 } },
            { "integer", new byte[] { 0x26, 4 } },
        };

        private TcpClient _client;
        private NetworkStream _stream;
        private SqliteConnection _database;
        private SqliteTransaction _transaction;
        private long _transactionId;

        public TdsConnection(TcpClient client, string connectionString)
        {
            _client = client;
            _stream = client.GetStream();
            _database = new SqliteConnection(connectionString);
        }

        public void Run()
        {
            using (_client)
            using (_database)
            {
                try
                {
                    _database.Open();
                    while (true)
                    {
                        byte[] header = new byte[8];
                        // A reset flag in the status byte undoes only the open transaction, unlike
                        // SQL Server, which also resets the session's settings and temporary
                        // tables.
                        byte[] body = ReadMessage(header);
                        // A pooled connection being reused starts over with no transaction.
                        if ((header[1] & 0x08) != 0)
                            EndTransaction(false);
                        byte[] reply;
                        try
                        {
                            reply = Answer(header[0], body);
                        }
                        catch (Exception ex)
                        {
                            reply = Error(ex.Message, header[0] == 0x03 ? DoneProc : Done);
                        }
                        Reply(reply);
                    }
                }
                catch (IOException)
                {
                    // The client has gone; disposing the SQLite connection rolls back its work.
                }
            }
        }

        /// <summary>
        /// Reads the packets of one message; header gets the first packet's header.
        /// </summary>
        private byte[] ReadMessage(byte[] header)
        {
            MemoryStream message = new MemoryStream();
            byte[] packetHeader = header;
            while (true)
            {
                _stream.ReadExactly(packetHeader);
                byte[] data = new byte[((packetHeader[2] << 8) | packetHeader[3]) - 8];
                _stream.ReadExactly(data);
                message.Write(data);
                if ((packetHeader[1] & 0x01) != 0)
                    return message.ToArray();
                packetHeader = new byte[8];
            }
        }

        private void Reply(byte[] message)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, message.Length - offset);
                bool last = offset + length == message.Length;
                byte[] header = { 0x04, (byte)(last ? 0x01 : 0x00), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 };
                _stream.Write(header);
                _stream.Write(message, offset, length);
                offset += length;
            }
            while (offset < message.Length);
        }

        private byte[] Answer(byte type, byte[] body)
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(reply);
            BinaryReader reader = new BinaryReader(new MemoryStream(body));
            switch (type)
            {
                case 0x12:
                    WritePrelogin(writer);
                    break;
                case 0x10:
                    WriteLogin(writer, body);
                    break;
                case 0x01:
                    SkipAllHeaders(reader);
                    Execute(writer, Encoding.Unicode.GetString(reader.ReadBytes(body.Length)), new List<SqliteParameter>(), Done);
                    break;
                case 0x03:
                    SkipAllHeaders(reader);
                    ExecuteRpc(writer, reader);
                    break;
                case 0x0E:
                    SkipAllHeaders(reader);
                    ManageTransaction(writer, reader);
                    break;
                default:
                    // Other packet types, such as a cancel (attention) or a bulk load, get an
                    // error reply, where SQL Server would serve them.
                    throw new NotSupportedException("Packet type " + type + " is not served.");
            }
            writer.Flush();
            return reply.ToArray();
        }

        private static void SkipAllHeaders(BinaryReader reader)
        {
            reader.BaseStream.Position = reader.ReadInt32();
        }

        private static void WritePrelogin(BinaryWriter writer)
        {
            // VERSION, ENCRYPTION (not supported: no TLS), INSTOPT, MARS (off).
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                writer.Write(tokens[i]);
                writer.Write(new byte[] { (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length });
                offset += values[i].Length;
            }
            writer.Write((byte)0xFF);
            foreach (byte[] value in values)
                writer.Write(value);
        }

        /// <summary>
        /// Any login is accepted; the database asked for in the login is the one answered.
        /// </summary>
        private static void WriteLogin(BinaryWriter writer, byte[] login)
        {
            // The database name is echoed back unchecked and the same SQLite file answers whatever
            // name is asked for, whereas SQL Server refuses a login to an unknown database.
            string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), 2 * BitConverter.ToUInt16(login, 70));
            WriteToken(writer, 0xE3, w => { w.Write((byte)1); WriteBVarChar(w, database); WriteBVarChar(w, string.Empty); });
            WriteToken(writer, 0xE3, w => { w.Write((byte)4); WriteBVarChar(w, PacketSize.ToString()); WriteBVarChar(w, PacketSize.ToString()); });
            WriteToken(writer, 0xE3, w => { w.Write((byte)7); w.Write(new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 }); });
            WriteToken(writer, 0xAD, w =>
            {
                w.Write((byte)1);
                w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                WriteBVarChar(w, "SQL Server stand-in");
                w.Write(new byte[] { 15, 0, 0, 0 });
            });
            WriteDone(writer, Done, 0, 0);
        }

        /// <summary>
        /// sp_executesql: the statement, its declarations, then one value per parameter.
        /// </summary>
        private void ExecuteRpc(BinaryWriter writer, BinaryReader reader)
        {
            if (reader.ReadUInt16() != 0xFFFF || reader.ReadUInt16() != 10)
                throw new NotSupportedException("Only sp_executesql is served.");
            reader.ReadUInt16();
            string statement = (string)ReadParameter(reader).Value;
            ReadParameter(reader);
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
                parameters.Add(ReadParameter(reader));
            Execute(writer, statement, parameters, DoneProc);
        }

        /// <summary>
        /// uniqueidentifier and datetime values stay their TDS bytes, so they compare and go back
        /// as they came.
        /// </summary>
        private static SqliteParameter ReadParameter(BinaryReader reader)
        {
            // SQL Server ignores trailing spaces in parameter names.
            string name = Encoding.Unicode.GetString(reader.ReadBytes(2 * reader.ReadByte())).TrimEnd();
            reader.ReadByte();
            byte type = reader.ReadByte();
            object value;
            switch (type)
            {
                case 0xE7:
                    reader.ReadBytes(7);
                    ushort length = reader.ReadUInt16();
                    value = length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
                    break;
                case 0x24:
                case 0x6F:
                case 0x26:
                    reader.ReadByte();
                    byte[] bytes = reader.ReadBytes(reader.ReadByte());
                    value = bytes.Length == 0 ? null : type == 0x26 ? BitConverter.ToInt32(bytes) : bytes;
                    break;
                default:
                    throw new NotSupportedException("Parameter type " + type + " is not served.");
            }
            return new SqliteParameter(name, value ?? DBNull.Value);
        }

        private void Execute(BinaryWriter writer, string statement, List<SqliteParameter> parameters, byte doneToken)
        {
            SqliteCommand command = _database.CreateCommand();
            command.CommandText = statement;
            command.Transaction = _transaction;
            command.Parameters.AddRange(parameters);
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                // Statements go to SQLite as sent, so a valid T-SQL statement that SQLite does not
                // accept fails here, though SQL Server would run it.
                long count = reader.FieldCount > 0 ? WriteRows(writer, reader) : reader.RecordsAffected;
                WriteDone(writer, doneToken, 0x10, count);
            }
        }

        private static long WriteRows(BinaryWriter writer, SqliteDataReader reader)
        {
            byte[][] types = new byte[reader.FieldCount][];
            writer.Write((byte)0x81);
            writer.Write((ushort)types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                // Only these column types can be sent back; a result with any other column type,
                // such as text, fails, where SQL Server would return it.
                if (!ColumnTypes.TryGetValue(reader.GetDataTypeName(i), out types[i]))
                    throw new NotSupportedException("Column type " + reader.GetDataTypeName(i) + " is not served.");
                writer.Write(0);
                writer.Write((ushort)1);
                writer.Write(types[i]);
                WriteBVarChar(writer, reader.GetName(i));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < types.Length; i++)
                {
                    byte[] value = reader.IsDBNull(i) ? new byte[0]
                        : types[i][0] == 0x26 ? BitConverter.GetBytes(reader.GetInt32(i)) : (byte[])reader.GetValue(i);
                    writer.Write((byte)value.Length);
                    writer.Write(value);
                }
            }
            return rows;
        }

        /// <summary>
        /// Begin (5), commit (7) or rollback (8), answered with the ENVCHANGE that ends or starts
        /// the client's transaction.
        /// </summary>
        private void ManageTransaction(BinaryWriter writer, BinaryReader reader)
        {
            ushort request = reader.ReadUInt16();
            byte[] id = BitConverter.GetBytes(_transactionId);
            // The isolation level and name that follow a begin request are not read, so every
            // transaction runs at SQLite's own isolation, where SQL Server applies the level asked
            // for.
            if (request == 5)
            {
                EndTransaction(false);
                _transaction = _database.BeginTransaction();
                id = BitConverter.GetBytes(++_transactionId);
                WriteToken(writer, 0xE3, w => { w.Write((byte)8); w.Write((byte)8); w.Write(id); w.Write((byte)0); });
            }
            else if (request == 7 || request == 8)
            {
                EndTransaction(request == 7);
                WriteToken(writer, 0xE3, w => { w.Write((byte)(request == 7 ? 9 : 10)); w.Write((byte)0); w.Write((byte)8); w.Write(id); });
            }
            else
                throw new NotSupportedException("Transaction request " + request + " is not served.");
            WriteDone(writer, Done, 0, 0);
        }

        private void EndTransaction(bool commit)
        {
            if (_transaction == null)
                return;
            if (commit)
                _transaction.Commit();
            else
                _transaction.Rollback();
            _transaction.Dispose();
            _transaction = null;
        }

        private static byte[] Error(string message, byte doneToken)
        {
            MemoryStream reply = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(reply);
            WriteToken(writer, 0xAA, w =>
            {
                w.Write(50000);
                w.Write((byte)1);
                w.Write((byte)16);
                w.Write((ushort)message.Length);
                w.Write(Encoding.Unicode.GetBytes(message));
                WriteBVarChar(w, "SQL Server stand-in");
                WriteBVarChar(w, string.Empty);
                w.Write(1);
            });
            WriteDone(writer, doneToken, 0x02, 0);
            writer.Flush();
            return reply.ToArray();
        }

        /// <summary>
        /// A token whose 2-byte length precedes what content writes.
        /// </summary>
        private static void WriteToken(BinaryWriter writer, byte token, Action<BinaryWriter> content)
        {
            MemoryStream data = new MemoryStream();
            BinaryWriter dataWriter = new BinaryWriter(data);
            content(dataWriter);
            dataWriter.Flush();
            writer.Write(token);
            writer.Write((ushort)data.Length);
            writer.Write(data.ToArray());
        }

        private static void WriteDone(BinaryWriter writer, byte token, ushort status, long count)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write((ushort)0);
            writer.Write(count);
        }

        private static void WriteBVarChar(BinaryWriter writer, string value)
        {
            writer.Write((byte)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
