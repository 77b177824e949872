/*
 * Drives the till's exchange with head office end to end: bills, shifts and user logs going up,
 * price changes, gift schemes and cashiers coming down, the offline path, and the mall-order
 * window. Each test starts from the database fixture's INI and connection and from
 * HeadOfficeFixture.PointTill, so a test that redirects SysVar.sWebServiceUrl does not affect the
 * next one. Hq runs SQL at head office through RmoWebService, and Local reads one value from the
 * till. Rows that a test adds use IDs around 990300 and are deleted in finally blocks, and bills
 * sold through SaleWindow are removed with DeleteBill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>Data exchange with head office (J31) and the mall orders (J32), driven from the sale window.</summary>
    [Collection("Database")]
    public class ExchangeTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// Printed jobs land here as .txt files. The mall-order test compares the folder before and
        /// after printing to find its own job.
        /// </summary>
        static readonly string Spool = Path.Combine(Application.StartupPath, "Spool");
        /// <summary>
        /// Kept so that finally blocks can point the till back at head office.
        /// </summary>
        private readonly HeadOfficeFixture mHq;

        public ExchangeTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            // xUnit builds this class once for every test, so static state left by an earlier test
            // is reset before each one.
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
            mHq = hq;
        }

        /// <summary>SQL run at head office (the till's remote SQL); the first result set, or null when there is none.</summary>
        private static DataTable Hq(string sql)
        {
            // A null DataSet means the call itself failed. Statements that return no rows, such as
            // DELETE, give no table, and then null is returned.
            DataSet ds = RmoWebService.GetPosDataSetBySql(sql);
            Assert.NotNull(ds);
            return ds.Tables.Count > 0 ? ds.Tables[0] : null;
        }

        private static object Local(string sql, int id)
        {
            SqlParameterList p = new SqlParameterList();
            // The id is passed as @ID. The value returned is the first column of the first row, or
            // null when no row matches.
            p.Add("@ID", SqlDbType.Int, id);
            DataTable dt = DataHelperLocal.GetDataTable(sql, p.Get_List());
            return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;
        }

        private static void WaitFor(Func<bool> done)
        {
            // Polls with Application.DoEvents so that window messages, timers and Answer handlers
            // keep running on this thread. Fails after 60 seconds.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The sale window once the exchange it runs at start-up has shown its new-order count.</summary>
        private static SaleWindow OpenAfterStartUp()
        {
            SaleWindow win = SaleWindow.Open("1001", "123");
            // Waiting for the order button keeps later assertions from racing the exchange the
            // window starts when it opens.
            WaitFor(() => win.Get<Button>("btn_NewBill").Visible);
            return win;
        }

        /// <summary>A sale in the window: 2 x 矿泉水 2.00 + 可乐, its price edited to 2.80 (a user log), paid 10.00 cash; answers its bill number.</summary>
        private static string Sell(SaleWindow win)
        {
            win.Scan("1001");
            win.Scan("1001");
            win.Scan("6901234567908");
            // Typing 2.8 and pressing Home edits the price of the last scanned goods, which writes
            // a user log. The bill then totals 2 x 2.00 + 2.80 = 6.80, the PRealAmount checked
            // later.
            win.Get<Control>("txtSendKey").Text = "2.8";
            win.Key(Keys.Home);
            // The handler is registered before Enter opens the settlement dialog. It tenders 10
            // and confirms with Enter.
            win.Answer<frmSetBalance>(f => SaleWindow.Tender(f, "10", Keys.Enter));
            win.Key(Keys.Enter);
            return win.Text("txtBillNo");
        }

        private static int BillID(string billNo)
        {
            SqlParameterList p = new SqlParameterList();
            p.Add("@PBillNo", SqlDbType.VarChar, 50, billNo);
            // Rows[0] expects the bill number to exist locally.
            return CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetDataTable("SELECT KInterID FROM Pr_PosK WHERE PBillNo = @PBillNo", p.Get_List()).Rows[0][0]);
        }

        /// <summary>A bill of its own in the till's shift: 2 x 矿泉水 2.00 + 1 x 可乐 3.00, paid 10.00 cash.</summary>
        private static void SaveBill(int kInterId)
        {
            SqlParameterList p = new SqlParameterList();
            p.Add("@KInterID", SqlDbType.Int, kInterId);
            p.Add("@PBillNo", SqlDbType.VarChar, 50, "EX" + kInterId);
            p.Add("@mClassID", SqlDbType.Int, SysVar.iClassID);
            // Header and lines agree: 2 x 2 = 4 plus 1 x 3 = 3 gives PAmount 7, and 10 paid leaves
            // 3 change. mClassID is the current shift, and K_UpBz 0 leaves the bill not yet sent.
            Assert.Equal("", DataHelperLocal.ExecuteSQL(@"
                INSERT INTO Pr_PosK(KInterID, PBillNo, PPOSDate, PPOSTime, PStID, mczyID, mposID, mVIP_ID, mClassID, PAmount, PRealAmount, PDisAmount,
                    PReduceAmount, PPayAmount, PChangeAmount, VIP_Integral, K_UpBz)
                VALUES(@KInterID, @PBillNo, GETDATE(), GETDATE(), 1, 1001, 2001, 0, @mClassID, 7, 7, 0, 0, 10, 3, 0, 0)
                INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDisAmount, mFReduceAmount, mFPOSType)
                VALUES(@KInterID, 1, 1001, 2, 2, 2, 2, 4, 4, 0, 0, 1)
                INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDisAmount, mFReduceAmount, mFPOSType)
                VALUES(@KInterID, 2, 1002, 2, 1, 3, 3, 3, 3, 0, 0, 1)
                INSERT INTO Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex) VALUES(@KInterID, 1, 10, 10, 0)", p.Get_List()));
        }

        private static void DeleteBill(int kInterId)
        {
            SqlParameterList p = new SqlParameterList();
            p.Add("@KInterID", SqlDbType.Int, kInterId);
            // Payment, lines and header share the one id, so a single batch clears all three
            // tables.
            DataHelperLocal.ExecuteSQL(@"DELETE FROM Pr_PosPay WHERE MInterID = @KInterID DELETE FROM Pr_PosMx WHERE MInterID = @KInterID
                DELETE FROM Pr_PosK WHERE KInterID = @KInterID", p.Get_List());
        }

        private static HashSet<string> Jobs()
        {
            // A set of full paths. A missing folder gives an empty set, so a first print is still
            // found as new.
            return new HashSet<string>(Directory.Exists(Spool) ? Directory.GetFiles(Spool, "*.txt") : new string[0]);
        }

        [Fact]
        public void BillsShiftAndLogsGoUpAndHeadOfficePricesComeDown()
        {
            // Declared before try so that finally can delete whatever bill was sold.
            int iBill = 0;
            try
            {
                using (SaleWindow win = OpenAfterStartUp())
                {
                    // at start-up the shift reached head office and the new-order count came back
                    Assert.Equal("最新订单(1)", win.Text("btn_NewBill"));
                    // The till keeps head office's shift id in FHeaQ_InterID. Finding the same id
                    // at head office by ClassBillNo proves the start-up exchange sent the shift
                    // and stored the id it got back.
                    int iHqClass = CommFunc.ConvertDBNullToInt32(Local("SELECT FHeaQ_InterID FROM Pr_PosClass WHERE KInterID = @ID", SysVar.iClassID));
                    string sClassBillNo = CommFunc.ConvertDBNullToString(Local("SELECT ClassBillNo FROM Pr_PosClass WHERE KInterID = @ID", SysVar.iClassID));
                    Assert.Equal(iHqClass, CommFunc.ConvertDBNullToInt32(Hq("SELECT KInterID FROM Pr_PosClass WHERE ClassBillNo = '" + sClassBillNo + "'").Rows[0][0]));

                    string billNo = Sell(win);
                    iBill = BillID(billNo);
                    // a price change of 矿泉水 and a special price of 饼干 made at head office
                    Hq(@"INSERT INTO SalesPriceAdjust(MEntryID, MInterID, MFitemID, VSPMx_ndj, VSP_StarDt, VSP_EndDt, VSPstate, VSPshsj, VSP_stid, VSPAdjustMode)
                        VALUES(990301, 990301, 1001, 1.8, '2024-01-01', '2099-12-31', 1, GETDATE(), 1, 0)
                        INSERT INTO SalesPromotion(MEntryID, MInterID, mStID, MFitemID, mUnitID, mSPtype, mTime_Begin, mTime_End, SPshsj, mState, mSp_Price, mSp_Qty)
                        VALUES(990301, 990301, 1, 1003, 1, 0, '2024-01-01', '2099-12-31', GETDATE(), 1, 4.8, 0)");

                    // Head office now has a price adjustment for 1001 at 1.8 and a promotion for
                    // 1003 at 4.8. The exchange must end with its completion message.
                    Assert.Equal("数据交换完成。", win.Exchange().Last());

                    // the bill is at head office under its shift, with its lines and payment, and marked uploaded
                    DataTable hqBill = Hq("SELECT KInterID, mClassID, PRealAmount FROM Pr_PosK WHERE PBillNo = '" + billNo + "'");
                    Assert.Single(hqBill.Rows);
                    int iHqBill = CommFunc.ConvertDBNullToInt32(hqBill.Rows[0]["KInterID"]);
                    Assert.Equal(iHqClass, CommFunc.ConvertDBNullToInt32(hqBill.Rows[0]["mClassID"]));
                    // The 6.80 from Sell. The payment below also records 6.80 rather than the 10
                    // tendered.
                    Assert.Equal(6.8m, CommFunc.ConvertDBNullToDecimal(hqBill.Rows[0]["PRealAmount"]));
                    Assert.Equal(3, Hq("SELECT MEntryID FROM Pr_PosMx WHERE MInterID = " + iHqBill).Rows.Count);
                    Assert.Equal(6.8m, CommFunc.ConvertDBNullToDecimal(Hq("SELECT POS_PayJe FROM Pr_PosPay WHERE MInterID = " + iHqBill).Rows[0][0]));
                    // Locally the bill is flagged as sent and holds head office's id, which is how
                    // later exchanges skip it.
                    Assert.True(CommFunc.ConvertDBNullToBool(Local("SELECT K_UpBz FROM Pr_PosK WHERE KInterID = @ID", iBill)));
                    Assert.Equal(iHqBill, CommFunc.ConvertDBNullToInt32(Local("SELECT FHeaQ_InterID FROM Pr_PosK WHERE KInterID = @ID", iBill)));
                    // the price edit's user log went up; the cashiers came down with their own codes
                    Assert.NotEmpty(Hq("SELECT FItemID FROM t_UserLog WHERE FKey = 'mChangeDjBz' AND FContent LIKE '%2.8%'").Rows);
                    // Every user log row is flagged as uploaded after the exchange, not only the
                    // price edit's.
                    Assert.Equal(0, CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetValue("SELECT COUNT(*) FROM t_UserLog WHERE ISNULL(FUploadFlag, 0) = 0")));
                    Assert.Equal("1002", CommFunc.ConvertDBNullToString(Local("SELECT hazdm FROM handlers WHERE haID = @ID", 1002)).Trim());

                    // the next scans take head office's prices
                    win.Scan("1001");
                    // Row 0 because the window started a new bill after the sale. The price is now
                    // the downloaded 1.8.
                    Assert.Equal(1.8m, Convert.ToDecimal(win.Lines.Rows[0]["mFActualPrice"]));
                    win.Scan("1003");
                    win.Get<Control>("txtSendKey").Text = "2";
                    // Quantity 2 is entered with Multiply. The line then carries the downloaded
                    // promotion price of 4.8.
                    win.Key(Keys.Multiply);
                    Assert.Equal(4.8m, Convert.ToDecimal(win.Lines.Rows[1]["mFActualPrice"]));
                }
            }
            finally
            {
                // Besides the rows themselves, the local Swap tables filled by the download are
                // cleared. Head office gets back only the rows inserted above.
                DeleteBill(iBill);
                DataHelperLocal.ExecuteSQL(@"DELETE FROM SalesPriceAdjust WHERE MInterID = 990301 DELETE FROM SalesPriceAdjustSwap WHERE MInterID = 990301
                    DELETE FROM SalesPromotion WHERE MInterID = 990301 DELETE FROM SalesPromotionSwap WHERE MInterID = 990301");
                Hq("DELETE FROM SalesPriceAdjust WHERE MInterID = 990301 DELETE FROM SalesPromotion WHERE MInterID = 990301");
            }
        }

        [Fact]
        public void GiftSchemeComesDownWithItsAmount()
        {
            // The scheme exists only at head office. Its amount 12.5 is 2 x 6.25 from PLKprsl and
            // PLKprdj.
            Hq(@"INSERT INTO Pr_LargessK(KInterID, PLKdh, PLKsj, BeginDate, EndDate, PLKshsj, PLstID, KFitemID, PLtype, PLKprsl, PLKprdj, PLKprje, PLKshbz, PLstate)
                VALUES(990351, 'LG990351', '2024-01-01', '2024-01-01', '2099-12-31', '2024-01-01', 0, 1003, 0, 2, 6.25, 12.5, 1, 1)
                INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mF_Przdm, MUnit_ID, PLMxprsl, PLMxprdj, PLMxPrje)
                VALUES(990351, 990351, 1, 1001, 1001, 2, 1, 0, 0)");
            try
            {
                // Downloads this one scheme by KInterID. The local header must carry the same
                // amount as head office.
                Assert.True(SysDownRmoData.A_SetPosBase_Pr_Largess(990351));
                Assert.Equal(12.5m, CommFunc.ConvertDBNullToDecimal(Local("SELECT PLKprje FROM Pr_LargessK WHERE KInterID = @ID", 990351)));
            }
            finally
            {
                DataHelperLocal.ExecuteSQL(@"DELETE FROM Pr_LargessMx WHERE MInterID = 990351 DELETE FROM Pr_LargessK WHERE KInterID = 990351
                    DELETE FROM Pr_LargessSwap WHERE MInterID = 990351");
                Hq("DELETE FROM Pr_LargessMx WHERE MInterID = 990351 DELETE FROM Pr_LargessK WHERE KInterID = 990351");
            }
        }

        [Fact]
        public void OfflineTheExchangeReportsHeadOfficeOutOfReachAndKeepsTheBills()
        {
            int iBill = 0;
            try
            {
                using (SaleWindow win = OpenAfterStartUp())
                {
                    iBill = BillID(Sell(win));
                    // After a real sale, the web service URL is moved to a port where nothing
                    // listens, so every head office call fails.
                    SysVar.sWebServiceUrl = "http://127.0.0.1:" + DatabaseFixture.FreePort();

                    // The exchange reports the failure three times in this order and does not
                    // throw.
                    Assert.Equal(new[] { "无法连接总部服务器，请检查网络！", "连接总部服务器...", "无法连接总部服务器！" }, win.Exchange());
                    // The bill stays unsent, so a later exchange will still pick it up.
                    Assert.False(CommFunc.ConvertDBNullToBool(Local("SELECT K_UpBz FROM Pr_PosK WHERE KInterID = @ID", iBill)));

                    // the mall orders can't be read either, and there is no count to show
                    win.Answer<frmMallBillView>(f =>
                    {
                        WaitFor(() => win.Shown.Contains("提示|无法连接总部服务器，读取商城订单失败！"));
                        f.Close();
                    });
                    win.Click("btn_NewBill");
                    // With no count read, the button is hidden.
                    Assert.False(win.Get<Button>("btn_NewBill").Visible);
                }
            }
            finally
            {
                // Restored first so that later tests reach head office even when an assertion here
                // failed.
                mHq.PointTill();
                DeleteBill(iBill);
            }
        }

        [Fact]
        public void MallOrderIsListedPrintedAndAcceptedAtHeadOffice()
        {
            // A paid order at state 1. Together with the seeded M0001 it makes the start-up count
            // 2.
            Hq(@"INSERT INTO t_Mall_BillMaster(KInterID, FBillNo, FStockID, FStateID, FApproveFlag, FDate, FAmount) VALUES(990321, 'M990321', 1, 1, 0, GETDATE(), 12.5)
                INSERT INTO t_Mall_BillPayment(MInterID, FPayID, FAmount) VALUES(990321, 1, 12.5)");
            try
            {
                using (SaleWindow win = OpenAfterStartUp())
                {
                    Assert.Equal("最新订单(2)", win.Text("btn_NewBill"));
                    // Snapshot of the spool folder, so the single new job can be picked out
                    // afterwards.
                    HashSet<string> before = Jobs();
                    List<string> listed = new List<string>(), after = new List<string>();
                    win.Answer<frmMallBillView>(f =>
                    {
                        DataGridView grid = (DataGridView)f.Controls.Find("gridList", true)[0];
                        WaitFor(() => grid.Rows.Count > 0);
                        listed.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FBillNo"].Value + "|" + r.Cells["FStateName"].Value));
                        // Selects M990321. F5 prints it and F6 accepts it, as the assertions below
                        // show: a new spool file and state 2 at head office. Escape then closes
                        // the window.
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["FBillNo"].Value == "M990321").Cells["FBillNo"];
                        SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F5));
                        SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.F6));
                        after.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["FBillNo"].Value));
                        SaleWindow.Raise(f, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                    });
                    win.Click("btn_NewBill");

                    // Listed as bill number and state, with M990321 ahead of the seeded order.
                    Assert.Equal(new[] { "M990321|已付款", "M0001|已付款" }, listed);
                    // Single fails unless exactly one new print job appeared.
                    string order = Directory.GetFiles(Spool, "*.txt").Where(f => !before.Contains(f)).Select(f => File.ReadAllText(f, Encoding.UTF8)).Single();
                    Assert.Contains("订单号：M990321", order);
                    Assert.Contains("订单金额：12.50", order);
                    Assert.Equal(2, CommFunc.ConvertDBNullToInt32(Hq("SELECT FStateID FROM t_Mall_BillMaster WHERE KInterID = 990321").Rows[0][0]));
                    // After acceptance the grid holds only M0001, and the button count drops to 1.
                    Assert.Equal(new[] { "M0001" }, after);
                    Assert.Equal("最新订单(1)", win.Text("btn_NewBill"));
                }
            }
            finally
            {
                Hq("DELETE FROM t_Mall_BillPayment WHERE MInterID = 990321 DELETE FROM t_Mall_BillMaster WHERE KInterID = 990321");
            }
        }

        /// <summary>What frmMobilePay_Return calls for a sale not yet sent: it goes up only once its shift is at head office, under it.</summary>
        [Fact]
        public void OneSaleGoesUpOnlyUnderItsShiftAtHeadOffice()
        {
            // SaveBill and the upload both read SysVar.iClassID, so it is switched to the new
            // shift and restored in finally.
            int iClassID = SysVar.iClassID;
            // A local shift flagged K_UpBz 1 but never sent, so head office has no row for it.
            Assert.Equal("", DataHelperLocal.ExecuteSQL(@"INSERT INTO Pr_PosClass(KInterID, ClassBillNo, mClassItemID, mClassName, mPosID, BeginTime, ClassDate, CLczyID,
                FBoxBeginAmount, FBoxEndAmount, FVIPSpareAmount, K_UpBz, FStockID, FOffWorkFlag, FBillCount)
                VALUES(990331, 'EX990331', 1, N'全天班', 2001, GETDATE(), GETDATE(), 1001, 0, 0, 0, 1, 1, 0, 0)"));
            try
            {
                SysVar.iClassID = 990331;
                SaveBill(990331);
                frmDataExchange frm = new frmDataExchange();
                // With 0 as head office's shift id, the call returns 0 and nothing arrives at head
                // office.
                Assert.Equal(0, frm.A_UpPosData_One(990331, 0));
                Assert.Empty(Hq("SELECT KInterID FROM Pr_PosK WHERE PBillNo = 'EX990331'").Rows);

                DataSet dsClass = DataHelperLocal.GetDataSet("SELECT * FROM Pr_PosClass WHERE KInterID = 990331");
                // The DataSet carries the table as Pr_PosClass before it is sent.
                dsClass.Tables[0].TableName = "Pr_PosClass";
                // Sends the shift directly and gets back its head office id, which the second
                // upload files the bill under.
                int iHqClass = RmoWebService.SetPOSClassData(dsClass);
                int iHqBill = frm.A_UpPosData_One(990331, iHqClass);
                DataTable hqBill = Hq("SELECT KInterID, mClassID, FHeaQ_InterID FROM Pr_PosK WHERE PBillNo = 'EX990331'");
                Assert.Equal(iHqBill, CommFunc.ConvertDBNullToInt32(hqBill.Rows[0]["KInterID"]));
                Assert.Equal(iHqClass, CommFunc.ConvertDBNullToInt32(hqBill.Rows[0]["mClassID"]));
                // Head office stores the till's own KInterID in FHeaQ_InterID, the mirror of what
                // the till keeps. The two lines are those from SaveBill.
                Assert.Equal(990331, CommFunc.ConvertDBNullToInt32(hqBill.Rows[0]["FHeaQ_InterID"]));
                Assert.Equal(2, Hq("SELECT MEntryID FROM Pr_PosMx WHERE MInterID = " + iHqBill).Rows.Count);
            }
            finally
            {
                SysVar.iClassID = iClassID;
                DeleteBill(990331);
                DataHelperLocal.ExecuteSQL("DELETE FROM Pr_PosClass WHERE KInterID = 990331");
            }
        }

        /// <summary>A shift goes up once when it begins and once more after it is handed over.</summary>
        [Fact]
        public void HandedOverShiftGoesUpAgainOnce()
        {
            using (SaleWindow win = OpenAfterStartUp())
            {
                SqlParameterList p = new SqlParameterList();
                p.Add("@ID", SqlDbType.Int, SysVar.iClassID);
                // Built once and reused before and after the second exchange to read the same head
                // office shift.
                string sHqClass = "SELECT FBoxEndAmount, FOffWorkFlag FROM Pr_PosClass WHERE ClassBillNo = '" +
                    CommFunc.ConvertDBNullToString(Local("SELECT ClassBillNo FROM Pr_PosClass WHERE KInterID = @ID", SysVar.iClassID)) + "'";
                // Ends the current shift locally with 123 in the box, which the next exchange
                // treats as a handover.
                DataHelperLocal.ExecuteSQL("UPDATE Pr_PosClass SET EndTime = GETDATE(), FBoxEndAmount = 123, FOffWorkFlag = 1 WHERE KInterID = @ID", p.Get_List());
                win.Exchange();
                DataRow hqClass = Hq(sHqClass).Rows[0];
                Assert.Equal(123m, CommFunc.ConvertDBNullToDecimal(hqClass["FBoxEndAmount"]));
                Assert.True(CommFunc.ConvertDBNullToBool(hqClass["FOffWorkFlag"]));
                // FOffWorkUpFlag 1 marks that the handed-over shift has gone up.
                Assert.Equal(1, CommFunc.ConvertDBNullToInt32(Local("SELECT FOffWorkUpFlag FROM Pr_PosClass WHERE KInterID = @ID", SysVar.iClassID)));

                // A change made after that upload stays local: head office keeps 123, so the shift
                // does not go up a third time.
                DataHelperLocal.ExecuteSQL("UPDATE Pr_PosClass SET FBoxEndAmount = 124 WHERE KInterID = @ID", p.Get_List());
                win.Exchange();
                Assert.Equal(123m, CommFunc.ConvertDBNullToDecimal(Hq(sHqClass).Rows[0]["FBoxEndAmount"]));
            }
        }
    }
}
