/*
 * Drives frmLogin as a cashier would, through SaleWindow.Login with user, password and offline
 * flag, against the local database and the head-office server from HeadOfficeFixture. Message
 * boxes raised on the way are collected as caption|text entries, so tests assert both the dialog
 * result and every message in order. Successful logins take the till's shift in Parameter_Pos and
 * Pr_PosClass, which all tests in the collection share, so each test expecting one to succeed
 * first calls CloseShift. Other tests show the form only to run its load, call its settings
 * handler, or send a registration request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// Start and login (issue 7): frmLogin shown as Program.Main shows it, typed into and confirmed as a
    /// cashier does, against the local database and the head-office stand-in.
    /// </summary>
    [Collection("Database")]
    public class LoginTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// Kept so tests that point the till elsewhere can point it back at head office in a
        /// finally block.
        /// </summary>
        private readonly HeadOfficeFixture mHq;

        /// <summary>
        /// Runs before each test: sets the ini file the login reads and writes, checks the local
        /// connection, and resets head-office settings an earlier test may have changed.
        /// </summary>
        public LoginTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            mHq = hq;
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
        }

        private static DialogResult Login(string user, string password, bool offline, List<string> shown)
        {
            return SaleWindow.Login(user, password, offline, shown);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            SaleWindow.Raise(control, method, e);
        }

        /// <summary>Shows frmLogin (its load runs) and closes it at once.</summary>
        private static frmLogin ShowAndClose()
        {
            // Closing from Shown lets ShowDialog return right after the load has run; a form
            // closed from ShowDialog is hidden, not disposed, so callers can still read its
            // controls.
            frmLogin frm = new frmLogin();
            frm.Shown += delegate { frm.Close(); };
            frm.ShowDialog();
            return frm;
        }

        private static void CloseShift()
        {
            // With no shift user and no box money, no shift is open and the next login begins one;
            // ExecuteSQL returns an empty string on success.
            Assert.Equal("", DataHelperLocal.ExecuteSQL("Update Parameter_Pos set ClassUser = '', InBoxMoney = 0"));
        }

        [Fact]
        public void CashiersLogInBeginAndContinueTheirShift()
        {
            CloseShift();
            List<string> shown = new List<string>();

            // plain password, no open shift: a shift is begun with money 100 and sent to head office
            Assert.Equal(DialogResult.OK, Login("1001", "123", false, shown));
            // Beginning the shift writes cashier 1001, the new shift id and box money 100 to
            // Parameter_Pos, plus a Pr_PosClass row with the same cashier, money and the bill
            // number SysVar holds.
            DataRow pos = DataHelperLocal.GetDataTable("select ClassUser, PosClassInterID, InBoxMoney from Parameter_Pos").Rows[0];
            Assert.Equal("1001", pos["ClassUser"]);
            Assert.Equal(SysVar.iClassID, Convert.ToInt32(pos["PosClassInterID"]));
            Assert.Equal(100m, Convert.ToDecimal(pos["InBoxMoney"]));
            DataRow shift = DataHelperLocal.GetDataTable("select * from Pr_PosClass where KInterID = " + SysVar.iClassID).Rows[0];
            Assert.Equal(1001, Convert.ToInt32(shift["CLczyID"]));
            Assert.Equal(100m, Convert.ToDecimal(shift["FBoxBeginAmount"]));
            Assert.Equal(SysVar.iClassBillNo, shift["ClassBillNo"]);
            Assert.Equal(2001, SysVar.iClientPosID);

            // another cashier may not take the till while 1001 has not handed over
            Assert.Equal(DialogResult.Cancel, Login("1002", "456", false, shown));
            // The refusal names the cashier still on shift, and the login returns Cancel.
            Assert.Contains("|用户[1001]未交班，不能当班!", shown);

            // MD5-stored password; then the same cashier continues the open shift (head office knows it)
            CloseShift();
            // After CloseShift, 1002 begins a shift; logging in again while it is open keeps the
            // same shift id instead of starting another.
            Assert.Equal(DialogResult.OK, Login("1002", "456", false, shown));
            int classId = SysVar.iClassID;
            Assert.Equal(DialogResult.OK, Login("1002", "456", false, shown));
            Assert.Equal(classId, SysVar.iClassID);
            Assert.Equal("1002", SysVar.sUCode);
            // Across all four logins only the one refusal was shown, so the successful ones raised
            // no message.
            Assert.Equal(new[] { "|用户[1001]未交班，不能当班!" }, shown);
        }

        [Fact]
        public void TillIsChosenFromHeadOfficeWhenTheLocalOneIsInvalid()
        {
            CloseShift();
            // Till 1 is invalid here: the login says so, and the till chosen, 2001, ends up both
            // in SysVar and in B_POSInfo.
            Assert.Equal("", DataHelperLocal.ExecuteSQL("Update B_POSInfo set FItemID = 1"));
            List<string> shown = new List<string>();
            Assert.Equal(DialogResult.OK, Login("1001", "123", false, shown));
            Assert.Equal(new[] { "|机台号无效，请选择机台号！" }, shown);
            Assert.Equal(2001, SysVar.iClientPosID);
            Assert.Equal(2001, Convert.ToInt32(DataHelperLocal.GetValue("select FItemID from B_POSInfo")));
        }

        [Fact]
        public void WrongPasswordAndUnknownUserAreRefused()
        {
            List<string> shown = new List<string>();
            Assert.Equal(DialogResult.Cancel, Login("1001", "999", false, shown));
            Assert.Equal(DialogResult.Cancel, Login("nobody", "123", false, shown));
            // the MD5 that 1002's password is stored as is not itself a password
            Assert.Equal(DialogResult.Cancel, Login("1002", KSSecurity.Security.Md5For32("456"), false, shown));
            // Messages come in the order of the three attempts: wrong password, unknown user, then
            // the stored hash typed as a password.
            Assert.Equal(new[] { "提示|输入的用户密码错误!", "提示|用户不存在!", "提示|输入的用户密码错误!" }, shown);
        }

        [Fact]
        public void RemoteServerSettingsNeedTheSuperUserAndPassword()
        {
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (frmLogin frm = new frmLogin())
            using (Timer close = new Timer())
            {
                // This Windows Forms timer ticks on this thread while messages are pumped, so it
                // can close each settings form the click opens, counting them, and let the click
                // return.
                int opened = 0;
                close.Interval = 200;
                close.Tick += delegate
                {
                    foreach (frmConnectToRmo f in Application.OpenForms.OfType<frmConnectToRmo>().ToList()) { opened++; f.Close(); }
                };
                close.Start();
                // The private menu handler is called directly with a null sender; with this
                // password it only asks for the super user and opens nothing.
                MethodInfo click = typeof(frmLogin).GetMethod("tsm_RmoSet_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                frm.Controls.Find("textBox1", true)[0].Text = "8888";
                frm.Controls.Find("textBox2", true)[0].Text = "123";
                click.Invoke(frm, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "|请输入超级用户名和密码！" }, watcher.Shown);
                Assert.Equal(0, opened);
                frm.Controls.Find("textBox2", true)[0].Text = "8888";
                // With the second credentials the settings form opens exactly once.
                click.Invoke(frm, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, opened);
            }
        }

        [Fact]
        public void OfflineLoginSkipsHeadOffice()
        {
            CloseShift();
            // Nothing listens on a fresh free port, so any head-office call during this login
            // fails.
            string url = "http://127.0.0.1:" + DatabaseFixture.FreePort();
            DataHelperLocal.ExecuteSQL("Update Parameter_Pos set FWebServiceUrl = '" + url + "'");
            API.strServer = url;
            List<string> shown = new List<string>();
            try
            {
                Assert.Equal(DialogResult.OK, Login("1001", "123", true, shown));
                Assert.False(SysVar.bWebServiceFlag);
            }
            finally
            {
                // PointTill also writes the head-office URL back into Parameter_Pos, undoing the
                // update above.
                mHq.PointTill();
            }
            // The shift is still taken locally; the single message comes from the failed
            // head-office login, after which the login goes on.
            Assert.Equal("1001", DataHelperLocal.GetValue("select ClassUser from Parameter_Pos"));
            // the head-office login answers nothing: its message is shown and the login goes on
            Assert.Single(shown);
            Assert.StartsWith("提示|", shown[0]);
        }

        [Fact]
        public void LastUserIsRemembered()
        {
            CloseShift();
            List<string> shown = new List<string>();
            Assert.Equal(DialogResult.OK, Login("1002", "456", false, shown));
            // The last user goes to Set.Ini [Local] UserID, and no password is written to the
            // registry.
            Assert.Equal("1002", API.IniReadValue("Local", "UserID", API.sIniFile));
            Assert.Null(RegistryHelper.ReadValue("password"));   // the password is not kept
            // A different registry user name shows that the form loads the ini value, and it
            // leaves the password box empty.
            RegistryHelper.WriteValue("username", "1001");   // Set.Ini wins over the registry
            frmLogin frm = ShowAndClose();
            Assert.Equal("1002", frm.Controls.Find("textBox1", true)[0].Text);
            Assert.Equal("", frm.Controls.Find("textBox2", true)[0].Text);
        }

        [Fact]
        public void LoadUpgradesTheDatabaseAndRunsNewPatchesOnce()
        {
            string name = "29990101001";
            string patch = Path.Combine(Application.StartupPath, "Data", name + ".sql");
            string moved = Path.Combine(Application.StartupPath, "Temp", name + ".sql");
            File.Delete(moved);
            // With PosDBVersion at 0 the load upgrades the database, raising the counter to the
            // value asserted at the end.
            DataHelperLocal.ExecuteSQL("Update AutoID set FLastID = 0 where FName = 'PosDBVersion'");
            // GO splits the script into two batches; after a load the file is found moved from
            // Data to Temp.
            File.WriteAllText(patch, "create table t_PatchTest(FID int, FName nvarchar(20))\r\nGO\r\ninsert into t_PatchTest values(1, N'补丁')\r\n");
            try
            {
                ShowAndClose();
                Assert.False(File.Exists(patch));
                Assert.True(File.Exists(moved));
                // With the already-run file put back in Data, the second load neither moves nor
                // reruns it, so the table keeps one row.
                File.Copy(moved, patch);   // a patch already run is not run again
                ShowAndClose();
                Assert.True(File.Exists(patch));
                Assert.Equal("补丁", DataHelperLocal.GetValue("select FName from t_PatchTest"));
                Assert.Equal(1, Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from t_PatchTest")));
                Assert.Equal(20220305, Convert.ToInt32(DataHelperLocal.GetValue("select FLastID from AutoID where FName = 'PosDBVersion'")));
            }
            finally
            {
                // Both file locations are cleared whatever the outcome, so a later run starts
                // without the patch.
                File.Delete(patch);
                File.Delete(moved);
            }
        }

        [Fact]
        public void RegistrationRequestIsRefusedByHeadOffice()
        {
            SysVar.iClientPosID = 2001;
            using (frmVerificationPay pay = new frmVerificationPay())
            {
                // The request is saved for 7 days and sent for 15; the send answers false, yet
                // head office's row records till 2001 and the 15 days from the send.
                int id = pay.SaveSysLeasePay("POSDH-TEST", 7, 0);
                Assert.True(id > 0);
                Assert.False(pay.SendSysLeasePay(id, 15));
            }
            DataTable sent = RmoWebService.GetPosDataTableBySql("select FClientID, FDays, FSendFlag from B_POSTerminalPay where FBillNo = 'POSDH-TEST'");
            Assert.Equal(2001, Convert.ToInt32(sent.Rows[0]["FClientID"]));
            Assert.Equal(15, Convert.ToInt32(sent.Rows[0]["FDays"]));
        }
    }
}
