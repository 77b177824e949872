/*
 * Each test drives the real sale window the way a cashier would, using the SaleWindow helpers
 * Open, Scan, Key, Click and Answer. It then checks the bill's lines, the labels and the rows
 * written to the seed database. Dialog handlers are queued with Answer before the key or scan that
 * opens the dialog, and they run in the order the dialogs appear. Several tests call the
 * promotion, pack and gift-scheme classes directly on tables built by Lines, with SetSalesPromFlag
 * run around the seeded schemes. Rows and parameters seeded with Sql are put back in finally
 * blocks so the shared database returns to its seed state for the next test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Model;
using POS;
using Xunit;

using static POS.Tests.SaleWindow;

namespace POS.Tests
{
    /// <summary>
    /// The sale window's salesperson, add-on, gift, pack, parked-bill, stock, commission and display jobs
    /// (issue 12), driven as a cashier drives them, on the seed data; then the rules they rest on.
    /// </summary>
    [Collection("Database")]
    public class SaleFormsTests : IClassFixture<HeadOfficeFixture>
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs once per test: the ini path is
        /// set before CheckLocalConn runs, then the till is pointed at the fixture's head office.
        /// </summary>
        public SaleFormsTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
        }

        private static string[] Numbers(SaleWindow win)
        {
            // Reads the goods number of each line in grid order; the tests compare these arrays to
            // see which lines were added and in what order.
            return win.Lines.Rows.Cast<DataRow>().Select(r => r["mFNumber"].ToString()).ToArray();
        }

        /// <summary>The texts a dialog's grid shows in a column, row by row.</summary>
        private static List<string> Shown(Form frm, string grid, string column)
        {
            // FormattedValue is read so the text matches what the grid displays rather than the
            // raw bound value.
            return Find<DataGridView>(frm, grid).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].FormattedValue)).ToList();
        }

        /// <summary>Chooses the function of that code in the "other functions" menu (Insert).</summary>
        private static void Menu(SaleWindow win, string code)
        {
            // The handler must be queued before Insert, because Insert opens the menu dialog
            // modally and the typed code is what picks the function.
            win.Answer<frmOther>(f => { f.txtKey.Text = code; f.DoOK(); });
            win.Key(Keys.Insert);
        }

        private static void Sql(string sql)
        {
            // An empty return counts as success, so a seed statement that did not apply fails the
            // test before anything relies on it.
            Assert.Equal("", DataHelperLocal.ExecuteSQL(sql));
        }

        [Fact]
        public void SalespersonIsChosenWithPageDownAndClearedWhenNoneIsChosen()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                List<string> listed = null;
                // The handler reads the listed employees and then picks code 02, which the asserts
                // below show is employee id 2.
                win.Answer<frmSelEmployee>(f =>
                {
                    listed = Shown(f, "gridList", "emmc");
                    Find<TextBox>(f, "txtKey").Text = "02";
                    f.DoOK();
                });
                win.Key(Keys.PageDown);
                Assert.Equal(new[] { "导购员", "王导购" }, listed);
                Assert.Equal(2, Convert.ToInt32(win.Master["mywyID"]));
                Assert.Equal("营业员:王导购", win.Text("lblSeller"));

                // Closing the dialog without OK clears the salesperson: the id goes back to 0 and
                // the label keeps only its prefix.
                win.Answer<frmSelEmployee>(f => f.Close());
                win.Key(Keys.PageDown);
                Assert.Equal(0, Convert.ToInt32(win.Master["mywyID"]));
                Assert.Equal("营业员:", win.Text("lblSeller"));
            }
        }

        [Fact]
        public void EmptyEnterOffersTheAddOnGoodsThenGoesToCheckout()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                win.Scan("1008");
                List<string> offered = null;
                decimal due = 0;
                // An empty Enter opens two dialogs in a row, the add-on offer and then checkout,
                // so their handlers are queued in that order.
                win.Answer<frmAddPriceGoods>(f => { offered = Shown(f, "gridList", "prmc"); f.DoOK(); });
                // The due amount is read while checkout is open, so it already includes the 1.00
                // add-on line taken from the offer; tendering 10 leaves change, which is why the
                // change panel shows.
                win.Answer<frmSetBalance>(f => { due = Convert.ToDecimal(win.Text("lbMoney")); Tender(f, "10", Keys.Enter); });
                win.Scan("");
                Assert.Equal(new[] { "面包" }, offered);
                Assert.Equal(new[] { "1008", "1009" }, Numbers(win));
                DataRow addOn = win.Lines.Rows[1];
                Assert.Equal(150, Convert.ToInt32(addOn["mFPromType"]));
                Assert.Equal(1m, Convert.ToDecimal(addOn["mFActualPrice"]));
                Assert.Equal(7m, due);
                Assert.True(win.Get<Control>("pnlChange").Visible);
            }
        }

        [Fact]
        public void ScanningAddsPromotionGiftsAndGiftPacks()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                // GIVE_GOODS: the noodles draw one sausage for nothing, linked to their line
                win.Scan("1006");
                // The gift comes in as its own line straight after the line that drew it, and data
                // types 87 and 88 mark the pair.
                Assert.Equal(new[] { "1006", "1007" }, Numbers(win));
                Assert.Equal(87, Convert.ToInt32(win.Lines.Rows[0]["mFDataType"]));
                Assert.Equal(88, Convert.ToInt32(win.Lines.Rows[1]["mFDataType"]));
                Assert.Equal(0m, Convert.ToDecimal(win.Lines.Rows[1]["mFActualAmount"]));

                // a pack code is no goods: the pack is offered and its lines come at pack prices
                win.Answer<frmSelLargessPack>(f => f.DoOK());
                win.Scan("9900001");
                Assert.Equal(new[] { "1006", "1007", "1010", "1011" }, Numbers(win));
                // The two pack lines after the noodles and sausage carry data type 93, amounts 25
                // and 15, and mFDis_Count 2. The total is 4.50 for the noodles (the sausage is
                // free) plus 25 plus 15, which gives 44.50.
                Assert.Equal(new[] { "93|25|2", "93|15|2" }, win.Lines.Rows.Cast<DataRow>().Skip(2).Select(r =>
                    r["mFDataType"] + "|" + Convert.ToDecimal(r["mFActualAmount"]).ToString("0.##") + "|" + r["mFDis_Count"]));
                Assert.Equal("44.50", win.Text("lbMoney"));

                // a gift scheme the bill meets (buy 2 biscuits, get a water) is picked from the menu (115)
                win.Scan("1003");
                win.Scan("1003");
                // Menu code 115 opens the gift-scheme dialog, and its OK takes the scheme the two
                // biscuits met.
                win.Answer<frmSelLargess>(f => f.DoOK());
                Menu(win, "115");
                DataRow gift = win.Lines.Rows.Cast<DataRow>().Last();
                Assert.Equal("1001", gift["mFNumber"]);
                Assert.Equal(0, Convert.ToInt32(gift["mFDataType"]));
                Assert.Equal(0m, Convert.ToDecimal(gift["mFActualAmount"]));
                // the biscuits that drew it are sold at the scheme's price of its main goods
                Assert.Equal(new[] { 5.5m, 5.5m }, win.Lines.Rows.Cast<DataRow>().Where(r => r["mFNumber"].ToString() == "1003")
                    .Select(r => Convert.ToDecimal(r["mFActualPrice"])));
            }
            // Clears the gift-scheme work tables that the menu call filled.
            DataHelperLocal.ExecuteSQL("delete from t_FL_LargessSets delete from t_FL_LargessMade");
        }

        // GIVE_GOODS under AND: a quantity edited to 5 with a sausage for every 3 colas is one whole set.
        [Fact]
        public void EditedQuantityDrawsAGiftForEachWholeSetOnly()
        {
            // The doubled quotes and backslashes nest each parameters object as a JSON string
            // inside the JSON arrays. The condition is 3 of goods 1002, and the result is 1 of
            // goods 1007.
            Sql(@"INSERT INTO corecmspromotion(id, name, type, sort, startTime, endTime, isEnable, isDel, storeScope, conditions, results, conditionalType)
                VALUES(90, N'买3可乐送火腿肠', 1, 90, '2024-01-01', '2099-12-31', 1, 0, '[all]',
                '[{""code"":""GOODS_IDS"",""parameters"":""{\""goodsId\"":\""1002\"",\""nums\"":3}""}]',
                '[{""code"":""GIVE_GOODS"",""parameters"":""{\""productsId\"":\""1007\"",\""nums\"":1}""}]', 'AND')");
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    win.Scan("1002");
                    // Multiply applies the typed 5 as the line's quantity; 5 colas hold one set of
                    // 3, so exactly one sausage line follows.
                    win.Get<Control>("txtSendKey").Text = "5";
                    win.Key(Keys.Multiply);
                    Assert.Equal(new[] { "1002", "1007" }, Numbers(win));
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from corecmspromotion where id = 90");
            }
        }

        [Fact]
        public void BillIsParkedWithinTheLimitAndRecalled()
        {
            // Starts with no parked bills and a limit of 1, so the first F11 parks the bill and
            // the second is refused.
            Sql("delete from Temp_Pr_PosK delete from Temp_Pr_PosMx update Parameter_Pos set PosTemp_Max = 1");
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    win.Scan("1001");
                    win.Scan("1002");
                    // A salesperson is chosen before parking so the recall can be checked to bring
                    // the salesperson back.
                    win.Answer<frmSelEmployee>(f => { Find<TextBox>(f, "txtKey").Text = "02"; f.DoOK(); });
                    win.Key(Keys.PageDown);
                    // The total is captured before parking so the recalled bill can be compared
                    // against it.
                    string total = win.Text("lbMoney");
                    win.Key(Keys.F11);
                    Assert.Empty(win.Lines.Rows);
                    // Both lines sit in the parked detail table, joined to their parked header for
                    // cashier 1001.
                    Assert.Equal(2, Convert.ToInt32(DataHelperLocal.GetValue(
                        "select count(*) from Temp_Pr_PosMx a inner join Temp_Pr_PosK b on a.MInterID = b.KInterID where b.mczyID = 1001")));

                    win.Key(Keys.F11);
                    Assert.Equal("|挂单失败，受挂单数限制！", win.Shown.Last());

                    // F12 opens the parked-bill dialog, and OK recalls its chosen bill; recalling
                    // empties both parked tables.
                    win.Answer<frmGetHandBill>(f => f.DoOK());
                    win.Key(Keys.F12);
                    Assert.Equal(new[] { "1001", "1002" }, Numbers(win));
                    Assert.Equal(total, win.Text("lbMoney"));
                    Assert.Equal(0, Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from Temp_Pr_PosK")));
                    Assert.Equal(0, Convert.ToInt32(DataHelperLocal.GetValue("select count(*) from Temp_Pr_PosMx")));

                    // the recalled bill is paid with its salesperson
                    Assert.Equal("营业员:王导购", win.Text("lblSeller"));
                    // The recalled bill is paid with an empty Enter, and its header and each of
                    // its lines are then read back by bill number.
                    win.Answer<frmSetBalance>(f => Tender(f, "10", Keys.Enter));
                    win.Scan("");
                    DataTable bill = Query("select k.mywyID, m.mFEmItemID from Pr_PosK k inner join Pr_PosMx m on m.MInterID = k.KInterID where k.PBillNo = @p0", win.Text("txtBillNo"));
                    // Each row gives the header's salesperson and the line's employee, both 2.
                    Assert.Equal(new[] { "2|2", "2|2" }, bill.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]));
                }
            }
            finally
            {
                // Puts the parked-bill limit back to 10 whatever the test's outcome.
                Sql("update Parameter_Pos set PosTemp_Max = 10");
            }
        }

        [Fact]
        public void StockQueryAsksHeadOfficeAndSellsTheChosenGoods()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                List<string> stock = null;
                // The handler queries by name and pairs the store column with the quantity column
                // row by row. It then takes the chosen row, which puts goods 1010 on the bill.
                win.Answer<frmStockTotalTime>(f =>
                {
                    f.txtKey.Text = "坚果";
                    Find<Button>(f, "btnQuery").PerformClick();
                    stock = Shown(f, "gridList", "stmc").Zip(Shown(f, "gridList", "FQty"), (a, b) => a + "|" + b).ToList();
                    f.DoOK();
                });
                // Ctrl+F5 is the key that opens the head-office stock dialog.
                win.Key(Keys.Control | Keys.F5);
                Assert.Equal(new[] { "演示门店|12" }, stock);
                Assert.Equal(new[] { "1010" }, Numbers(win));
            }
        }

        [Fact]
        public void CommissionGoodsAreListedFromTheMenuAndSold()
        {
            using (SaleWindow win = SaleWindow.Open("1001", "123"))
            {
                List<string> listed = null;
                win.Answer<frmGoodsSalesPr>(f =>
                {
                    // Filter text typed before the list is read; the handler reads the name, rate
                    // and commission columns of each row and joins them with bars.
                    f.txtKey.Text = "GZ";
                    listed = Shown(f, "gridList", "prmc").Zip(Shown(f, "gridList", "FRate"), (a, b) => a + "|" + b)
                        .Zip(Shown(f, "gridList", "FSalesPr"), (a, b) => a + "|" + b).ToList();
                    f.DoOK();
                });
                // Menu code 33 opens the commission list, and OK sells the listed goods 1011.
                Menu(win, "33");
                Assert.Equal(new[] { "果汁1L|2|0.20" }, listed);
                Assert.Equal(new[] { "1011" }, Numbers(win));
            }
        }

        [Fact]
        public void CustomerScreenFollowsTheBillAndAMissingPoleDisplayLeavesTheSaleGoing()
        {
            // Turns the customer screen on and sets the pole display's port fields; as the first
            // assert shows, port number 0 gives the name COM1.
            Sql("update Parameter_Pos set mFCstShow_Flag = 1, LED_Type = 0, LED_ComNeber = 0, LED_ComMode = 1");
            frmCustomerDisplayN screen = null;
            try
            {
                using (SaleWindow win = SaleWindow.Open("1001", "123"))
                {
                    // Opening the sale window creates exactly one customer screen, owned by the
                    // sale form, showing its welcome text.
                    screen = Application.OpenForms.OfType<frmCustomerDisplayN>().Single();
                    Assert.Same(win.Form, screen.Owner);
                    Assert.Equal("欢迎光临！", Find<Label>(screen, "lblState").Text);

                    // the pole display is on COM1, which is not here: the sale goes on
                    Assert.Equal("COM1", SysVar.sLedPortName);
                    // Opening the display on the port throws IOException, yet the scan below still
                    // prices the line at 2.00.
                    Assert.Throws<IOException>(() => new CustomerDisplay(SysVar.sLedPortName, int.Parse(SysVar.sLedBaudRate), StopBits.One.ToString(), 8));
                    win.Scan("1001");
                    Assert.Equal("2.00", win.Text("lbMoney"));

                    // paid
                    win.Answer<frmSetBalance>(f => Tender(f, "2", Keys.Enter));
                    // Enter on the empty input box opens checkout, and tendering exactly 2
                    // completes the sale, which changes the screen to its thank-you text.
                    win.Key(Keys.Enter);
                    Assert.Equal("谢谢惠顾，欢迎再次光临！", Find<Label>(screen, "lblState").Text);
                }
            }
            finally
            {
                // The screen is disposed here because it was created by the window. The display
                // parameters are restored and SetLedPara is called again with the restored row in
                // place.
                if (screen != null) screen.Dispose();
                Sql("update Parameter_Pos set mFCstShow_Flag = 0, LED_Type = 3");
                new SysClass().SetLedPara();
            }
        }

        [Fact]
        public void AddOnGoodsAreOfferedOnlyForTheirBasketAndTickedOnesAreAllTaken()
        {
            // The add-on lookup below runs for store 1.
            SysVar.userStoreId = 1;
            SysFunction fun = new SysFunction();
            // A basket of 1001 alone gets no offer; only a basket that includes 1008 brings add-on
            // 1009 at 1.00.
            Assert.Empty(fun.GetPromotionPriceByConditon_addPrice(new List<int> { 1001 }, new List<int> { 1001 }));
            using (frmAddPriceGoods frm = new frmAddPriceGoods { resultParam = fun.GetPromotionPriceByConditon_addPrice(new List<int> { 1001, 1008 }, new List<int> { 1001, 1008 }) })
            {
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    ((DataRowView)Find<DataGridView>(frm, "gridList").Rows[0].DataBoundItem)["FSelect"] = true;
                    frm.DoOK();
                }));
                AddPriceGoodsItem item = Assert.Single(frm.selectedGoodsList);
                Assert.Equal("1009", item.FItemID);
                Assert.Equal(1m, Convert.ToDecimal(item.AddPrice));
                Assert.Equal("", frm.selectPrzdm);
            }
        }

        [Fact]
        public void GiftSchemeWithChoiceTakesOneGiftOnly()
        {
            // Seeds two gifts in one group with select type 1, both drawn by goods 1003, so the
            // dialog must let only one of them through.
            Sql(@"delete from t_FL_LargessSets
                insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                values(1, 0, N'任选一种', 1001, 1003, 1, 0, 1, 1)
                insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                values(2, 0, N'任选一种', 1002, 1003, 1, 0, 1, 1)");
            List<string> shown = new List<string>();
            try
            {
                using (frmSelLargess frm = new frmSelLargess())
                {
                    Assert.Equal(DialogResult.OK, Show(frm, () =>
                    {
                        List<DataRowView> rows = Find<DataGridView>(frm, "gridList").Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem).ToList();
                        // The first gift comes pre-ticked and the second unticked.
                        Assert.Equal(new object[] { true, false }, rows.Select(r => r["FSelect"]));
                        rows[1]["FSelect"] = true;
                        // With both ticked, OK is refused with a message and the dialog stays
                        // open; unticking the first lets the second OK close it.
                        frm.DoOK();
                        Assert.NotEqual(DialogResult.OK, frm.DialogResult);
                        rows[0]["FSelect"] = false;
                        frm.DoOK();
                    }, shown));
                    // Only the gift left ticked, 1002, reaches the result table.
                    Assert.Equal(1002, Assert.Single(frm.dtGoodsGet.Rows.Cast<DataRow>())["FItemID"]);
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from t_FL_LargessSets");
            }
            // The message is checked after Show returns, because Show copies the watched message
            // boxes only when the dialog has closed.
            Assert.Equal(new[] { "提示|[LG0001]只能选择一种赠品!" }, shown);
        }

        [Fact]
        public void CheckoutPricesAFullPackBoughtLineByLineAtPackPrices()
        {
            // Stock 1 is set and the promotion flags are loaded before pricing, as every direct
            // pricing test here does.
            SysVar.iStockID = 1;
            SysClass.SetSalesPromFlag();
            // The bill is 1010 ×1 at 30, 1011 ×2 at 10 and 1001 ×1 at 2. The first two make a full
            // pack, so they get pack prices 25 and 7.50 each (15 for the two), and 1001 stays at
            // 2.
            DataTable dt = Lines(1010, 1, 30m, 1011, 2, 10m, 1001, 1, 2m);
            new SysLargessMade().SetLargessPack(dt, 77);
            Assert.Equal(new[] { 25m, 7.5m, 2m }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFActualPrice"])));
            Assert.Equal(2, CommFunc.ConvertDBNullToInt32(dt.Rows[1]["mFDis_Count"]));

            // A single 1011 does not complete the pack, so both lines keep their own prices.
            dt = Lines(1010, 1, 30m, 1011, 1, 10m);
            new SysLargessMade().SetLargessPack(dt, 78);
            Assert.Equal(new[] { 30m, 10m }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFActualPrice"])));
        }

        // pr_GetLargessSome2: a whole-store scheme sums the whole bill, not one brand of it; a scheme on
        // several goods sums them together and sets its gift once.
        [Fact]
        public void GiftSchemesSumTheWholeBillAndSetTheirGiftOnce()
        {
            SysVar.iStockID = 1;
            // Scheme 91 covers the whole store for bills of 10 to 1000 and gives one 1007. The
            // bill below has 6.00 of each brand, so only the summed 12.00 reaches 10.
            Sql(@"INSERT INTO Pr_LargessK(KInterID, PLKdh, BeginDate, EndDate, PLstID, KFitemID, Selectbz, FSaleType, PLtype, BeginJe, EndJe,
                    PLKprsl, PLKprdj, PLKshbz, PLstate) VALUES(91, 'LG0091', '2024-01-01', '2099-12-31', 1, 0, 0, 0, 1, 10, 1000, 0, 0, 1, 1)
                INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mFItemType, PLMxprsl, PLMxprdj) VALUES(91, 91, 1, 1007, 0, 1, 0)");
            try
            {
                SysClass.SetSalesPromFlag();
                DataTable dt = Lines(1001, 3, 2m, 1002, 2, 3m);   // 6.00 of brand 1 and 6.00 of brand 2
                SysLargessMade sm = new SysLargessMade();
                // The data is loaded and the gifts are then made, in that order. The made gift is
                // read back from the sets table through GiftSets.
                sm.SetLargessData(dt);
                sm.SetLargessMade();
                Assert.Equal(new[] { "1007|1" }, GiftSets());

                // a sausage for each 5.00 spent on water and cola together
                Sql(@"UPDATE Pr_LargessK SET PLKprsl = 5, BeginJe = 5, PLKprdj = 1 WHERE KInterID = 91
                    INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mFItemType, PLMxprsl, PLMxprdj) VALUES(92, 91, 2, 1001, 1, 1, 0)
                    INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mFItemType, PLMxprsl, PLMxprdj) VALUES(93, 91, 3, 1002, 1, 1, 0)");
                sm.SetLargessData(dt);
                sm.SetLargessMade();
                Assert.Equal(new[] { "1007|2" }, GiftSets());
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from Pr_LargessMx where MInterID = 91 delete from Pr_LargessK where KInterID = 91 delete from t_FL_LargessSets delete from t_FL_LargessMade");
                // The flags are reloaded after the scheme rows are deleted, so later tests do not
                // price with scheme 91.
                SysClass.SetSalesPromFlag();
            }
        }

        private static string[] GiftSets()
        {
            // Each gift set is given as item|qty, with the quantity formatted without trailing
            // zeros.
            return DataHelperLocal.GetDataTable("select mFItemID, mFQty from t_FL_LargessSets").Rows.Cast<DataRow>()
                .Select(r => r["mFItemID"] + "|" + Convert.ToDecimal(r["mFQty"]).ToString("0.##")).ToArray();
        }

        // pr_GetLargessSome1 (trade-up, PLtype 90): a cola lets one of three waters go for 1.00; the split
        // line's discount is what it takes off, like every other line's.
        [Fact]
        public void TradeUpSplitLineBooksItsDiscountLikeTheOthers()
        {
            SysVar.iStockID = 1;
            // Trade-up scheme 92 (PLtype 90) on cola 1002 lets one 1001 go at price 1.
            Sql(@"INSERT INTO Pr_LargessK(KInterID, PLKdh, BeginDate, EndDate, PLstID, KFitemID, Selectbz, FSaleType, PLtype, BeginJe, EndJe,
                    PLKprsl, PLKprdj, PLKshbz, PLstate) VALUES(92, 'LG0092', '2024-01-01', '2099-12-31', 1, 1002, 0, 0, 90, 0, 0, 1, 0, 1, 1)
                INSERT INTO Pr_LargessMx(MEntryID, MInterID, mEntryNO, MFitemID, mFItemType, PLMxprsl, PLMxprdj) VALUES(94, 92, 1, 1001, 0, 1, 1)");
            try
            {
                SysClass.SetSalesPromFlag();
                DataTable dt = Lines(1002, 1, 3m, 1001, 3, 2m);
                // Adds the two work columns that SetLargessSome1 writes to and that Lines does not
                // add.
                dt.Columns.Add("mFPriceFor", typeof(decimal));
                dt.Columns.Add("mFDiscountFor", typeof(decimal));
                new SysLargessMade().SetLargessSome1(dt, 0, 9m);
                // The three waters at 2.00 are split. Two of them stay at 4.00 with no discount,
                // and one goes for 1.00 with a discount of 2.00 − 1.00 = 1.00. Skip(1) leaves out
                // the cola line.
                Assert.Equal(new[] { "1001|2|4|0", "1001|1|1|1" }, dt.Rows.Cast<DataRow>().Skip(1).Select(r => r["mFItemID"] + "|" +
                    Convert.ToDecimal(r["mFQty"]).ToString("0.##") + "|" + Convert.ToDecimal(r["mFActualAmount"]).ToString("0.##") + "|" +
                    Convert.ToDecimal(r["mFDisAmount"]).ToString("0.##")));
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from Pr_LargessMx where MInterID = 92 delete from Pr_LargessK where KInterID = 92 delete from t_FL_LargessSome");
                SysClass.SetSalesPromFlag();
            }
        }

        [Fact]
        public void StockQueryWithoutHeadOfficeSaysSo()
        {
            List<string> shown = new List<string>();
            // With the net state off, the query shows one failure message and the dialog ends with
            // Cancel. The flag is set back in finally so later tests see the head office online.
            SysVar.NetState = false;
            try
            {
                using (frmStockTotalTime frm = new frmStockTotalTime())
                    Assert.Equal(DialogResult.Cancel, Show(frm, () =>
                    {
                        frm.txtKey.Text = "1010";
                        Find<Button>(frm, "btnQuery").PerformClick();
                    }, shown));
            }
            finally
            {
                SysVar.NetState = true;
            }
            Assert.Equal(new[] { "提示|总部库存查询失败，请检查网络！" }, shown);
        }

        /// <summary>
        /// Shows frm modally; once it is up runs act on it, then closes it if act left it open. What act
        /// throws is thrown again after the dialog has closed.
        /// </summary>
        private static DialogResult Show(Form frm, Action act, List<string> shown = null)
        {
            // The exception is caught and held because it would otherwise be raised inside the
            // dialog's message loop.
            Exception failure = null;
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (Timer t = new Timer())
            {
                // The timer ticks on the UI thread while ShowDialog runs its loop. Ticks before
                // the form is visible return early, and the first visible tick stops the timer so
                // act runs once.
                t.Interval = 200;
                t.Tick += delegate
                {
                    if (!frm.Visible) return;
                    t.Stop();
                    try { act(); }
                    catch (Exception ex) { failure = ex; }
                    // Closes the dialog only if act neither closed it nor set a DialogResult, so
                    // ShowDialog always returns.
                    if (frm.Visible && frm.DialogResult == DialogResult.None) frm.Close();
                };
                t.Start();
                DialogResult result = frm.ShowDialog();
                // The captured exception is thrown again, wrapped, once the modal loop has ended.
                if (failure != null) throw new Exception("in the dialog", failure);
                // Messages are copied only when a list is passed; the watcher collects the boxes
                // shown while it is in scope.
                if (shown != null) shown.AddRange(watcher.Shown);
                return result;
            }
        }

        /// <summary>Sale lines (shape of Pr_PosMx and the work columns checkout writes) of item, qty, price triples.</summary>
        private static DataTable Lines(params object[] itemQtyPrice)
        {
            // The query supplies the Pr_PosMx columns plus the two work columns mFAmountFor and
            // mFSendForFlag; lines are added below.
            DataTable dt = DataHelperLocal.GetDataTable("select *, 0.0 as mFAmountFor, 0 as mFSendForFlag from Pr_PosMx where MInterID = 0");
            // Arguments come in item, qty, price triples. For example, (1010, 1, 30m) becomes
            // entry 1 with quantity 1, price and actual price 30, and amount and actual amount 30.
            for (int i = 0; i < itemQtyPrice.Length; i += 3)
            {
                decimal qty = Convert.ToDecimal(itemQtyPrice[i + 1]), price = Convert.ToDecimal(itemQtyPrice[i + 2]);
                DataRow dr = dt.Rows.Add();
                dr["mEntryNO"] = i / 3 + 1;
                dr["mFItemID"] = itemQtyPrice[i];
                dr["mFQty"] = qty;
                dr["mFPrice"] = price;
                dr["mFActualPrice"] = price;
                dr["mFAmount"] = qty * price;
                dr["mFActualAmount"] = qty * price;
                // Every line gets data type 1 and mlb_ID 1.
                dr["mFDataType"] = 1;
                dr["mlb_ID"] = 1;
            }
            return dt;
        }
    }
}
