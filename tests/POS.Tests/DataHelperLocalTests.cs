/*
 * Checks the till's local database layer against the shared test server: connecting through the
 * INI file named by API.sIniFile, how frmLogin takes its border from Parameter_Pos, that the
 * schema upgrade can run twice without showing a message box, how GetMaxID hands out bill IDs, and
 * that SQL failures come back as text. The tests change shared rows and static settings, so each
 * one puts them back in a finally block. The "Database" collection gives all of them one server
 * that they share with ExchangeTests.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// Joining the "Database" collection makes xUnit pass in the single DatabaseFixture built for
    /// that collection, rather than starting a server for each class.
    /// </summary>
    [Collection("Database")]
    public class DataHelperLocalTests
    {
        private readonly DatabaseFixture mDb;

        public DataHelperLocalTests(DatabaseFixture db)
        {
            mDb = db;
        }

        [Fact]
        public void StartupCheckReachesTheLoginFormsData()
        {
            // Set again here because another test may have left API.sIniFile pointing at a
            // different file.
            API.sIniFile = mDb.IniFile;
            Assert.True(DataHelperLocal.CheckLocalConn());
            Assert.Contains("127.0.0.1," + mDb.Port, SysVar.sLocalCon);

            // frmLogin's constructor reads Parameter_Pos.mFullScreeFlag: 0 in the demo store, 1 = full screen.
            using (frmLogin frm = new frmLogin())
                Assert.NotEqual(FormBorderStyle.None, frm.FormBorderStyle);
            // ExecuteSQL answers "" on success, so this assertion also proves the update ran.
            Assert.Equal("", DataHelperLocal.ExecuteSQL("Update Parameter_Pos set mFullScreeFlag = 1"));
            try
            {
                using (frmLogin frm = new frmLogin())
                    Assert.Equal(FormBorderStyle.None, frm.FormBorderStyle);
            }
            finally
            {
                // Restoring the flag in finally keeps the login form windowed for later tests,
                // even when the assertion above fails.
                DataHelperLocal.ExecuteSQL("Update Parameter_Pos set mFullScreeFlag = 0");
            }
        }

        [Fact]
        public void DataBaseUpgradeRunsCleanTwice()
        {
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            {
                // The watcher collects every message box shown while it is alive. An empty list
                // after two runs means the upgrade reported no error and can safely run over an
                // already upgraded database.
                SysAutoUpdate upgrade = new SysAutoUpdate();
                Assert.True(upgrade.DataBaseUpgrade());
                Assert.True(upgrade.DataBaseUpgrade());
                Assert.Empty(watcher.Shown);
            }
            // The version counter sits in the AutoID row 'PosDBVersion'. Checking it, an added
            // column and a PayTypeInfo row confirms that the upgrade ran through to its last
            // steps.
            Assert.Equal(20220305, Convert.ToInt32(DataHelperLocal.GetValue("select FLastID from AutoID where FName = 'PosDBVersion'")));
            Assert.True(DataHelperLocal.CheckData("select * from syscolumns where id=object_id('t_SC_CheckOrder') and name='discountPrice'"));
            Assert.Equal(1, DataHelperLocal.GetDataTable("select * from PayTypeInfo where mpayid = 13").Rows.Count);
        }

        [Fact]
        public void GetMaxIDNumbersBillsUpwardsPastExistingRows()
        {
            SysFunction fun = new SysFunction();
            // A_SetNewBill takes FBatchID from the AutoID row 'Pr_PosK', which KInterID shares.
            int batch = fun.GetMaxID("Pr_PosK", "FBatchID");
            // Both calls advance the same counter, so the second value is one past the first: a
            // batch of 7 gives an id of 8.
            int id = fun.GetMaxID("Pr_PosK", "KInterID");
            Assert.True(batch > 0);
            Assert.Equal(batch + 1, id);

            // A row written past the counter moves the counter beyond it.
            Assert.Equal("", DataHelperLocal.ExecuteSQL(string.Format("Insert into Pr_PosK(KInterID, PBillNo, K_UpBz) values({0}, 'T{0}', 0)", id + 5)));
            try
            {
                // With a row at id + 5 (13 when id is 8), the next GetMaxID answers 14. The
                // counter therefore jumps past rows already in the table instead of handing out 9.
                Assert.Equal(id + 6, fun.GetMaxID("Pr_PosK", "KInterID"));
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("Delete Pr_PosK where KInterID = " + (id + 5));
            }
        }

        [Fact]
        public void WrongConnectionSettingMakesCheckLocalConnFalse()
        {
            string ini = Path.Combine(mDb.DataDir, "Wrong.Ini");
            // FreePort returns a port on which nothing listens, so the connection check has to
            // fail.
            DatabaseFixture.WriteIni(ini, DatabaseFixture.FreePort());
            try
            {
                API.sIniFile = ini;
                Assert.False(DataHelperLocal.CheckLocalConn());
            }
            finally
            {
                // Restored in finally so that the ExecuteSQL checks below, and later tests, use
                // the working connection.
                API.sIniFile = mDb.IniFile;
                Assert.True(DataHelperLocal.CheckLocalConn());
            }
            // SQL errors come back as text, success as "".
            Assert.NotEqual("", DataHelperLocal.ExecuteSQL("select * from NoSuchTable"));
            Assert.Equal("", DataHelperLocal.ExecuteSQL("update Parameter_Pos set InBoxMoney = 0"));
        }
    }
}
