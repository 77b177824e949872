/*
 * Runs the till's head-office clients against the head-office server that HeadOfficeFixture
 * starts, sharing the local database with the "Database" collection. xUnit builds a new instance
 * for every test, and its constructor calls PointTill, so identity and link settings changed by an
 * earlier test are reset first. Tests query through RmoWebService, log in through TRLYService and
 * frmLogin, and make a stored-value payment and refund, then compare head-office and local rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>The till's head-office clients (POSWebService proxy, TRLYService) against the head-office stand-in.</summary>
    [Collection("Database")]
    public class HeadOfficeTests : IClassFixture<HeadOfficeFixture>
    {
        readonly HeadOfficeFixture mHeadOffice;

        public HeadOfficeTests(HeadOfficeFixture headOffice)
        {
            mHeadOffice = headOffice;
            mHeadOffice.PointTill();
        }

        /// <summary>
        /// Reads the member's balance (mSpareJe) at head office for active cards (CardState 0)
        /// only; with no such row, Rows[0] throws and the test fails there.
        /// </summary>
        static decimal RemoteBalance(int memberId)
        {
            DataTable dt = RmoWebService.GetPosDataTableBySql("SELECT VIP_InterID, mSpareJe,FAmountStr,FVIP_Type FROM dbo.VIP_UserInfo Where CardState = 0 and VIP_InterID =" + memberId);
            return CommFunc.ConvertDBNullToDecimal(dt.Rows[0]["mSpareJe"]);
        }

        [Fact]
        public void RemoteQueryRunsOnHeadOfficeOnlyForTheChainsIdentity()
        {
            // With the identity PointTill set, the query runs at head office and returns the
            // single seeded store of company 1.
            DataTable dt = RmoWebService.GetPosDataTableBySql("select stid, stmc from Storage where FCompID = 1");
            Assert.Single(dt.Rows);
            Assert.Equal("演示门店", dt.Rows[0]["stmc"]);

            // Any other identity gets null; nothing restores it here because the next test's
            // constructor calls PointTill.
            SysVar.sFIdentify = "NotTheChain";
            Assert.Null(RmoWebService.GetPosDataSetBySql("select stid from Storage"));
        }

        [Fact]
        public void RemoteCallsAnswerNullWhenHeadOfficeIsSwitchedOff()
        {
            SysVar.bWebServiceFlag = false;
            try
            {
                Assert.False(RmoWebService.GetRmoState(true));
                Assert.Null(RmoWebService.GetPosDataTableBySql("select stid from Storage"));
            }
            finally
            {
                // Switched back on even when an assertion fails, so the static flag is not left
                // off for later tests.
                mHeadOffice.PointTill();
            }
        }

        [Fact]
        public void TrlyLoginChecksPasswordAndClerkListLeavesOutStoppedUsers()
        {
            TRLYService.GetPosToken();

            TRLYResp wrong = TRLYService.Login("1001", "999");
            Assert.NotEqual(0, wrong.code);
            Assert.Equal("用户密码错误!", wrong.msg);
            Assert.Equal(0, TRLYService.Login("1002", "456").code);

            List<SysUser> users = TRLYService.GetSysUserClerkPageList();
            // Clerk 1003 is left out; users[1] is 1002, whose password comes back as the stored
            // hash rather than the 456 it logs in with.
            Assert.Equal(new[] { "1001", "1002", "1004" }, users.Select(u => u.userName).ToArray());
            Assert.Equal("25A529E3D3B3C14FF972FFEC706A309B", users[1].passWord);
        }

        [Fact]
        public void LoginFormLoadFetchesTokenAndDownloadsTheCashiers()
        {
            // With cashier 1004 removed locally, the form's load brings it back from head office,
            // while 1003 is still not downloaded.
            DataHelperLocal.ExecuteSQL("DELETE FROM handlers WHERE haID = 1004");
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (frmLogin frm = new frmLogin())
            {
                frm.Show();
                Assert.Empty(watcher.Shown);
            }
            DataTable dt = DataHelperLocal.GetDataTable("SELECT hamc, password, storeId FROM handlers WHERE haID = 1004");
            Assert.Single(dt.Rows);
            Assert.Equal("新收银员", dt.Rows[0]["hamc"]);
            Assert.Equal(0, DataHelperLocal.GetDataTable("SELECT haID FROM handlers WHERE haID = 1003").Rows.Count);
        }

        [Fact]
        public void MemberStoredValuePaymentAndItsRefundMoveTheHeadOfficeBalance()
        {
            // The payment reads user, store, till and shift from SysVar, and shift 9001 is opened
            // locally for till 2001 to match.
            SysVar.iUserID = 1001;
            SysVar.iStockID = 1;
            SysVar.iClientPosID = 2001;
            SysVar.iClassID = 9001;
            SysVar.mVIP_LinkType = 0;
            DataHelperLocal.ExecuteSQL("INSERT INTO Pr_PosClass(KInterID, ClassBillNo, mPosID, BeginTime, FStockID, FOffWorkFlag, FHeaQ_InterID, FVIPSpareAmount) " +
                "VALUES(9001, '20019001', 2001, GETDATE(), 1, 0, 0, 0)");
            decimal before = RemoteBalance(1);

            // A constant SELECT builds a one-row DataSet: member 1 pays 30.00 with payment 2 on
            // bill 20019001001.
            DataSet pay = DataHelperLocal.GetDataSet("SELECT 1001 AS FUserID, 9001 AS FClassID, 1 AS FStockID, 1 AS FMemberID, 30.00 AS FAmount, 30.00 AS FRealAmount, " +
                "0 AS FQty, 0 AS FRealQty, 30.00 AS FBillAmount, 2 AS FPaymentID, 0 AS FGoodsID, 2 AS FDataType, '20019001001' AS FBillNo, 0 AS FLinkType, " +
                "'Dratenia' AS FIdentify, 0 AS FPosClassID");
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
                Assert.True(new SysMemberService().SetMemberConsume(pay) > 0, string.Join("\n", watcher.Shown));
            // Both balances fall by the 30 paid; with 100 before, head office and the local row
            // each read 70.
            Assert.Equal(before - 30, RemoteBalance(1));
            Assert.Equal(before - 30, CommFunc.ConvertDBNullToDecimal(DataHelperLocal.GetValue("SELECT mSpareJe FROM VIP_UserInfo WHERE VIP_InterID = 1")));

            // The refund finds the sale through this local bill and pay row; they follow the
            // payment because the pay row takes SysVar.mPOS_Refno and mVIP_SpareJeID as they stand
            // after it.
            DataHelperLocal.ExecuteSQL("INSERT INTO Pr_PosK(KInterID, PBillNo, PPOSDate, PPOSTime, PStID, mczyID, mVIP_ID, mClassID, PRealAmount, K_UpBz) " +
                "VALUES(9001, '20019001001', CONVERT(varchar(10),GETDATE(),120), GETDATE(), 1, 1001, 1, 9001, 30, 0)");
            DataHelperLocal.ExecuteSQL("INSERT INTO Pr_PosPay(MInterID, POS_PayID, POS_PayJe, FPayAmount, FPayIndex, POS_Refno, POS_Trace, FVIP_SpareJeID) " +
                "VALUES(9001, 2, 30, 30, 1, '" + SysVar.mPOS_Refno + "', '', " + SysVar.mVIP_SpareJeID + ")");
            string trace = "";
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (frmMobilePay_Return frm = new frmMobilePay_Return(9001))
                Assert.True(frm.A_SetMemberRefund(9001, 1, ref trace), string.Join("\n", watcher.Shown));
            Assert.Equal(before, RemoteBalance(1));

            // The same payment is not given back twice.
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (frmMobilePay_Return frm = new frmMobilePay_Return(9001))
            {
                // Refunding the same bill again is refused with the over-original-amount message,
                // and the balance does not move.
                Assert.False(frm.A_SetMemberRefund(9001, 1, ref trace));
                Assert.Contains("退款金额超过原消费金额", string.Join("\n", watcher.Shown));
            }
            Assert.Equal(before, RemoteBalance(1));
        }
    }
}
