// Stand-in for Microsoft SQL Server, which can't be had here: TDS on 127.0.0.1 in front of SQLite.
//   SqlServer <port> <database-file> [script.sql ...]
// The scripts (T-SQL, batches split at GO) run when the database file is new, before it listens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

static class Program
{
    static void Main(string[] args)
    {
        string database = Path.GetFullPath(args[1]);
        bool fresh = !File.Exists(database);
        if (fresh)
        {
            using (var session = new Session(database))
                for (int i = 2; i < args.Length; i++)
                    foreach (string batch in Lexer.SplitBatches(File.ReadAllText(args[i])))
                        if (batch.Trim().Length > 0)
                            session.ExecuteBatch(batch, new Dictionary<string, TypedValue>(), new List<Outcome>());
        }
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + args[0] + " (" + database + ")");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() =>
            {
                try
                {
                    using (client)
                    using (var session = new Session(database))
                        new TdsConnection(client.GetStream(), session).Run();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                }
            }).Start();
        }
    }
}
