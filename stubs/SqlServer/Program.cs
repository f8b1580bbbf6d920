// Stand-in for SQL Server, not SQL Server itself: it serves the part of the TDS protocol that
// System.Data.SqlClient uses for SqlOrdersSession and SqlOrderDAL, and runs every statement
// unchanged on SQLite. For tests and the example only.
//
//   SqlServer PORT SCHEMA.sql
//
// listens on 127.0.0.1:PORT and applies SCHEMA.sql to a fresh SQLite database file in the
// temporary folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            // A fresh database for each start; one file per port, so two stand-ins can run at once.
            string databasePath = Path.Combine(Path.GetTempPath(), "SalesDB-" + port + ".db");
            File.Delete(databasePath);
            string connectionString = "Data Source=" + databasePath;

            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(args[1]);
                command.ExecuteNonQuery();
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new TdsConnection(client, connectionString).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
