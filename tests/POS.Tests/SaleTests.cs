using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>The sale window's jobs that build a bill (issue 11), driven as a cashier drives them.</summary>
    [Collection("Database")]
    public class SaleTests : IClassFixture<HeadOfficeFixture>
    {
        public SaleTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
        }

        private static string[] Numbers(SaleWindow win)
        {
            return win.Lines.Rows.Cast<DataRow>().Select(r => r["mFNumber"].ToString()).ToArray();
        }

        [Fact]
        public void ScannedCodesBecomeLines()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.Scan("6901234567908");
                win.Scan("1001");
                Assert.Equal(new[] { "1001", "1002", "1001" }, Numbers(win));
                Assert.Equal("7.00", win.Text("lbMoney"));
                Assert.Equal("3件", win.Text("lbQty"));
                win.Scan("9999");
                Assert.Equal("提示|没此商品编码或条码,请检查!", win.Shown.Last());
            }
        }
    }
}
