/*
 * Drives the sale window through every kind of return and checks the bills it saves in the local
 * tables Pr_PosK (head), Pr_PosMx (lines) and Pr_PosPay (payments), plus the member balance held
 * at head office. Static helpers make a sale in cash, from stored value or through the payment
 * interface, and type a receipt number into the return prompt; each test registers the answer to a
 * dialog before pressing the key that opens it. Settings that tests change are put back in finally
 * blocks: the static SysVar pay settings through ResetPay, and the till rights directly. All tests
 * share the "Database" collection, so xUnit runs them one after another against the same database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using POS;
using Xunit;

using static POS.Tests.SaleWindow;

namespace POS.Tests
{
    /// <summary>
    /// Returns (issue 14) from the sale window: lines of the open bill flipped by F2 / F3 and settled (J27), a
    /// receipt returned by its number (J28) into the bill or whole through frmMobilePay_Return and
    /// frmMobilePay_PAReturn, and one line refunded from the sales view through frmMobileRef.
    /// </summary>
    [Collection("Database")]
    public class RefundTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// SQL subquery spliced into the ha_RestrictPos updates, so they change only the rights row
        /// of the group that handler 1001 belongs to.
        /// </summary>
        const string Group = "(select ha_grID from handlers where haID = 1001)";

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test: the ini
        /// file path is set, then the local connection is checked, then the till is pointed at head
        /// office.
        /// </summary>
        public RefundTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
        }

        /// <summary>F10: the sales are sent to head office.</summary>
        static void Exchange(SaleWindow win)
        {
            // Besides sending, this asserts that no row of Pr_PosK is left with K_UpBz = 0, so
            // every bill on the till counts as uploaded.
            win.Exchange();
            Assert.Equal(0, Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from Pr_PosK where K_UpBz = 0")));
        }

        /// <summary>
        /// SingleOrDefault gives null when no bill has the number, which the tests use to prove
        /// that no "Rt" return bill was saved; two bills with one number would throw.
        /// </summary>
        static DataRow Bill(string billNo)
        {
            return Query("select * from Pr_PosK where PBillNo = @p0", billNo).Rows.Cast<DataRow>().SingleOrDefault();
        }

        /// <summary>
        /// Child rows are joined on the head's KInterID and ordered by MEntryID, so the arrays the
        /// tests compare follow the order in which lines and payments were entered.
        /// </summary>
        static DataRow[] Rows(string table, DataRow bill)
        {
            return Query("select * from " + table + " where MInterID = @p0 order by MEntryID", Convert.ToDecimal(bill["KInterID"])).Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>
        /// Each cell goes through Convert.ToDecimal, so quantities and amounts compare as decimals
        /// whatever numeric type the column holds.
        /// </summary>
        static decimal[] Column(IEnumerable<DataRow> rows, string column)
        {
            return rows.Select(r => Convert.ToDecimal(r[column])).ToArray();
        }

        static decimal HeadOfficeBalance()
        {
            // Read over the head office web service rather than the local database; Rows[0] throws
            // if member 1 is missing. Tests read it before and after and compare the difference,
            // so the starting balance does not matter.
            return Convert.ToDecimal(RmoWebService.GetPosDataTableBySql("select mSpareJe from VIP_UserInfo where VIP_InterID = 1").Rows[0][0]);
        }

        /// <summary>Scans the codes and settles the bill in cash; returns its number.</summary>
        static string SellForCash(SaleWindow win, params string[] codes)
        {
            // The frmSetBalance answer is registered before Enter opens it, and Enter in that form
            // accepts the cash settlement. With no codes, whatever is already on the bill is
            // settled, as the partial-return test uses.
            foreach (string code in codes) win.Scan(code);
            win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
            win.Key(Keys.Enter);
            // The change panel shows only after the bill is saved, so the bill number read next is
            // the saved bill's.
            Assert.True(win.Get<Control>("pnlChange").Visible);
            return win.Text("txtBillNo");
        }

        /// <summary>F2 on an empty bill: the original receipt's number is typed into frmInputKey.</summary>
        static void ReturnReceipt(SaleWindow win, string billNo)
        {
            // Captured from the answer so the dialog can be disposed after F2; if frmInputKey
            // never opens, input stays null and the Dispose call below throws, failing the test.
            frmInputKey input = null;
            win.Answer<frmInputKey>(f =>
            {
                input = f;
                f.txtSendKey.Text = billNo;
                f.DoOK();
            });
            // F2 on an empty bill asks for a receipt number, unlike F2 with lines on the bill,
            // which flips them.
            win.Key(Keys.F2);
            // A_SetDataReback leaves the dialog undisposed when it refuses the receipt
            input.Dispose();
        }

        /// <summary>The member by phone for the bill, then the whole bill paid from the stored value; returns its number.</summary>
        static string SellForStoredValue(SaleWindow win, string code)
        {
            // F7 opens frmSelMember; the answer types the phone number and presses F7 inside that
            // form, with the frmDataExchange answer alive only for that press.
            win.Answer<frmSelMember>(f =>
            {
                f.txtSendKey.Text = "13812345678";
                // the member's earlier bills not yet sent are pointed out (frmDataExchange)
                using (new Answer<frmDataExchange>(d => Finish(d)))
                    Press(f, Keys.F7);
                // DoOK runs after the using block, so the exchange answer no longer applies to
                // anything that follows.
                f.DoOK();
            });
            win.Key(Keys.F7);
            win.Scan(code);
            // F2 in frmSetBalance settles from the member's stored value, where the cash helper
            // presses Enter.
            win.Answer<frmSetBalance>(f => Press(f, Keys.F2));
            win.Key(Keys.Enter);
            Assert.True(win.Get<Control>("pnlChange").Visible);
            return win.Text("txtBillNo");
        }

        /// <summary>F9 pays the scanned goods by Alipay through the payment interface (approved); returns the bill's number.</summary>
        static string SellForAlipay(SaleWindow win, params string[] codes)
        {
            // Approve is true only around F9, so a later refund in the same test is declined
            // unless the test sets it again.
            foreach (string code in codes) win.Scan(code);
            Sdk.Billing.Approve = true;
            win.Answer<POS.MobilePay.frmMobilePay>(f =>
            {
                f.txtSendKey.Text = "280000000000000009";
                f.DoOK();
            });
            win.Key(Keys.F9);
            // Reset before the asserts, so an assert failure still leaves approval off for the
            // rest of the test.
            Sdk.Billing.Approve = false;
            Assert.True(win.Get<Control>("pnlChange").Visible);
            return win.Text("txtBillNo");
        }

        /// <summary>
        /// SysVar and Sdk.Billing are static and outlive the window, so every test that sets them
        /// calls this in finally; otherwise the next test would sell and refund under another pay
        /// type or member link.
        /// </summary>
        static void ResetPay()
        {
            Sdk.Billing.Approve = false;
            SysVar.mbPay_type = 0;
            SysVar.mVIP_LinkType = 0;
            SysVar.pay = null;
        }

        /// <summary>
        /// Item 1001 sells at 2.00 and 6901234567908 at 3.00, as the amounts below show; F2 with
        /// lines on the bill flips all of them.
        /// </summary>
        [Fact]
        public void F2ReturnsTheWholeBillWhichSettlesAsANegativeBill()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.Scan("6901234567908");
                win.Key(Keys.F2);

                // The tip label marks the bill as a return, and mFPOSType -1 marks each flipped
                // line.
                Assert.Equal("退货", win.Text("lbTip"));
                Assert.Equal(new[] { -1m, -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));
                Assert.Equal(new[] { -2m, -3m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFActualAmount"));
                Assert.Equal(new[] { -1m, -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFPOSType"));

                win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
                win.Key(Keys.Enter);

                DataRow bill = Bill(win.Text("txtBillNo"));
                // The settled total is -2 + -3 = -5, paid back as a single cash row of -5.
                Assert.Equal(-5m, Convert.ToDecimal(bill["PRealAmount"]));
                Assert.Equal(new[] { -1m, -1m }, Column(Rows("Pr_PosMx", bill), "mFQty"));
                Assert.Equal(new[] { -2m, -3m }, Column(Rows("Pr_PosMx", bill), "mFActualAmount"));
                DataRow cash = Assert.Single(Rows("Pr_PosPay", bill));
                Assert.Equal(-5m, Convert.ToDecimal(cash["POS_PayJe"]));
            }
        }

        /// <summary>
        /// Lines in order: 3.00, 2.00, 2.00; F3 flips only the current line, the last scanned.
        /// </summary>
        [Fact]
        public void F3ReturnsTheCurrentLineAndTheBillSettlesWhatIsLeft()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("6901234567908");
                win.Scan("1001");
                win.Scan("1001");
                win.Key(Keys.F3);

                Assert.Equal(new[] { 1m, 1m, -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));
                Assert.Equal(new[] { 1m, 1m, -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFPOSType"));
                // Unlike F2, F3 leaves the tip label empty, since the bill as a whole stays a
                // sale.
                Assert.Equal("", win.Text("lbTip"));

                win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
                win.Key(Keys.Enter);

                DataRow bill = Bill(win.Text("txtBillNo"));
                // 3 + 2 - 2 = 3 is what the customer pays; the returned line is saved as -2 among
                // the sold ones.
                Assert.Equal(3m, Convert.ToDecimal(bill["PRealAmount"]));
                Assert.Equal(new[] { 3m, 2m, -2m }, Column(Rows("Pr_PosMx", bill), "mFActualAmount"));
            }
        }

        [Fact]
        public void F2AndF3AreRefusedWithoutTheirRights()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                try
                {
                    win.Scan("1001");
                    // ExecuteSQL returns an empty string on success, which every update here
                    // asserts. Both rights are switched off for the group, and BindRsPos reloads
                    // them into the open form.
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update ha_RestrictPos set mField_09 = 0, mReturnPrs = 0 where MPos_haID = " + Group));
                    win.Form.BindRsPos();

                    // nobody with the right answers the authorisation
                    win.Answer<frmGetRight>(f => f.Close());
                    // Closing frmGetRight stands for no one with the right authorising, so F2
                    // shows the refusal box and leaves the line as sold.
                    win.Key(Keys.F2);
                    Assert.Equal("|没有使用该功能的权限！", win.Shown.Last());
                    win.Answer<frmGetRight>(f => f.Close());
                    win.Key(Keys.F3);
                    Assert.Equal(2, win.Shown.Count(s => s == "|没有使用该功能的权限！"));
                    // After two refusals the single line still has quantity 1.
                    Assert.Equal(new[] { 1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));

                    // each key asks for its own right: with mField_09 back, F2 flips the bill and F3 is still refused
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update ha_RestrictPos set mField_09 = 1 where MPos_haID = " + Group));
                    win.Form.BindRsPos();
                    // No frmGetRight answer is registered here: with mField_09 restored, F2
                    // proceeds without asking, so mField_09 governs F2 and mReturnPrs F3.
                    win.Key(Keys.F2);
                    Assert.Equal(new[] { -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));
                    win.Answer<frmGetRight>(f => f.Close());
                    win.Key(Keys.F3);
                    // F3 is refused a third time while the bill flipped by F2 stays at -1.
                    Assert.Equal(3, win.Shown.Count(s => s == "|没有使用该功能的权限！"));
                    Assert.Equal(new[] { -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));
                }
                finally
                {
                    // Restores both rights for the later tests in the collection whatever happened
                    // above; the result is not checked here.
                    DataHelperLocal.ExecuteSQL("update ha_RestrictPos set mField_09 = 1, mReturnPrs = 1 where MPos_haID = " + Group);
                }
            }
        }

        /// <summary>
        /// mbPay_type is still 0 here, so the returned receipt comes into the open bill instead of
        /// going through a payment form.
        /// </summary>
        [Fact]
        public void ReceiptReturnedIntoTheBillIsSettledAndHasNothingLeftToReturn()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                string sold = SellForCash(win, "1001", "6901234567908");
                DataRow original = Bill(sold);

                // no payment interface: the receipt's lines come into the bill, negative, to be settled
                ReturnReceipt(win, sold);
                Assert.Equal(new[] { -1m, -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));
                // The bill being built points at the original head through FSourceInterID.
                Assert.Equal(original["KInterID"], win.Master["FSourceInterID"]);
                win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
                win.Key(Keys.Enter);

                DataRow back = Bill(win.Text("txtBillNo"));
                Assert.Equal(-5m, Convert.ToDecimal(back["PRealAmount"]));
                // Each saved return line keeps the MEntryID of the line it returns in mFScEntryID,
                // entry by entry, which is what lets the second return below find nothing left.
                Assert.Equal(Column(Rows("Pr_PosMx", original), "MEntryID"), Column(Rows("Pr_PosMx", back), "mFScEntryID"));

                ReturnReceipt(win, sold);
                Assert.Equal("|退货的单据明细不存在！", win.Shown.Last());
                // After the refusal the bill is left empty.
                Assert.Empty(win.Lines.Rows);
            }
        }

        [Fact]
        public void LineReturnedInPartKeepsWhatIsLeftToReturn()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                // Typing 2 then pressing Multiply sets the quantity of the scanned line, so the
                // sale is 2 × 2.00; SellForCash without codes settles it.
                win.Get<Control>("txtSendKey").Text = "2";
                win.Key(Keys.Multiply);
                string sold = SellForCash(win);
                ReturnReceipt(win, sold);
                win.Answer<frmSetBalance>(f => Press(f, Keys.Enter));
                win.Key(Keys.Enter);
                // one of the two came back
                DataRow back = Bill(win.Text("txtBillNo"));
                // Only the saved return's mFQty is changed, to -1, as if one of the two had come
                // back.
                Assert.Equal("", DataHelperLocal.ExecuteSQL("update Pr_PosMx set mFQty = -1 where MInterID = " + back["KInterID"]));

                ReturnReceipt(win, sold);
                // The next return offers the one left, at -1 and -2.00, so the remaining quantity
                // follows the earlier return's mFQty.
                Assert.Equal(new[] { -1m }, Column(win.Lines.Rows.Cast<DataRow>(), "mFQty"));
                Assert.Equal(-2m, Column(win.Lines.Rows.Cast<DataRow>(), "mFActualAmount").Single());
            }
        }

        [Fact]
        public void CashReceiptIsReturnedWholeOnceAsItsRtBill()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    string sold = SellForCash(win, "1001", "6901234567908");
                    DataRow original = Bill(sold);
                    // a payment interface is set up: a receipt goes back whole through frmMobilePay_Return
                    SysVar.mbPay_type = 1;
                    win.Answer<frmMobilePay_Return>(f => Press(f, Keys.Enter));
                    ReturnReceipt(win, sold);

                    Assert.Contains("|退单成功！", win.Shown);
                    DataRow back = Bill(sold + "Rt");
                    // The "Rt" bill mirrors the sale: -2 and -3 lines marked as returns and a
                    // single cash row of -5.
                    Assert.Equal(-5m, Convert.ToDecimal(back["PRealAmount"]));
                    Assert.Equal(original["KInterID"], back["FSourceInterID"]);
                    Assert.Equal(new[] { -1m, -1m }, Column(Rows("Pr_PosMx", back), "mFQty"));
                    Assert.Equal(new[] { -2m, -3m }, Column(Rows("Pr_PosMx", back), "mFActualAmount"));
                    Assert.Equal(new[] { -1m, -1m }, Column(Rows("Pr_PosMx", back), "mFPOSType"));
                    Assert.Equal(new[] { -5m }, Column(Rows("Pr_PosPay", back), "POS_PayJe"));

                    // once returned it is refused, and a return bill is no receipt to return
                    win.Answer<frmMobilePay_Return>(f => { Press(f, Keys.Enter); f.Close(); });
                    ReturnReceipt(win, sold);
                    Assert.Equal("|该单号已退单，不能重复退单！", win.Shown.Last());
                    ReturnReceipt(win, sold + "Rt");
                    Assert.Equal("|" + sold + "Rt单据不支持退款", win.Shown.Last());
                    // Two refused attempts later, only one bill still names the original as its
                    // source.
                    Assert.Single(Query("select KInterID from Pr_PosK where FSourceInterID = @p0", Convert.ToDecimal(original["KInterID"])).Rows);
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void StoredValueReceiptIsReturnedWholeAndTheBalanceComesBackAtHeadOffice()
        {
            decimal balance = HeadOfficeBalance();
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // members are kept at head office
                    SysVar.mVIP_LinkType = 4;
                    string sold = SellForStoredValue(win, "6901234567908");
                    // The 3.00 item paid from stored value lowers the balance by 3.
                    Assert.Equal(balance - 3m, HeadOfficeBalance());

                    win.Answer<frmMobilePay_Return>(f => Press(f, Keys.Enter));
                    ReturnReceipt(win, sold);

                    // The whole-receipt return gives the 3 back, and its single payment row uses
                    // FPayIndex 1 at -3.
                    Assert.Equal(balance, HeadOfficeBalance());
                    DataRow back = Bill(sold + "Rt");
                    DataRow pay = Assert.Single(Rows("Pr_PosPay", back));
                    Assert.Equal(1, Convert.ToInt32(pay["FPayIndex"]));
                    Assert.Equal(-3m, Convert.ToDecimal(pay["POS_PayJe"]));
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void DeclinedMobileRefundSavesNothingAndAnOldReceiptIsRefused()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    SysVar.mbPay_type = 1;
                    string sold = SellForAlipay(win, "1001");
                    // The sale made through the interface has a single payment row; its POS_Trace
                    // is the merchant order typed below.
                    DataRow pay = Assert.Single(Rows("Pr_PosPay", Bill(sold)));

                    // the cashier types the merchant order; the gateway declines the refund
                    string message = null;
                    win.Answer<frmMobilePay_Return>(f =>
                    {
                        f.Controls.Find("txtSendKey", true)[0].Text = pay["POS_Trace"].ToString();
                        Press(f, Keys.Enter);
                        // The form's message label is read before Close, since it holds the
                        // gateway's reason. Approve is false by now, so the refund is declined.
                        message = f.Controls.Find("lbl_msg1", true)[0].Text;
                        f.Close();
                    });
                    ReturnReceipt(win, sold);

                    Assert.Equal("返回失败：支付网关拒绝退款：订单[" + pay["POS_Trace"] + "]未找到已支付的交易", message);
                    Assert.Equal("|移动支付退单失败，请检查！", win.Shown.Last());
                    // A declined refund saves no "Rt" bill.
                    Assert.Null(Bill(sold + "Rt"));

                    // past the refund window (Parameter_Pos.mFMPayRtTime minutes) the receipt is refused at once
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update Pr_PosK set PPOSTime = DATEADD(day, -2, PPOSTime) where PBillNo = '" + sold + "'"));
                    // The refusal comes before any payment form, so nothing is typed this time.
                    ReturnReceipt(win, sold);
                    Assert.Equal("|有移动支付的单据，必须在规定时间内退单！", win.Shown.Last());
                    Assert.Null(Bill(sold + "Rt"));
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void StoredValueAndMobileReceiptNeedsItsMobileOrderAndADeclinedRefundKeepsTheStoredValue()
        {
            decimal balance = HeadOfficeBalance();
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    SysVar.mVIP_LinkType = 4;
                    string sold = SellForStoredValue(win, "6901234567908");
                    // 1.00 more of it was paid by Alipay
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("insert into Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex, POS_Trace) values(" + Bill(sold)["KInterID"] + ", 8, 1, 1, 8, 'T24')"));
                    SysVar.mbPay_type = 1;
                    // The first Enter tries the prefilled number and finds no mobile order; the
                    // typed T24 is then declined because Approve is false.
                    win.Answer<frmMobilePay_Return>(f =>
                    {
                        // the number filled in (the stored value's) names no mobile payment
                        Press(f, Keys.Enter);
                        // the merchant order typed: the gateway declines its refund
                        f.Controls.Find("txtSendKey", true)[0].Text = "T24";
                        Press(f, Keys.Enter);
                        f.Close();
                    });
                    ReturnReceipt(win, sold);

                    Assert.Contains("|未查询到移动支付订单", win.Shown);
                    Assert.Equal("|移动支付退单失败，请检查！", win.Shown.Last());
                    Assert.Null(Bill(sold + "Rt"));
                    // The balance is still 3 lower: when the mobile part fails, the stored value
                    // is not given back either.
                    Assert.Equal(balance - 3m, HeadOfficeBalance());
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void BankCardRefundDeclinedByTheTerminalSavesNothing()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    string sold = SellForCash(win, "1001");
                    // the bill as a card payment on the terminal (which declines every payment here) leaves it
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update Pr_PosPay set POS_PayID = 3, FPayIndex = 2, POS_Refno = 'HY0001' where MInterID = " + Bill(sold)["KInterID"]));
                    SysVar.mbPay_type = 8;
                    win.Answer<frmMobilePay_Return>(f => { Press(f, Keys.Enter); f.Close(); });
                    ReturnReceipt(win, sold);

                    Assert.Contains("|支付失败。错误为：银行卡终端拒绝交易", win.Shown);
                    Assert.Equal("|移动支付退单失败，请检查！", win.Shown.Last());
                    Assert.Null(Bill(sold + "Rt"));

                    // the bill as an Alipay payment that the terminal is to refund: it is asked too, and declines
                    win.Shown.Clear();
                    // The same row becomes a mobile payment with trace T38; this pay type sends
                    // that refund to the terminal too, which declines it.
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update Pr_PosPay set POS_PayID = 8, FPayIndex = 8, POS_Trace = 'T38', POS_Refno = 'HY0002' where MInterID = " + Bill(sold)["KInterID"]));
                    win.Answer<frmMobilePay_Return>(f =>
                    {
                        f.Controls.Find("txtSendKey", true)[0].Text = "T38";
                        Press(f, Keys.Enter);
                        f.Close();
                    });
                    ReturnReceipt(win, sold);

                    Assert.Contains("|支付失败。错误为：银行卡终端拒绝交易", win.Shown);
                    Assert.Equal("|移动支付退单失败，请检查！", win.Shown.Last());
                    Assert.Null(Bill(sold + "Rt"));
                }
            }
            finally
            {
                ResetPay();
                // XPay2 is cleared along with the pay settings, so a later test does not reuse
                // this test's object.
                SysVar.XPay2 = null;
            }
        }

        [Fact]
        public void XjlTillRefundsEachMobilePaymentOfTheReceipt()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    string sold = SellForCash(win, "1001", "6901234567908");
                    // the bill paid by Alipay twice: 2.00 and 3.00
                    object id = Bill(sold)["KInterID"];
                    // One batch rewrites the cash row to 2.00 with trace X35A and inserts a second
                    // row of 3.00 with X35B, so the receipt has two mobile payments that sum to
                    // the sale's 5.00.
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("update Pr_PosPay set POS_PayID = 8, FPayIndex = 8, POS_PayJe = 2, FPayAmount = 2, POS_Trace = 'X35A' where MInterID = " + id
                        + " insert into Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex, POS_Trace) values(" + id + ", 8, 3, 3, 8, 'X35B')"));
                    SysVar.mbPay_type = 5;
                    // Turns on logging to t_WebServiceLog, which the count below reads; Approve
                    // lets each refund succeed.
                    SysVar.iSaveLogFlag = true;
                    Sdk.Billing.Approve = true;
                    win.Answer<frmMobilePay_Return>(f => Press(f, Keys.Enter));
                    ReturnReceipt(win, sold);

                    Assert.Contains("|退单成功！", win.Shown);
                    // each payment's refund was made
                    Assert.Equal(2, Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from t_WebServiceLog where FSendStr like '%X35%' and FResultFlag = 1")));
                    Assert.Equal(new[] { -2m, -3m }, Column(Rows("Pr_PosPay", Bill(sold + "Rt")), "POS_PayJe"));
                }
            }
            finally
            {
                ResetPay();
                SysVar.iSaveLogFlag = false;
                // Logging and XPay are put back as well, so later tests neither log nor reuse this
                // object.
                SysVar.XPay = null;
            }
        }

        [Fact]
        public void PingAnTillReturnsAMobileReceiptThroughTheBank()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    SysVar.mbPay_type = 10;
                    string sold = SellForAlipay(win, "1001", "6901234567908");
                    DataRow pay = Assert.Single(Rows("Pr_PosPay", Bill(sold)));
                    // With pay type 10 the payment's reference is "PA" followed by the bill
                    // number, and the return form is typed that same value.
                    Assert.Equal("PA" + sold, pay["POS_Refno"]);

                    Sdk.Billing.Approve = true;
                    // the sales are sent first (with unsent ones the form opens the exchange while it loads)
                    Exchange(win);
                    win.Answer<frmMobilePay_PAReturn>(f =>
                    {
                        f.txtSendKey.Text = "PA" + sold;
                        Press(f, Keys.Enter);
                    });
                    ReturnReceipt(win, sold);

                    Assert.Contains("|移动支付退款成功", win.Shown);
                    DataRow back = Bill(sold + "Rt");
                    Assert.Equal(-5m, Convert.ToDecimal(back["PRealAmount"]));
                    // The whole receipt comes back: lines -2 and -3, one payment of -5, and a
                    // reference carrying the "Rt" suffix.
                    Assert.Equal(new[] { -2m, -3m }, Column(Rows("Pr_PosMx", back), "mFActualAmount"));
                    DataRow refund = Assert.Single(Rows("Pr_PosPay", back));
                    Assert.Equal(-5m, Convert.ToDecimal(refund["POS_PayJe"]));
                    Assert.Equal("PA" + sold + "Rt", refund["POS_Refno"]);
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void PingAnTillGivesTheStoredValueBackAtHeadOffice()
        {
            decimal balance = HeadOfficeBalance();
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    SysVar.mbPay_type = 10;
                    SysVar.mVIP_LinkType = 4;
                    string sold = SellForStoredValue(win, "6901234567908");

                    Exchange(win);
                    // Enter accepts what the form fills in, and the stored value comes back to the
                    // head office balance.
                    win.Answer<frmMobilePay_PAReturn>(f => Press(f, Keys.Enter));
                    ReturnReceipt(win, sold);

                    Assert.Contains("|退货成功", win.Shown);
                    Assert.Equal(balance, HeadOfficeBalance());
                    Assert.Equal(-3m, Convert.ToDecimal(Bill(sold + "Rt")["PRealAmount"]));
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void PingAnTillKeepsTheStoredValueWhenTheBankDeclines()
        {
            decimal balance = HeadOfficeBalance();
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    SysVar.mbPay_type = 10;
                    SysVar.mVIP_LinkType = 4;
                    string sold = SellForStoredValue(win, "6901234567908");
                    // 1.00 more of it was paid by Alipay
                    Assert.Equal("", DataHelperLocal.ExecuteSQL("insert into Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex, POS_Refno) values(" + Bill(sold)["KInterID"] + ", 8, 1, 1, 8, 'PA" + sold + "')"));

                    Exchange(win);
                    win.Answer<frmMobilePay_PAReturn>(f => { Press(f, Keys.Enter); f.Close(); });
                    ReturnReceipt(win, sold);

                    Assert.StartsWith("|平安银行拒绝交易", win.Shown.Last());
                    Assert.Null(Bill(sold + "Rt"));
                    // Nothing is saved and the stored value stays 3 lower.
                    Assert.Equal(balance - 3m, HeadOfficeBalance());
                }
            }
            finally
            {
                ResetPay();
            }
        }

        [Fact]
        public void OneLineIsRefundedFromTheSalesViewThroughFrmMobileRef()
        {
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    SysVar.mbPay_type = 10;
                    string sold = SellForAlipay(win, "1001", "6901234567908");
                    DataRow original = Bill(sold);
                    // Index 1 is the second line by MEntryID, the 3.00 item, whose row is made
                    // current in the grid below.
                    DataRow line = Rows("Pr_PosMx", original)[1];

                    bool offered = false, offeredAgain = true;
                    List<string> refDialog = new List<string>();
                    // Insert opens frmOther; code 1007 leads to frmPosView, whose answer is
                    // registered first so it can run inside the same key press.
                    win.Answer<frmOther>(f => { f.Controls.Find("txtKey", true)[0].Text = "1007"; f.DoOK(); });
                    win.Answer<frmPosView>(f =>
                    {
                        DataGridView grid = (DataGridView)f.Controls.Find("gridPos", true)[0];
                        Button btnRef = (Button)f.Controls.Find("btn_ref", true)[0];
                        f.Controls.Find("txtBillNo", true)[0].Text = sold;
                        // Raises the refresh click so the grid loads the receipt typed into
                        // txtBillNo.
                        SaleWindow.Raise(f.Controls.Find("btnRefresh", true)[0], "OnClick", EventArgs.Empty);
                        // the line of the cola (3.00) becomes current: the refund is offered
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["MEntryID"].Value) == Convert.ToInt32(line["MEntryID"]));
                        grid.CurrentCell = row.Cells["prmc"];
                        offered = btnRef.Visible;

                        // frmMobileRef: more than is left is refused, then 2.50 of the line's 3.00
                        using (new Answer<frmMobileRef>(r =>
                        {
                            // Records the amount frmMobileRef fills in, the line's 3.00, before
                            // typing a larger one.
                            refDialog.Add(r.txtSendKey.Text);
                            // 5.01 is above the 5.00 the message names as refundable, so it is
                            // refused, and the form still being visible is recorded.
                            r.txtSendKey.Text = "5.01";
                            r.DoOK();
                            refDialog.Add(r.Visible.ToString());
                            r.txtSendKey.Text = "2.50";
                            r.DoOK();
                        }))
                        {
                            Sdk.Billing.Approve = true;
                            // Queues a Yes for the confirmation box the refund shows; Approve is
                            // on only for this click.
                            win.BoxAnswers.Enqueue(DialogResult.Yes);
                            SaleWindow.Raise(btnRef, "OnClick", EventArgs.Empty);
                            Sdk.Billing.Approve = false;
                        }
                        // the refunded line is not offered again
                        row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["MEntryID"].Value) == Convert.ToInt32(line["MEntryID"]));
                        grid.CurrentCell = row.Cells["prmc"];
                        // After the refund the same line no longer shows the refund button.
                        offeredAgain = btnRef.Visible;
                        f.Close();
                    });
                    win.Key(Keys.Insert);

                    Assert.True(offered);
                    Assert.False(offeredAgain);
                    // The form first offered 3.00 and stayed open after refusing 5.01.
                    Assert.Equal(new[] { "3.00", "True" }, refDialog);
                    Assert.Contains("提示|退款金额不能大于可退余额5.00！", win.Shown);
                    Assert.Contains("|移动支付退款成功", win.Shown);
                    DataRow back = Bill(sold + "Rt");
                    // The return bill holds 2.50 against the original, with a single -1 line of
                    // item 1002 and one payment of -2.50 under the "Rt" reference.
                    Assert.Equal(-2.5m, Convert.ToDecimal(back["PRealAmount"]));
                    Assert.Equal(original["KInterID"], back["FSourceInterID"]);
                    DataRow backLine = Assert.Single(Rows("Pr_PosMx", back));
                    Assert.Equal(1002, Convert.ToInt32(backLine["mFItemID"]));
                    Assert.Equal(-1m, Convert.ToDecimal(backLine["mFQty"]));
                    DataRow refund = Assert.Single(Rows("Pr_PosPay", back));
                    Assert.Equal(-2.5m, Convert.ToDecimal(refund["POS_PayJe"]));
                    Assert.Equal("PA" + sold + "Rt", refund["POS_Refno"]);
                }
            }
            finally
            {
                ResetPay();
            }
        }
    }
}
