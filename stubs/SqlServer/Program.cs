// Stands in for Microsoft SQL Server: a TDS 7.x server on 127.0.0.1 for System.Data.SqlClient (Mono), running T-SQL
// parsed by Microsoft.SqlServer.TransactSql.ScriptDom with an own interpreter; databases kept in memory and saved
// as one JSON file per database under the data folder.
// Usage: dotnet SqlServer.dll --port P --data DIR [--script DB FILE]... [--exit]
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace SqlServer;

public static class Scripts
{
    /// <summary>Runs FILE (batches separated by lines holding only GO) in DATABASE, creating it if missing.</summary>
    public static void RunScript(Engine e, string database, string file)
    {
        e.GetDatabase(database, true);
        using var s = e.OpenSession(database);
        var batches = Regex.Split(File.ReadAllText(file), @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        var line = 1;
        foreach (var b in batches)
        {
            if (b.Trim().Length > 0)
                try { s.Execute(b); }
                catch (SqlError x) { throw new SqlError(x.Number, $"{file}:{line + x.Line - 1}: Msg {x.Number}: {x.Message}"); }
            line += b.Count(c => c == '\n');
        }
    }
}

static class Program
{
    static int Main(string[] args)
    {
        int port = 1433; string data = "data"; var exit = false; var scripts = new List<(string, string)>();
        for (var i = 0; i < args.Length; i++)
            switch (args[i])
            {
                case "--port": port = int.Parse(args[++i]); break;
                case "--data": data = args[++i]; break;
                case "--script": scripts.Add((args[i + 1], args[i + 2])); i += 2; break;
                case "--exit": exit = true; break;
                default: Console.Error.WriteLine("usage: SqlServer --port P --data DIR [--script DB FILE]... [--exit]"); return 2;
            }
        var engine = new Engine(data);
        foreach (var (db, file) in scripts)
            try { Scripts.RunScript(engine, db, file); }
            catch (SqlError e) { Console.Error.WriteLine(e.Message); return 1; }
        if (exit) return 0;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        Console.Out.Flush();
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new TdsConnection(client.GetStream(), engine).Run()) { IsBackground = true }.Start();
        }
    }
}
