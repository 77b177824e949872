using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using POS;

namespace POS.Tests
{
    /// <summary>
    /// Starts the head-office stand-in (stubs/HeadOffice, built by the solution) on a free port with a
    /// fresh data folder and db/HQ.sql + db/HQ.seed.sql, and points the till's head-office settings
    /// (SysVar.sWebServiceUrl, API.strServer) at it. Disposing kills the process.
    /// </summary>
    public class HeadOfficeFixture : IDisposable
    {
        public readonly string Url;
        public readonly int Port;
        readonly string mDataDir;
        readonly Process mProcess;

        public HeadOfficeFixture()
        {
            string root = DatabaseFixture.FindRepoRoot();
            Port = DatabaseFixture.FreePort();
            mDataDir = Path.Combine(Path.GetTempPath(), "hq-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mDataDir);
            var psi = new ProcessStartInfo("dotnet",
                string.Format("\"{0}\" --port {1} --data \"{2}\" --script \"{3}\" --script \"{4}\"",
                    Path.Combine(root, "stubs", "HeadOffice", "bin", "Debug", "net10.0", "HeadOffice.dll"), Port, mDataDir,
                    Path.Combine(root, "db", "HQ.sql"), Path.Combine(root, "db", "HQ.seed.sql")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            mProcess = Process.Start(psi);
            var ready = new ManualResetEvent(false);
            string errors = "";
            mProcess.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("listening on")) ready.Set(); };
            mProcess.ErrorDataReceived += (s, e) => { if (e.Data != null) errors += e.Data + "\n"; };
            mProcess.BeginOutputReadLine();
            mProcess.BeginErrorReadLine();
            var deadline = DateTime.Now.AddSeconds(120);
            while (!ready.WaitOne(200))
            {
                if (mProcess.HasExited || DateTime.Now > deadline)
                    throw new InvalidOperationException("head-office stand-in did not start: " + errors);
            }
            Url = "http://127.0.0.1:" + Port;
            PointTill();
        }

        /// <summary>
        /// Points the till's head-office settings at the stand-in (and, when the local database is up,
        /// Parameter_Pos.FWebServiceUrl and Set.Ini [Remote] Server) and turns the link on.
        /// </summary>
        public void PointTill()
        {
            if (!string.IsNullOrEmpty(SysVar.sLocalCon))
                DataHelperLocal.ExecuteSQL("UPDATE Parameter_Pos SET FWebServiceUrl = '" + Url + "'");
            if (!string.IsNullOrEmpty(API.sIniFile))
                API.IniWriteValue("Remote", "Server", Url, API.sIniFile);
            SysVar.sWebServiceUrl = Url;
            API.strServer = Url;
            SysVar.bWebServiceFlag = true;
            SysVar.NetState = true;
            SysVar.sFIdentify = "Dratenia";
        }

        public void Dispose()
        {
            try { if (!mProcess.HasExited) mProcess.Kill(); mProcess.WaitForExit(5000); } catch { }
            try { Directory.Delete(mDataDir, true); } catch { }
        }
    }
}
