/*
 * Each test opens the sale window as a cashier and builds a bill by scanning, clicking tiles and
 * keypad buttons, typing into the input box and pressing keys. It then checks the lines, totals,
 * labels and messages the window shows. Modal dialogs are answered through handlers queued before
 * the key that opens them, and confirmation boxes through BoxAnswers. Tests that change seed rows,
 * such as products, rights, lowest discounts and barcodes, or SysVar switches put them back in
 * finally blocks so the shared database and till settings stay as seeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ControlLib;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>The sale window's jobs that build a bill (issue 11), driven as a cashier drives them.</summary>
    [Collection("Database")]
    public class SaleTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// Runs before every test, because xUnit builds a new instance per test.
        /// </summary>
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

        private static decimal Col(SaleWindow win, int line, string column)
        {
            return Convert.ToDecimal(win.Lines.Rows[line][column]);
        }

        /// <summary>Types into the input box, then the key.</summary>
        private static void Edit(SaleWindow win, string value, Keys key)
        {
            // The key acts on the typed value. As the tests show, Multiply sets quantity, Home
            // sets price, End sets amount, Divide sets the line discount and Oemplus sets the
            // whole-bill discount.
            win.Get<Control>("txtSendKey").Text = value;
            win.Key(key);
        }

        [Fact]
        public void ScannedCodesBecomeLinesMergedBundledOrRefused()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                // The code 1001 and the barcode of 1002 both find goods. The total is 2.00 + 3.00
                // + 2.00 = 7.00 over three pieces.
                win.Scan("1001");
                win.Scan("6901234567908");
                win.Scan("1001");
                Assert.Equal(new[] { "1001", "1002", "1001" }, Numbers(win));
                Assert.Equal("7.00", win.Text("lbMoney"));
                Assert.Equal("3件", win.Text("lbQty"));

                // a repeated code merges into its line when the till merges lines
                SysVar.bMergedRowFlag = true;
                // Merging is switched on only for this scan and reset in finally, so later scans
                // add new lines.
                try { win.Scan("1002"); } finally { SysVar.bMergedRowFlag = false; }
                Assert.Equal(3, win.Lines.Rows.Count);
                Assert.Equal(2m, Col(win, 1, "mFQty"));

                // a bundle adds its parts under it, left out of the totals
                win.Scan("1005");
                Assert.Equal(new[] { "1001", "1002", "1001", "1005", "1001", "1002" }, Numbers(win));
                Assert.Equal(99, Convert.ToInt32(win.Lines.Rows[4]["mFPromType"]));
                Assert.Equal("14.50", win.Text("lbMoney"));

                // An unknown code shows the message and adds no line.
                win.Scan("9999");
                Assert.Equal("提示|没此商品编码或条码,请检查!", win.Shown.Last());
                Assert.Equal(6, win.Lines.Rows.Count);
            }
        }

        [Fact]
        public void UnknownCodeAfterAPaidBillWithAGiftIsRefusedAndTheTillGoesOn()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1006");
                Assert.Equal(new[] { "1006", "1007" }, Numbers(win));
                // Tendering 10 pays the bill and shows the change panel. The next unknown code is
                // still refused, and a known one starts a new bill holding only that line.
                win.Answer<frmSetBalance>(f => SaleWindow.Tender(f, "10", Keys.Enter));
                win.Scan("");
                Assert.True(win.Get<Control>("pnlChange").Visible);

                win.Scan("99999");
                Assert.Equal("提示|没此商品编码或条码,请检查!", win.Shown.Last());
                win.Scan("1001");
                Assert.Equal(new[] { "1001" }, Numbers(win));
            }
        }

        [Fact]
        public void ScaleLabelCarriesTheAmount()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                // The label gives goods 2100001 with amount 12.34, and the full label text is kept
                // in the line's code.
                win.Scan("2100001012345");
                Assert.Equal(new[] { "2100001" }, Numbers(win));
                Assert.Equal(12.34m, Col(win, 0, "mFAmount"));
                Assert.Equal(12.3m, Col(win, 0, "mFActualAmount"));   // the demo till keeps amounts to 角
                Assert.Equal("2100001012345", win.Lines.Rows[0]["mFCode"]);
            }
        }

        [Fact]
        public void TouchTilesPickGoodsAndPage()
        {
            // Twelve goods 9101–9112 are added in category 2, so the first category holds 16
            // goods. That fills one page of 12 and leaves 4 for the second page.
            List<string> extra = Enumerable.Range(1, 12).Select(i => (9100 + i).ToString()).ToList();
            foreach (string id in extra)
                DataHelperLocal.ExecuteSQL("INSERT INTO ProductK(FItemID, FNumber, prtm, prmc, lsj, isuse, FPriceMode, prlbID, UnitID, UnitXS, Przdm, minpfj, goodsScope, isGroup) " +
                    "VALUES(@id, @no, @no, @name, 1, 1, 0, 2, 1, 1, @id, 0, 'shop', 0)", new[] {
                        new SqlParameter("@id", Convert.ToInt32(id)), new SqlParameter("@no", id), new SqlParameter("@name", "测试" + id) });
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // The goods button switches to the tile panel and changes its own text;
                    // clicking it again at the end switches back to the scan panel.
                    win.Click("btnGoods");
                    Assert.True(win.Get<Control>("pnlGoods_List").Visible);
                    Assert.Equal("扫描", win.Get<KsButton>("btnGoods").ButtonText);
                    // Reads the texts of the buttons a page group currently holds.
                    Func<string, string[]> tiles = g => win.Get<ksPageGroup>(g).Controls.Cast<KsButton>().Select(b => b.ButtonText).ToArray();
                    Assert.Equal(new[] { "食品", "生鲜" }, tiles("pcType"));

                    // the first category's goods: 4 of the seed and 12 more, 12 tiles a page
                    ksPageGroup goods = win.Get<ksPageGroup>("pcGoods");
                    Assert.Equal(12, goods.Controls.Count);
                    win.Click("btnNextPage");
                    Assert.Equal(4, goods.Controls.Count);
                    win.Click("btnFirstpage");
                    Assert.StartsWith("矿泉水550ml", tiles("pcGoods")[0]);

                    // another category, then a goods tile
                    SaleWindow.Raise(win.Get<ksPageGroup>("pcType").Controls[1], "OnClick", EventArgs.Empty);
                    Assert.Equal(new[] { "水果" }, tiles("pcSmallType"));
                    Assert.StartsWith("苹果(称重)", tiles("pcGoods").Single());
                    SaleWindow.Raise(goods.Controls[0], "OnClick", EventArgs.Empty);
                    Assert.Equal(new[] { "2100001" }, Numbers(win));
                    win.Click("btnGoods");
                    Assert.True(win.Get<Control>("pnlGoods_Scan").Visible);
                }
            }
            finally
            {
                // Removes the added goods by the id range used above.
                DataHelperLocal.ExecuteSQL("DELETE FROM ProductK WHERE FItemID > 9100 AND FItemID <= 9112");
            }
        }

        [Fact]
        public void QuickFilterListAddsTheHighlightedGoods()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                System.Threading.Thread.Sleep(150);
                win.Get<Control>("txtSendKey").Text = "KL";
                DataGridView list = win.Get<DataGridView>("DGV_GoodsList");
                // The filter text narrows the quick list to one row, and a '+' key press on the
                // input box adds that highlighted row as goods 1002.
                Assert.Equal(1, list.Rows.Count);
                SaleWindow.Raise(win.Get<Control>("txtSendKey"), "OnKeyPress", new KeyPressEventArgs('+'));
                Assert.Equal(new[] { "1002" }, Numbers(win));
            }
        }

        [Fact]
        public void GoodsLookupDialogPicksOneOfSeveral()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                int listed = 0;
                // A code matching two goods opens the lookup dialog listing both, and the handler
                // picks 1002; F5 opens the same dialog directly, and there the handler picks 1003.
                win.Answer<frmGoods>(f =>
                {
                    listed = ((DataGridView)f.Controls.Find("gridList", true)[0]).Rows.Count;
                    f.txtResult.Text = "1002";
                    SaleWindow.Raise(f.Controls.Find("btnOK", true)[0], "OnClick", EventArgs.Empty);
                });
                win.Scan("ml");
                Assert.Equal(2, listed);
                Assert.Equal(new[] { "1002" }, Numbers(win));

                win.Answer<frmGoods>(f =>
                {
                    f.txtResult.Text = "1003";
                    SaleWindow.Raise(f.Controls.Find("btnOK", true)[0], "OnClick", EventArgs.Empty);
                });
                win.Key(Keys.F5);
                Assert.Equal(new[] { "1002", "1003" }, Numbers(win));
            }
        }

        [Fact]
        public void OnScreenKeypadTypesAndEnters()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                foreach (string key in new[] { "btn_One", "btnZero", "btnZero", "btnThree" })
                    win.Click(key);
                Assert.Equal("1003", win.Text("txtSendKey"));
                win.Click("btnClear");
                Assert.Equal("", win.Text("txtSendKey"));
                // btnZero2 types two zeros, so 1 then 00 then 1 gives 1001, and OK scans it.
                foreach (string key in new[] { "btn_One", "btnZero2", "btn_One" })
                    win.Click(key);
                win.Click("btnOK");
                Assert.Equal(new[] { "1001" }, Numbers(win));
            }
        }

        [Fact]
        public void CashierEditsQuantityPriceAmountAndDiscounts()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                // Quantity 3 × 2.00 gives 6.00. Price 1.5 then gives 4.50, and amount 4 gives
                // 4.00. A discount of 0.8 then gives 4.80, that is 3 × 2.00 × 0.8, priced from the
                // list price.
                Edit(win, "3", Keys.Multiply);
                Assert.Equal(3m, Col(win, 0, "mFQty"));
                Assert.Equal(6m, Col(win, 0, "mFActualAmount"));
                Edit(win, "1.5", Keys.Home);
                Assert.Equal(4.5m, Col(win, 0, "mFActualAmount"));
                Edit(win, "4", Keys.End);
                Assert.Equal(4m, Col(win, 0, "mFActualAmount"));
                Edit(win, "0.8", Keys.Divide);
                Assert.Equal(0.8m, Col(win, 0, "mFDiscount"));
                Assert.Equal(4.8m, Col(win, 0, "mFActualAmount"));

                win.Scan("1002");
                // A whole-bill discount of 0.5 sets every line to 0.5: 6.00 × 0.5 + 3.00 × 0.5 =
                // 4.50. Giving the cola away then leaves 3.00, with no message shown.
                Edit(win, "0.5", Keys.Oemplus);
                Assert.Equal(new[] { 0.5m, 0.5m }, win.Lines.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFDiscount"])));
                Assert.Equal("4.50", win.Text("lbMoney"));

                // F4 gives the current line away
                win.Key(Keys.F4);
                Assert.Equal(0m, Col(win, 1, "mFActualAmount"));
                Assert.Equal("3.00", win.Text("lbMoney"));
                Assert.Empty(win.Shown);
            }
        }

        [Fact]
        public void CashierWithoutDiscountRightsIsRefused()
        {
            // Cashier 1002 is refused each of the four discounting actions in turn, with one
            // message each, and the line stays at 2.00.
            using (SaleWindow win = SaleWindow.Open("1002", "456"))
            {
                win.Scan("1001");
                Edit(win, "0.8", Keys.Divide);
                Edit(win, "1.5", Keys.Home);
                Edit(win, "0.5", Keys.Oemplus);
                win.Key(Keys.F4);
                Assert.Equal(new[] { "|不允许单品打折!", "|不允许修改单价!", "|不允许整单打折!", "|不允许赠送!" }, win.Shown);
                Assert.Equal(2m, Col(win, 0, "mFActualAmount"));
                // quantity needs no discount right
                Edit(win, "2", Keys.Multiply);
                Assert.Equal(4m, Col(win, 0, "mFActualAmount"));
            }
        }

        [Fact]
        public void LinesAreMovedBetweenDeletedAndTheBillCancelled()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.Scan("1002");
                win.Scan("1003");
                // The current line follows the last added line. Two Ups reach the first line and
                // Down goes to the second, which Delete removes after the queued OK confirms.
                Assert.Equal(2, win.Form.binDetail.Position);
                win.Key(Keys.Up);
                win.Key(Keys.Up);
                Assert.Equal(0, win.Form.binDetail.Position);
                win.Key(Keys.Down);
                win.BoxAnswers.Enqueue(DialogResult.OK);
                win.Key(Keys.Delete);
                Assert.Equal(new[] { "1001", "1003" }, Numbers(win));

                win.BoxAnswers.Enqueue(DialogResult.OK);
                // F6 with a queued OK cancels the bill, which empties the lines and resets the
                // member label.
                win.Key(Keys.F6);
                Assert.Empty(win.Lines.Rows);
                Assert.Equal("会  员:", win.Text("lblVIP"));
                Assert.Contains("请问：|确定要取消本单数据吗?", win.Shown);
            }
        }

        [Fact]
        public void CancelledBillLeavesZeroTotalsAndOneGridFormatter()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1001");
                win.BoxAnswers.Enqueue(DialogResult.OK);
                win.Key(Keys.F6);
                Assert.Equal("0件", win.Text("lbQty"));
                Assert.Equal("0.00", win.Text("lbMoney"));
                // each bill binds its lines again; the grid's formatting handler stays subscribed once
                object key = typeof(DataGridView).GetField("CellFormattingEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                    .GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(win.Get<DataGridView>("gridPos"));
                Assert.Single(events[key].GetInvocationList());
            }
        }

        [Fact]
        public void HelpOtherFunctionsStatusAndExit()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                int helped = 0;
                // F1 opens help. The other-functions menu returns code 112, which opens help
                // again, so the counter reaches 2.
                win.Answer<frmHelp>(f => { helped++; f.DoOK(); });
                win.Key(Keys.F1);
                Assert.Equal(1, helped);

                // the other-functions menu hands its code back: 112 is help
                win.Answer<frmOther>(f => { f.txtKey.Text = "112"; f.DoOK(); });
                win.Answer<frmHelp>(f => { helped++; f.DoOK(); });
                win.Key(Keys.Insert);
                Assert.Equal(2, helped);

                // status and clock
                win.Get<Timer>("tmrStatus").GetType().GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(win.Get<Timer>("tmrStatus"), new object[] { EventArgs.Empty });
                Assert.Equal("日期:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), win.Text("label4"));
                Assert.Equal("状态:联机", win.Text("lbStatus"));

                // no exit while the bill has lines; with none, the cashier may still stay
                win.Scan("1001");
                // Escape is refused while lines remain. After cancelling, Escape asks about
                // shutting down, and the queued Cancel keeps the window open.
                win.Key(Keys.Escape);
                Assert.Equal("|有未结帐的明细，不能退出，请取消单据数据后退出！", win.Shown.Last());
                win.BoxAnswers.Enqueue(DialogResult.OK);
                win.Key(Keys.F6);
                win.BoxAnswers.Enqueue(DialogResult.Cancel);
                win.Key(Keys.Escape);
                Assert.StartsWith("提示：|退出系统后直接关机吗？", win.Shown.Last());
                Assert.True(win.Form.Visible);
            }
        }

        [Fact]
        public void RightChecksLogAskASupervisorAndRespectTheLowestDiscount()
        {
            // Counts log rows for the single-line discount right; each call below on that right
            // adds one, whether it is granted or denied.
            Func<int> logs = () => Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from t_UserLog where FKey = 'mOnePr_Agio'"));
            // The supervisor handler logs in as 1001 and closes the dialog if OK left it open.
            Action<frmGetRight> supervisor = f => { f.txtCode.Text = "1001"; f.txtPassWord.Text = "123"; f.DoOK(); if (f.Visible) f.Close(); };
            try
            {
                using (SaleWindow win = SaleWindow.Open("1002", "456"))
                {
                    // the cashier in the rights group without single-line discounts
                    DataHelperLocal.ExecuteSQL("UPDATE handlers SET ha_grID = 2 WHERE haID = 1002");
                    // The cashier is moved to rights group 2 and BindRsPos is called again so the
                    // window checks rights against that group.
                    win.Form.BindRsPos();
                    int before = logs();
                    Assert.True(win.Form.A_GetRsPos("mDeleteARow", true, 0, true, false));
                    // The discount right is refused outright in one call; the next call opens the
                    // supervisor dialog, which the handler answers with a granting login.
                    Assert.False(win.Form.A_GetRsPos("mOnePr_Agio", true, 1m, false, true));
                    win.Answer(supervisor);
                    Assert.True(win.Form.A_GetRsPos("mOnePr_Agio", true, 1m, true, true));
                    // the supervisor's own lowest discount binds too
                    DataHelperLocal.ExecuteSQL("UPDATE ha_RestrictPos SET mMaxPr_Agio = 0.9 WHERE MPos_haID = 1");
                    win.Answer(supervisor);
                    Assert.False(win.Form.A_GetRsPos("mOnePr_Agio", true, 0.8m, true, true));
                    Assert.Equal("|没有使用该功能的权限！", win.Shown.Last());
                    Assert.Equal(before + 3, logs());   // denied attempts are logged as well
                }
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // an allowed right with a discount below the cashier's lowest asks for a supervisor
                    Assert.True(win.Form.A_GetRsPos("mOnePr_Agio", true, 0.95m, true, false));
                    bool asked = false;
                    win.Answer<frmGetRight>(f => { asked = true; f.Close(); });
                    // For cashier 1001, 0.95 passes without a dialog. A call for 0.8 opens the
                    // supervisor dialog, and closing it without a login returns false.
                    Assert.False(win.Form.A_GetRsPos("mOnePr_Agio", false, 0.8m, true, false));
                    Assert.True(asked);
                }
            }
            finally
            {
                // Restores the supervisor's lowest discount and the cashier's group whatever the
                // outcome.
                DataHelperLocal.ExecuteSQL("UPDATE ha_RestrictPos SET mMaxPr_Agio = 0 WHERE MPos_haID = 1");
                DataHelperLocal.ExecuteSQL("UPDATE handlers SET ha_grID = 1 WHERE haID = 1002");
            }
        }

        [Fact]
        public void PricesStayAtOrAboveTheLowestDiscount()
        {
            // Sets a lowest discount of 0.95 on goods 1003, so its 9-fold promotion is priced at
            // the floor of 5.20.
            DataHelperLocal.ExecuteSQL("UPDATE ProductK SET minpfj = 0.95 WHERE FItemID = 1003");
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // the 9折 promotion is held at the floor
                    win.Scan("1003");
                    Assert.Equal(5.2m, Col(win, 0, "mFActualAmount"));
                    Edit(win, "5", Keys.Home);
                    Edit(win, "0.9", Keys.Divide);
                    Edit(win, "5", Keys.End);
                    // Price 5, discount 0.9 and amount 5 all fall below the floor and are each
                    // refused with the same message; price 5.3 is above it and applies.
                    Assert.Equal(Enumerable.Repeat("|输入的折扣不能小于最低折扣", 3), win.Shown);
                    Edit(win, "5.3", Keys.Home);
                    Assert.Equal(5.3m, Col(win, 0, "mFActualAmount"));
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("UPDATE ProductK SET minpfj = 0 WHERE FItemID = 1003");
            }
        }

        [Fact]
        public void GiftStaysFreeWhateverItsLowestDiscount()
        {
            // Even with a lowest discount of 0.5 on the sausage, the drawn gift stays at 0.00, and
            // the bill is the noodles' 4.50 alone.
            DataHelperLocal.ExecuteSQL("UPDATE ProductK SET minpfj = 0.5 WHERE FItemID = 1007");
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    win.Scan("1006");
                    Assert.Equal(new[] { "1006", "1007" }, Numbers(win));
                    Assert.Equal(0m, Col(win, 1, "mFActualAmount"));
                    Assert.Equal("4.50", win.Text("lbMoney"));
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("UPDATE ProductK SET minpfj = 0 WHERE FItemID = 1007");
            }
        }

        [Fact]
        public void ScaleLabelModesFindTheirGoods()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                // The private label parser is called through reflection after setting the label
                // mode in SysVar.
                MethodInfo code = typeof(frmMainWin).GetMethod("A_GetBalanceCode", BindingFlags.Instance | BindingFlags.NonPublic);
                Func<int, string, string> find = (mode, label) =>
                {
                    SysVar.iBalanceMode = mode;
                    return (string)code.Invoke(win.Form, new object[] { label });
                };
                // Gives goods 1004 barcode 2200001, which mode 3 looks up by barcode.
                DataHelperLocal.ExecuteSQL("UPDATE ProductK SET prtm = '2200001' WHERE FItemID = 1004");
                try
                {
                    Assert.Equal("2100001", find(0, "2100001012345"));   // code at the front
                    Assert.Equal("", find(0, "210000101234"));           // 13 characters or nothing
                    // In mode 7, characters 3–7 of 2801004000000 are 01004, which is item 1004,
                    // whose goods number is 2100001.
                    Assert.Equal("2100001", find(7, "2801004000000"));   // item id in characters 3-7
                    Assert.Equal("2100001", find(3, "220000100123401234"));   // 18 characters, by barcode
                    // Mode 3 needs an 18-character label; the 13-character one gives nothing.
                    Assert.Equal("", find(3, "2200001012345"));
                    // a label of mode 3 is sold as the goods its barcode names
                    win.Scan("220000100123401234");
                    Assert.Equal(new[] { "2100001" }, Numbers(win));
                }
                finally
                {
                    // The mode and barcode are set back even if an assert fails.
                    SysVar.iBalanceMode = 0;
                    DataHelperLocal.ExecuteSQL("UPDATE ProductK SET prtm = '2100001' WHERE FItemID = 1004");
                }
            }
        }
    }
}
