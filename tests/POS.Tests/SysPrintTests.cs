/*
 * Prints saved bills, a mall order and drawer kicks through SysPrint and SysFunction, then reads
 * the text files left in the Spool folder beside the program. Each test snapshots the spool with
 * Jobs before acting and diffs it with NewJobs afterwards, so only files written by that step
 * count. Bills are inserted straight into the local tables under fixed ids and deleted in finally
 * blocks. The drawer settings, the mall print flag and the Parameter mark are put back there too.
 * The refund test calls PingAnBankService, setting Sdk.Billing.Approve to true only for the call
 * expected to pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>Receipts, mall orders and the drawer through SysPrint (the spool beside the program); a refund at the bank.</summary>
    [Collection("Database")]
    public class SysPrintTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// Print jobs land here as *.txt files, and a drawer port shows up as a file named after
        /// the port.
        /// </summary>
        static readonly string Spool = Path.Combine(Application.StartupPath, "Spool");

        public SysPrintTests(HeadOfficeFixture headOffice)
        {
            // The store name set below is the header the receipt test looks for.
            headOffice.PointTill();
            SysVar.storeName = "演示门店";
            SysVar.iStockID = 1;
        }

        /// <summary>A bill of its own in Pr_PosK/Pr_PosMx/Pr_PosPay: 2 x 矿泉水 2.00 + 1 x 苏打饼干 5.50, paid 10.00 cash + 4.50 WeChat.</summary>
        static string SaveBill(int kInterId)
        {
            // Totals in the insert follow from the lines: 2 x 2.00 + 1 x 5.50 = 9.50 due; 10.00 +
            // 4.50 = 14.50 paid; 14.50 - 9.50 = 5.00 change.
            string billNo = "SP" + kInterId;
            SqlParameterList p = new SqlParameterList();
            p.Add("@KInterID", SqlDbType.Int, kInterId);
            p.Add("@PBillNo", SqlDbType.VarChar, 50, billNo);
            string sResult = DataHelperLocal.ExecuteSQL(@"
                INSERT INTO Pr_PosK(KInterID, PBillNo, PPOSDate, PPOSTime, PStID, mczyID, mposID, mVIP_ID, PAmount, PRealAmount, PDisAmount,
                    PReduceAmount, PPayAmount, PChangeAmount, VIP_Integral, K_UpBz)
                VALUES(@KInterID, @PBillNo, GETDATE(), GETDATE(), 1, 1001, 2001, 0, 9.5, 9.5, 0, 0, 14.5, 5, 0, 0)
                INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDisAmount, mFReduceAmount, mFPOSType)
                VALUES(@KInterID, 1, 1001, 2, 2, 2, 2, 4, 4, 0, 0, 1)
                INSERT INTO Pr_PosMx(MInterID, mEntryNO, mFItemID, mFUnitID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDisAmount, mFReduceAmount, mFPOSType)
                VALUES(@KInterID, 2, 1003, 1, 1, 5.5, 5.5, 5.5, 5.5, 0, 0, 1)
                INSERT INTO Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex) VALUES(@KInterID, 1, 10, 10, 0)
                INSERT INTO Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex) VALUES(@KInterID, 9, 4.5, 4.5, 9)", p.Get_List());
            // Any other result fails here, before a test prints a half-written bill.
            Assert.Equal("", sResult);
            return billNo;
        }

        static void DeleteBill(int kInterId)
        {
            SqlParameterList p = new SqlParameterList();
            p.Add("@KInterID", SqlDbType.Int, kInterId);
            // Payment and line rows go first, the header last, so no child row is left pointing at
            // a deleted header.
            DataHelperLocal.ExecuteSQL(@"DELETE FROM Pr_PosPay WHERE MInterID = @KInterID DELETE FROM Pr_PosMx WHERE MInterID = @KInterID
                DELETE FROM Pr_PosK WHERE KInterID = @KInterID", p.Get_List());
        }

        /// <summary>The print jobs written since the spool held the files in before.</summary>
        static List<string> NewJobs(HashSet<string> before)
        {
            if (!Directory.Exists(Spool)) return new List<string>();
            // Files are sorted by name and read as UTF-8, so the Chinese text can be matched
            // directly.
            return Directory.GetFiles(Spool, "*.txt").Where(f => !before.Contains(f)).OrderBy(f => f).Select(f => File.ReadAllText(f, Encoding.UTF8)).ToList();
        }

        static HashSet<string> Jobs()
        {
            // A missing spool counts as empty, so the first run still gets a valid snapshot.
            return new HashSet<string>(Directory.Exists(Spool) ? Directory.GetFiles(Spool, "*.txt") : new string[0]);
        }

        [Fact]
        public void SavedBillPrintsAsOneReceiptWithItsLinesTotalsAndPayments()
        {
            string billNo = SaveBill(990101);
            try
            {
                HashSet<string> before = Jobs();
                new SysPrint().setPrinDataPos(billNo, false);

                // Single requires exactly one new file: one bill, one receipt.
                string receipt = NewJobs(before).Single();
                Assert.Contains("演示门店", receipt);
                Assert.Contains("单号：" + billNo, receipt);
                Assert.Contains("收银员：店长", receipt);
                Assert.Contains("矿泉水550ml 550ml", receipt);
                Assert.Contains("6901234567892  2 x 2.00 = 4.00", receipt);
                Assert.Contains("苏打饼干 400g", receipt);
                Assert.Contains("6901234567915  1 x 5.50 = 5.50", receipt);
                // Three pieces: two of the first item plus one of the second.
                Assert.Contains("件数：3", receipt);
                Assert.Contains("应收：9.50", receipt);
                Assert.Contains("付款：现金:10.00 微信支付:4.50", receipt);
                Assert.Contains("实付：14.50  找零：5.00", receipt);
                Assert.DoesNotContain("会员：", receipt);   // no member on the bill: its line is left out

                before = Jobs();
                // An unknown bill number must write no job at all.
                new SysPrint().setPrinDataPos("NoSuchBill", false);
                Assert.Empty(NewJobs(before));
            }
            finally
            {
                DeleteBill(990101);
            }
        }

        [Fact]
        public void DrawerIsKickedOnItsPortOnlyWhenAskedAndWhenTheTillHasOne()
        {
            string billNo = SaveBill(990102);
            int iCashBoxID = SysVar.iCashBoxID;
            string sCashBoxPort = SysVar.sCashBoxPort;
            // The drawer is expected to be written to this file in the spool, named by
            // SysVar.sCashBoxPort.
            string port = Path.Combine(Spool, "LPT2");
            try
            {
                SysVar.iCashBoxID = 2;
                SysVar.sCashBoxPort = "LPT2";
                // Removing leftovers from an earlier run means the byte counts below start from
                // zero.
                File.Delete(port);

                new SysPrint().setPrinDataPos(billNo, false);
                // With the open-drawer argument false, printing the bill must leave the port
                // untouched.
                Assert.False(File.Exists(port));

                new SysPrint().setPrinDataPos(billNo, true);
                // Printing with true writes one five-byte command to the port.
                Assert.Equal(new byte[] { 27, 112, 0, 25, 250 }, File.ReadAllBytes(port));

                new SysPrint().OpenCashbox();
                // OpenCashbox adds the same five bytes again: 5 + 5 = 10.
                Assert.Equal(10, File.ReadAllBytes(port).Length);

                SysVar.iCashBoxID = 0;   // MoneyBoxOut 0: no drawer
                new SysPrint().OpenCashbox();
                // With no drawer configured, nothing is appended and the length stays at 10.
                Assert.Equal(10, File.ReadAllBytes(port).Length);
            }
            finally
            {
                // SysVar is global, so these values are restored even when an assertion fails.
                SysVar.iCashBoxID = iCashBoxID;
                SysVar.sCashBoxPort = sCashBoxPort;
                DeleteBill(990102);
            }
        }

        [Fact]
        public void NewPaidMallOrderIsPrintedOnceAndTheMarkMovesOn()
        {
            bool iFMallPrinFlag = SysVar.iFMallPrinFlag;
            // The current mark is saved so that the finally block can put it back.
            object oMark = DataHelperLocal.GetValue("SELECT mFMallBillID FROM Parameter");
            try
            {
                SysVar.iFMallPrinFlag = true;
                // Resetting the mark to 0 makes the order with id 1 count as new.
                DataHelperLocal.ExecuteSQL("UPDATE Parameter SET mFMallBillID = 0");

                HashSet<string> before = Jobs();
                new SysFunction().SetNewBillHint();
                string order = NewJobs(before).Single();
                Assert.Contains("商城订单", order);
                // A first print of an order carries no reprint wording.
                Assert.DoesNotContain("重打", order);
                Assert.Contains("订单号：M0001", order);
                Assert.Contains("时间：2024-01-01 09:00:00", order);
                Assert.Contains("微信支付：8.00", order);
                Assert.Contains("订单金额：8.00", order);
                // After printing, the mark moves to the printed order's id.
                Assert.Equal(1, CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetValue("SELECT mFMallBillID FROM Parameter")));

                before = Jobs();
                new SysFunction().SetNewBillHint();
                // A second call finds nothing past the mark, so no duplicate is printed.
                Assert.Empty(NewJobs(before));
            }
            finally
            {
                SysVar.iFMallPrinFlag = iFMallPrinFlag;
                SqlParameterList p = new SqlParameterList();
                p.Add("@mFMallBillID", SqlDbType.Int, oMark);
                // The saved object is written back as it was, even if it was NULL.
                DataHelperLocal.ExecuteSQL("UPDATE Parameter SET mFMallBillID = @mFMallBillID", p.Get_List());
            }
        }

        [Fact]
        public void PingAnRefundIsDeclinedUnlessTheBankApproves()
        {
            // Without approval the bank answers with a code and a message containing 拒绝.
            PingAnBankService.PAResp declined = PingAnBankService.ApplyRefund("9.5", "SP990103", "2024-01-01 09:00:00", "", "SP990103Rt");
            Assert.False(string.IsNullOrEmpty(declined.Code));
            Assert.Contains("拒绝", declined.Message);

            Sdk.Billing.Approve = true;
            try
            {
                PingAnBankService.PAResp paid = PingAnBankService.ApplyRefund("9.5", "SP990103", "2024-01-01 09:00:00", "", "SP990103Rt");
                Assert.True(string.IsNullOrEmpty(paid.Code));
                object data = paid.Data;   // what the callers read as res.Data.ReturnOrderStatus / BankOrderNo
                JObject o = (JObject)data;
                // The test only requires that the status is not 4 once approval is on.
                Assert.NotEqual(4, o.Value<int>("ReturnOrderStatus"));
                Assert.Contains("SP990103Rt", o.Value<string>("BankOrderNo"));
                // The request sent "9.5"; the data reports 950, a hundredfold.
                Assert.Equal(950, o.Value<int>("ReturnAmt"));
            }
            finally
            {
                // Approval is switched back off so that other tests see a decline again.
                Sdk.Billing.Approve = false;
            }
        }
    }
}
