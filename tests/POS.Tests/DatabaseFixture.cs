/*
 * Runs one private database server process for the whole test run, loading db/C8POS.sql and then
 * db/C8POS.seed.sql into a temporary folder, and points the till code at it through a generated
 * Set.Ini. The constructor blocks until the server prints its listening line, then writes the INI,
 * sets API.sIniFile and checks the connection, so every test receives an instance that is already
 * connected. Dispose kills the process and deletes the folder. DatabaseCollection binds one
 * instance to the "Database" collection, and tests reuse WriteIni and FreePort to build INI files
 * for other ports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using POS;
using Xunit;

// The forms under test share one WinForms and GDI+ (pango) state, which is not safe for two threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace POS.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free port with a fresh data folder, loads
    /// db/C8POS.sql and db/C8POS.seed.sql, writes a Set.Ini for the run, points API.sIniFile at it and
    /// calls DataHelperLocal.CheckLocalConn(). Disposing kills the stand-in.
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        /// <summary>
        /// Set once in the constructor. IniFile and Port are what tests use to reconnect after
        /// changing API.sIniFile.
        /// </summary>
        public readonly string RepoRoot;
        public readonly string DataDir;
        public readonly string IniFile;
        public readonly int Port;
        private readonly Process mServer;

        public DatabaseFixture()
        {
            RepoRoot = FindRepoRoot();
            // A folder named by a GUID keeps this run's data apart from any earlier or concurrent
            // run.
            DataDir = Path.Combine(Path.GetTempPath(), "c8pos-db-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Port = FreePort();

            string server = Path.Combine(RepoRoot, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");
            ProcessStartInfo psi = new ProcessStartInfo("dotnet",
                string.Format("\"{0}\" --port {1} --data \"{2}\" --script C8POS \"{3}\" --script C8POS \"{4}\"",
                    server, Port, DataDir, Path.Combine(RepoRoot, "db", "C8POS.sql"), Path.Combine(RepoRoot, "db", "C8POS.seed.sql")));
            // Output is redirected and shell execution is off, so the two handlers below can read
            // what the server prints.
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            mServer = Process.Start(psi);
            StringBuilder err = new StringBuilder();
            // The handler runs on a reader thread, so err is locked both here and where the
            // message is built.
            mServer.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (err) err.AppendLine(e.Data); };
            mServer.BeginErrorReadLine();
            ManualResetEvent listening = new ManualResetEvent(false);
            // The first line starting with the listening prefix releases the wait below. Lines
            // arriving later are ignored.
            mServer.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on 127.0.0.1:")) listening.Set(); };
            mServer.BeginOutputReadLine();
            // Waits up to 60 seconds. On timeout the process is killed and the folder removed, and
            // everything the server wrote to stderr goes into the exception text.
            if (!listening.WaitOne(60000))
            {
                Dispose();
                lock (err) throw new InvalidOperationException("SqlServer stand-in did not start: " + err);
            }

            IniFile = Path.Combine(DataDir, "Set.Ini");
            WriteIni(IniFile, Port);
            API.sIniFile = IniFile;
            if (!DataHelperLocal.CheckLocalConn())
                throw new InvalidOperationException("CheckLocalConn failed on " + SysVar.sLocalCon);
        }

        /// <summary>The till's Set.Ini with the database on 127.0.0.1:port.</summary>
        public static void WriteIni(string file, int port)
        {
            string text = File.ReadAllText(Path.Combine(FindRepoRoot(), "src", "Set.Ini"));
            // Only the Port=14330 entry changes. Every other setting is copied from src/Set.Ini as
            // it stands.
            File.WriteAllText(file, text.Replace("Port=14330", "Port=" + port));
        }

        public static string FindRepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent folders from the test output until one holds C8POS.slnx. TrimEnd drops
            // a trailing separator so that GetDirectoryName returns the parent, not the same
            // folder.
            while (dir != null && !File.Exists(Path.Combine(dir, "C8POS.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            if (dir == null) throw new InvalidOperationException("C8POS.slnx not found above " + AppDomain.CurrentDomain.BaseDirectory);
            return dir;
        }

        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused port. The listener stops at once so that the
            // caller can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            // Errors are swallowed so that Dispose can also run from the constructor's timeout
            // path and still try to remove the folder.
            try { if (!mServer.HasExited) mServer.Kill(); mServer.WaitForExit(5000); } catch { }
            try { Directory.Delete(DataDir, true); } catch { }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
