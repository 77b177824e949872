/*
 * Starts the point-of-sale client: it sets up the ID generator and the Windows date and time
 * formats, refuses to start a second instance, checks the local database behind a splash form and
 * lets the user reconfigure it if needed, then reads the remote server settings from Set.Ini and
 * shows the login form. Only after a successful login does it register the Newtonsoft.Json
 * resolver and run the main window. Cancelling the connection or login dialog ends the program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Loading;
using POS.POSWebService;
using System.Reflection;
using System.Runtime.InteropServices;
using Yitter.IdGenerator;

namespace POS
{
    internal static class Program
    {
        public const int LOCALE_SLONGDATE = 32;  // long date format string, as sprintf pszFormat eg, "dddd yyyy"
        public const int LOCALE_SSHORTDATE = 31;  // short date format string, as sprintf pszFormat eg, "M/d/yy" - Year 4 digits: "M/d/yyyy"
        public const int LOCALE_STIME = 4099;  // time separator string, as sprintf pszFormat

        [DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLCID")]
        public static extern int GetSystemDefaultLCID();

        [DllImport("kernel32.dll", EntryPoint = "SetLocaleInfoA")]
        public static extern int SetLocaleInfo(int Locale, int LCType, string lpLCData);

        /// <summary>
        /// Writes 24-hour time and yyyy-MM-dd short and long date patterns into the system default
        /// locale through the Win32 API, so the Windows locale settings change rather than only
        /// this process's culture. Any exception is printed to the console and startup continues.
        /// </summary>
        public static void SetDateTimeFormat()
        {
            try
            {
                int Locale = GetSystemDefaultLCID();
                SetLocaleInfo(Locale, LOCALE_STIME, "HH:mm:ss");
                SetLocaleInfo(Locale, LOCALE_SSHORTDATE, "yyyy-MM-dd");
                SetLocaleInfo(Locale, LOCALE_SLONGDATE, "yyyy-MM-dd");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public static void Initialize()
        {
            //监听源代码引用GAC Json的操作
            AppDomain.CurrentDomain.AssemblyResolve += ResolveNewtonsoftJson;
        }

        /// <summary>
        /// Runs only when normal assembly loading fails. A request for Newtonsoft.Json with major
        /// version 4 gets Newtonsoft.Json.dll from the base directory, and any other version gets
        /// Newtonsoft.Json.9.dll. Every other assembly name returns null, so that load still fails.
        /// </summary>
        private static Assembly ResolveNewtonsoftJson(object sender, ResolveEventArgs args)
        {
            //加载引用Newtonsoft 9.0的类库
            //加载引用4.5的类库
            string binPath = AppDomain.CurrentDomain.BaseDirectory;
            string jsonPath = Path.Combine(binPath, "Newtonsoft.Json.dll");
            string jsonPath2 = Path.Combine(binPath, "Newtonsoft.Json.9.dll");
            var assembly = Assembly.LoadFrom(jsonPath);
            if (args.Name.StartsWith("Newtonsoft.Json,"))
            {
                Version version = new Version(new AssemblyName(args.Name).Version.ToString());
                if (version.Major == 4)
                {
                    return Assembly.LoadFrom(jsonPath);
                }
                else
                {
                    return Assembly.LoadFrom(jsonPath2);
                }
            }
            return null;

        }
        [STAThread]
        private static void Main(string[] args)
        {
            // Sets the process-wide Yitter ID generator once, before any form can ask it for IDs.
            var options = new IdGeneratorOptions(1);
            YitIdHelper.SetIdGenerator(options);

            SetDateTimeFormat();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //检查是否已开启
            Process _current = Process.GetCurrentProcess();
            // The list includes this process, so more than one match means another process with
            // the same name is running.
            if (Process.GetProcessesByName(_current.ProcessName).Length > 1)
            {
                MessageBox.Show("程序已在运行!", "提示");
                Application.Exit();
                return;
            }

            API.sIniFile = Application.StartupPath + @"\Set.Ini";
            bool blConn = false;
            frm_flash frm = new frm_flash("");
            frm.Show();
            // Lets the splash form paint before the blocking database check.
            Application.DoEvents();

            POSWebService.POSWebService ws = new POSWebService.POSWebService();
            blConn = DataHelperLocal.CheckLocalConn();
            frm.Close();
            frm.Dispose();

            if (!blConn)
            {
                frmConnectToDB frm_connect = new frmConnectToDB();

                if (frm_connect.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }
                frm_connect.Dispose();
                string _msg = "重新连接了数据库，要清理数据吗?" + "\r\n 注：如第一次安装本软件，建议清理数据！";

                if (MessageBox.Show(_msg, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    frmClearData frmClear = new frmClearData();
                    frmClear.ShowDialog();
                    frmClear.Dispose();
                }
            }

            API.strServer = API.IniReadValue("Remote", "Server", API.sIniFile);
            // TimeSeq is read as minutes and stored multiplied by 60, so 5 becomes 300; a
            // non-numeric value makes Convert.ToInt32 throw.
            API.dTime = Convert.ToInt32(API.IniReadValue("Remote", "TimeSeq", API.sIniFile)) * 60;

            frmLogin frm_login = new frmLogin();
            if (frm_login.ShowDialog() != DialogResult.OK)
            {
                Application.Exit();
            }
            else
            {
                frm_login.Dispose();

                Initialize();
                Application.Run(new frmMainWin());
                // Forces the process to exit with code 0 once the main window's message loop ends.
                Environment.Exit(0);
            }
        }
    }
}
