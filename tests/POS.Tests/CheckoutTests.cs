/*
 * Drives the sale window end to end through checkout. Each test opens the window for a cashier and
 * scans goods. It registers answers for the dialogs that will open, such as tender, member lookup,
 * mobile pay, gift choice and rights, and then presses the key that opens them. It then checks the
 * bill, its lines and payments in the local database, member balances at head office, and the text
 * files that the receipt printer and cash drawer write into the Spool folder. SysVar settings and
 * shared rows that a test changes are put back in finally blocks, because the Database collection
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using POS;
using Xunit;

using static POS.Tests.SaleWindow;

namespace POS.Tests
{
    /// <summary>
    /// Checkout (J22), the receipt again (J23) and the cash drawer (J24) from the sale window (issue 13):
    /// frmSetBalance as A_SetBalance opens it, tendered as a cashier does, the bill in the local database,
    /// the member at head office, the receipt and the drawer in the spool.
    /// </summary>
    [Collection("Database")]
    public class CheckoutTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// Receipt jobs land here as .txt files, and the drawer port is written as a file named
        /// after the port; Jobs, Receipts and the drawer test all read this folder.
        /// </summary>
        static readonly string Spool = Path.Combine(Application.StartupPath, "Spool");

        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one: the ini path is
        /// set before the local connection is checked, then the till is pointed at the head-office
        /// fixture.
        /// </summary>
        public CheckoutTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
        }

        /// <summary>
        /// Looks the saved bill up by the number the window shows after checkout; Assert.Single
        /// fails the test unless exactly one bill has that number.
        /// </summary>
        static DataRow Bill(SaleWindow win)
        {
            DataTable t = Query("select * from Pr_PosK where PBillNo = @p0", win.Text("txtBillNo"));
            Assert.Single(t.Rows);
            return t.Rows[0];
        }

        /// <summary>
        /// Payments are joined on the bill's KInterID and ordered by entry, so tests can compare
        /// them by position in the order they were tendered.
        /// </summary>
        static DataRow[] Pays(DataRow bill)
        {
            return Query("select * from Pr_PosPay where MInterID = @p0 order by MEntryID", Convert.ToDecimal(bill["KInterID"])).Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>
        /// Tests compare this count before and after to show that a refused or declined checkout
        /// saved no bill.
        /// </summary>
        static int Bills()
        {
            return Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from Pr_PosK"));
        }

        /// <summary>
        /// An empty array when the folder does not exist yet, so the first receipt printed still
        /// counts as new.
        /// </summary>
        static string[] Jobs()
        {
            return Directory.Exists(Spool) ? Directory.GetFiles(Spool, "*.txt") : new string[0];
        }

        /// <summary>The receipts printed since the spool held before.</summary>
        static List<string> Receipts(string[] before)
        {
            // Set difference against the earlier snapshot, sorted by file name and read as UTF-8
            // so the Chinese labels compare equal to the asserted text.
            return Jobs().Except(before).OrderBy(f => f).Select(f => File.ReadAllText(f, Encoding.UTF8)).ToList();
        }

        [Fact]
        public void CashWithChangeSavesTheBillAndPrintsItsReceipt()
        {
            // Taken before the window opens, so only this sale's receipt is new.
            string[] spool = Jobs();
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                // 1001 costs 2.00 (the reprint test pays exactly that) and the barcode item 1002
                // costs 3.00: 2 + 2 + 3 = 7.00 due, 10.00 tendered, 3.00 change.
                win.Scan("1001");
                win.Scan("1001");
                win.Scan("6901234567908");
                // The handler is registered first; the Enter pressed next opens the tender dialog,
                // and the handler types 10 and confirms with Enter.
                win.Answer<frmSetBalance>(f => Tender(f, "10", Keys.Enter));
                win.Key(Keys.Enter);

                Assert.True(win.Get<Control>("pnlChange").Visible);
                Assert.Equal("支付:10.00    找零:3.00", win.Text("lblChange"));
                DataRow bill = Bill(win);
                Assert.Equal(7m, Convert.ToDecimal(bill["PRealAmount"]));
                Assert.Equal(10m, Convert.ToDecimal(bill["PPayAmount"]));
                Assert.Equal(3m, Convert.ToDecimal(bill["PChangeAmount"]));
                Assert.Equal(SysVar.iClassID, Convert.ToInt32(bill["mClassID"]));
                DataTable lines = Query("select * from Pr_PosMx where MInterID = @p0 order by mEntryNO", Convert.ToDecimal(bill["KInterID"]));
                // Lines keep scan order, and the two scans of 1001 stay as separate rows.
                Assert.Equal(new[] { 1001, 1001, 1002 }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["mFItemID"])).ToArray());
                // Cash is pay index 0 and records the 7.00 the bill consumed, not the 10.00 handed
                // over; the 3.00 change has its own column.
                DataRow cash = Assert.Single(Pays(bill));
                Assert.Equal(0, Convert.ToInt32(cash["FPayIndex"]));
                Assert.Equal(7m, Convert.ToDecimal(cash["POS_PayJe"]));
                Assert.Equal(3m, Convert.ToDecimal(cash["FGiveBackAMT"]));
                // the shift counts its bills
                Assert.Equal(1, Convert.ToInt32(DataHelperLocal.GetValue("select FBillCount from Pr_PosClass where KInterID = " + SysVar.iClassID)));

                // Exactly one new spool job. It must carry the bill number, cash of 7.00, and
                // 10.00 paid with 3.00 change.
                string receipt = Assert.Single(Receipts(spool));
                Assert.Contains("单号：" + bill["PBillNo"], receipt);
                Assert.Contains("付款：现金:7.00", receipt);
                Assert.Contains("实付：10.00  找零：3.00", receipt);
            }
        }

        [Fact]
        public void MemberStoredValuePaysAtHeadOfficeAndCashPaysTheRest()
        {
            // Reads one column of member 1 at head office through the web service, so balances are
            // checked where the member is kept.
            Func<string, decimal> member = column => Convert.ToDecimal(RmoWebService.GetPosDataTableBySql("select " + column + " from VIP_UserInfo where VIP_InterID = 1").Rows[0][0]);
            // Captured before the sale so that later assertions can check the changes: 3 less in
            // stored value, and one point more per whole yuan due.
            decimal balance = member("mSpareJe"), points = member("mSpareFs");
            // unsent bills of the member would make the member lookup open the data exchange first:
            // other tests' are set aside while this one runs, its own bill is removed afterwards
            string pending = string.Join(",", DataHelperLocal.GetDataTable("select KInterID from Pr_PosK where mobile = '13812345678' and K_UpBz = 0")
                .Rows.Cast<DataRow>().Select(r => r[0].ToString()).Concat(new[] { "0" }));
            // pending always ends in "0", so the IN list is valid even when no bill is pending;
            // finally uses the same list to mark those bills unsent again.
            DataHelperLocal.ExecuteSQL("update Pr_PosK set K_UpBz = 1 where KInterID in (" + pending + ")");
            // Set only once the bill has been read, so if the test fails earlier the cleanup
            // deletes nothing.
            string billNo = null;
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // members are kept at head office and earn points there, a point a yuan
                    SysVar.mVIP_LinkType = 4;
                    SysVar.iFIntegralFlag = 1;
                    // The member dialog gets the phone number, F7 searches, and DoOK takes the
                    // member found; the win.Key(F7) below opens it.
                    win.Answer<frmSelMember>(f =>
                    {
                        f.txtSendKey.Text = "13812345678";
                        Press(f, Keys.F7);
                        f.DoOK();
                    });
                    win.Key(Keys.F7);
                    win.Scan("1001");
                    win.Scan("6901234567908");
                    string paidFirst = null, rest = null;
                    bool stayed = false;
                    // In the tender dialog, F2 pays 3 from stored value. Escape is then refused
                    // because stored value has already moved, and F1 pays the remainder in cash.
                    win.Answer<frmSetBalance>(f =>
                    {
                        Tender(f, "3", Keys.F2);
                        // txtPayAmt holds the amount paid so far.
                        paidFirst = Find<Control>(f, "txtPayAmt").Text;
                        // money has moved: the tender screen may not be left
                        Press(f, Keys.Escape);
                        stayed = f.Visible;
                        rest = Find<Control>(f, "txtAmount").Text;
                        Press(f, Keys.F1);
                    });
                    win.Key(Keys.Enter);

                    // With D due, rest must read D − 3 to two places (for example 5.00 − 3 gives
                    // "2.00"), the balance drops by exactly 3, and points rise by floor(D).
                    Assert.Equal("3.00", paidFirst);
                    Assert.True(stayed);
                    Assert.Contains("提示|已有会员储值、银行卡或移动支付的付款，不能取消结账！", win.Shown);
                    DataRow bill = Bill(win);
                    billNo = win.Text("txtBillNo");
                    decimal due = Convert.ToDecimal(bill["PRealAmount"]);
                    Assert.Equal((due - 3m).ToString("0.00"), rest);
                    Assert.Equal(balance - 3m, member("mSpareJe"));
                    Assert.Equal(points + Math.Floor(due), member("mSpareFs"));
                    // The bill records the member, the points earned and the point balance after
                    // the sale.
                    Assert.Equal(1, Convert.ToInt32(bill["mVIP_ID"]));
                    Assert.Equal(Math.Floor(due), Convert.ToDecimal(bill["VIP_Integral"]));
                    Assert.Equal(points + Math.Floor(due), Convert.ToDecimal(bill["pointBalance"]));
                    DataRow[] pays = Pays(bill);
                    // Stored value (index 1) was tendered first and cash (index 0) second, so
                    // entry order puts them in that sequence.
                    Assert.Equal(new[] { 1, 0 }, pays.Select(p => Convert.ToInt32(p["FPayIndex"])).ToArray());
                    Assert.Equal(new[] { 3m, due - 3m }, pays.Select(p => Convert.ToDecimal(p["POS_PayJe"])).ToArray());
                    // the head-office transaction, which a refund of this bill gives back
                    int spareJeId = Convert.ToInt32(pays[0]["FVIP_SpareJeID"]);
                    Assert.True(spareJeId > 0);
                    // Refno is "VIP" followed by the head-office transaction id padded to eight
                    // digits, so 42 gives VIP00000042.
                    Assert.Equal("VIP" + spareJeId.ToString("D8"), pays[0]["POS_Refno"]);
                    // The local copy of the member must show the same reduced balance.
                    Assert.Equal(balance - 3m, Convert.ToDecimal(DataHelperLocal.GetValue("select mSpareJe from VIP_UserInfo where VIP_InterID = 1")));
                }
            }
            finally
            {
                // Payments and lines are deleted before the header because their subqueries find
                // the bill through Pr_PosK; deleting the header first would leave them behind.
                DataHelperLocal.ExecuteSQL("update Pr_PosK set K_UpBz = 0 where KInterID in (" + pending + ")");
                if (billNo != null)
                    Query(@"delete from Pr_PosPay where MInterID in (select KInterID from Pr_PosK where PBillNo = @p0)
                        delete from Pr_PosMx where MInterID in (select KInterID from Pr_PosK where PBillNo = @p0)
                        delete from Pr_PosK where PBillNo = @p0", billNo);
                SysVar.mVIP_LinkType = 0;
                SysVar.iFIntegralFlag = 0;
            }
        }

        [Fact]
        public void LinkType5StoredValueAsksHeadOfficeAboutThePasswordTyped()
        {
            // the member's password (here and at head office) is 123456
            string password = KSSecurity.Security.Encrypt("123456");
            // The same encrypted password is written to both copies, so only the typed text
            // decides the outcome.
            DataHelperLocal.ExecuteSQL("update VIP_UserInfo set Password = '" + password + "' where VIP_InterID = 1");
            RmoWebService.GetPosDataSetBySql("update VIP_UserInfo set Password = '" + password + "' where VIP_InterID = 1");
            // SysVar is static, so finally sets this back to 0 for the other tests.
            SysVar.mVIP_LinkType = 5;
            try
            {
                // Each call answers the password dialog with the typed text and runs the check;
                // the using scope keeps that answer to this one check.
                Func<string, bool> check = typed =>
                {
                    using (new Answer<frmInputKey>(f => { f.txtSendKey.Text = typed; f.DoOK(); }))
                        return new SysMemberService().CheckMemberPassword(1);
                };
                // Only the wrong password shows a message box, so exactly one box is expected
                // across both checks.
                using (MessageBoxWatcher boxes = new MessageBoxWatcher())
                {
                    Assert.False(check("654321"));
                    Assert.True(check("123456"));
                    Assert.Equal(new[] { "|会员密码错误!" }, boxes.Shown);
                }
            }
            finally
            {
                // Clears the password on both sides whether or not the assertions passed.
                SysVar.mVIP_LinkType = 0;
                DataHelperLocal.ExecuteSQL("update VIP_UserInfo set Password = '' where VIP_InterID = 1");
                RmoWebService.GetPosDataSetBySql("update VIP_UserInfo set Password = '' where VIP_InterID = 1");
            }
        }

        [Fact]
        public void DeclinedMobilePayLeavesTheBillOpenAndAPaidOneSettlesIt()
        {
            int bills = Bills();
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // Reset in finally, together with the payment object SysVar.pay.
                    SysVar.mbPay_type = 1;
                    win.Scan("1001");
                    string declined = null, paid = null;
                    // F9: straight to Alipay, whose scan dialog opens at once
                    win.Answer<POS.MobilePay.frmMobilePay>(f =>
                    {
                        f.txtSendKey.Text = "280000000000000001";
                        f.DoOK();
                        declined = Find<Control>(f, "lbl_msg1").Text;
                        f.Close();
                        win.Answer<frmSetBalance>(b =>
                        {
                            paid = Find<Control>(b, "txtPayAmt").Text;
                            Press(b, Keys.Escape);
                        });
                    });
                    win.Key(Keys.F9);

                    Assert.Equal("支付失败：支付网关拒绝交易：付款码[280000000000000001]的支付未完成", declined);
                    Assert.Equal("0.00", paid);
                    // Nothing was settled: no change panel, the single line is still on screen,
                    // and the bill count is unchanged.
                    Assert.False(win.Get<Control>("pnlChange").Visible);
                    Assert.Single(win.Lines.Rows);
                    Assert.Equal(bills, Bills());

                    // From here on the billing SDK approves, so the next code pays; finally turns
                    // it off again.
                    Sdk.Billing.Approve = true;
                    win.Answer<POS.MobilePay.frmMobilePay>(f =>
                    {
                        f.txtSendKey.Text = "280000000000000002";
                        f.DoOK();
                    });
                    win.Key(Keys.F9);

                    Assert.True(win.Get<Control>("pnlChange").Visible);
                    // Mobile pay is index 8 and covers the 2.00 of item 1001.
                    DataRow pay = Assert.Single(Pays(Bill(win)));
                    Assert.Equal(8, Convert.ToInt32(pay["FPayIndex"]));
                    Assert.Equal(2m, Convert.ToDecimal(pay["POS_PayJe"]));
                    // the merchant order (refunds go by it) begins with the bill's number
                    Assert.StartsWith(win.Text("txtBillNo"), pay["POS_Trace"].ToString());
                    // Refno is "T" followed by the trace number.
                    Assert.Equal("T" + pay["POS_Trace"], pay["POS_Refno"]);
                }
            }
            finally
            {
                Sdk.Billing.Approve = false;
                SysVar.mbPay_type = 0;
                SysVar.pay = null;
            }
        }

        [Fact]
        public void PromotionGiftIsAddedAtCheckout()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // Reset in finally because the setting is static.
                    SysVar.iFSelLgType = 1;
                    // 买2送1: two packets of biscuits earn a bottle of water
                    win.Scan("1003");
                    win.Scan("1003");
                    // The gift dialog is accepted as offered, and the tender dialog is settled
                    // with a plain Enter.
                    win.Answer<frmSelLargess>(f => f.DoOK());
                    win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
                    win.Key(Keys.Enter);

                    Assert.True(win.Get<Control>("pnlChange").Visible);
                    DataRow bill = Bill(win);
                    // the bill charges what the window shows with the gift in it: the biscuits, not the water
                    Assert.Equal(decimal.Parse(win.Text("lbMoney")), Convert.ToDecimal(bill["PRealAmount"]));
                    Assert.True(Convert.ToDecimal(bill["PRealAmount"]) > 0);
                    DataTable lines = Query("select * from Pr_PosMx where MInterID = @p0 order by mEntryNO", Convert.ToDecimal(bill["KInterID"]));
                    // The gift is appended after the two scanned lines.
                    Assert.Equal(new[] { 1003, 1003, 1001 }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["mFItemID"])).ToArray());
                    DataRow gift = lines.Rows[2];
                    // The gift line has data type 0 and an amount of zero, so it adds nothing to
                    // the total.
                    Assert.Equal(0, Convert.ToInt32(gift["mFDataType"]));
                    Assert.Equal(0m, Convert.ToDecimal(gift["mFActualAmount"]));
                }
            }
            finally
            {
                SysVar.iFSelLgType = 0;
            }
        }

        [Fact]
        public void ShortTenderIsRefusedAndCancelKeepsTheBill()
        {
            int bills = Bills();
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.Scan("1002");
                // Line amounts are captured so the test can show that the refused tender changed
                // none of them.
                decimal[] amounts = win.Lines.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFActualAmount"])).ToArray();
                bool open = false;
                win.Answer<frmSetBalance>(f =>
                {
                    // 4.99 against 5.00 due (2.00 + 3.00) must be refused: the dialog stays open
                    // and a message is shown before Escape leaves it.
                    Tender(f, "4.99", Keys.Enter);
                    open = f.Visible;
                    Press(f, Keys.Escape);
                });
                win.Key(Keys.Enter);

                Assert.True(open);
                Assert.Contains("提示|付款金额不足，不能结帐！", win.Shown);
                Assert.Equal(bills, Bills());
                Assert.False(win.Get<Control>("pnlChange").Visible);
                Assert.Equal(amounts, win.Lines.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFActualAmount"])).ToArray());
                // The master row's bill number stays empty because the bill was never numbered.
                Assert.Equal("", win.Master["PBillNo"]);
            }
        }

        [Fact]
        public void ReprintGivesTheLastReceiptAgain()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
                win.Key(Keys.Enter);
                // Taken after the checkout's own receipt, so the only new job is the reprint.
                string[] spool = Jobs();
                // Keys.Add prints the last receipt again.
                win.Key(Keys.Add);

                string receipt = Assert.Single(Receipts(spool));
                Assert.Contains("单号：" + win.Text("txtBillNo"), receipt);
                // Paid exactly 2.00 with 0.00 change, as in the original sale.
                Assert.Contains("实付：2.00  找零：0.00", receipt);
            }
        }

        [Fact]
        public void DrawerOpensWithTheRightAndIsRefusedWithoutIt()
        {
            string drawer = Path.Combine(Spool, "LPT1");
            // The port file's length counts the bytes of drawer kicks; it is 0 before the file
            // exists.
            Func<long> kicked = () => File.Exists(drawer) ? new FileInfo(drawer).Length : 0;
            // Subquery for the group of cashier 1001, used to change that group's rights.
            const string group = "(select ha_grID from handlers where haID = 1001)";
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                SysVar.iCashBoxID = 1;
                SysVar.sCashBoxPort = "LPT1";
                try
                {
                    long before = kicked();
                    win.Key(Keys.F8);
                    // One F8 writes 5 bytes to the port file.
                    Assert.Equal(before + 5, kicked());

                    // the cashier's group loses the right: F8 asks for someone who has it, and nobody answers
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update ha_RestrictPos set mOpenMoneyBox = 0 where MPos_haID = " + group));
                    // Reloads the rights so the open window sees the change.
                    win.Form.BindRsPos();
                    // The rights dialog is closed without anyone signing in, so access is refused.
                    win.Answer<frmGetRight>(f => f.Close());
                    win.Key(Keys.F8);
                    Assert.Equal("|没有使用该功能的权限！", win.Shown.Last());
                    // The file is unchanged, so the drawer was not kicked.
                    Assert.Equal(before + 5, kicked());
                }
                finally
                {
                    // Gives the right back and turns the drawer off even if an assertion failed.
                    DataHelperLocal.ExecuteSQL("update ha_RestrictPos set mOpenMoneyBox = 1 where MPos_haID = " + group);
                    SysVar.iCashBoxID = 0;
                }
            }
        }
    }
}
