using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Model;
using POS;
using Xunit;

namespace POS.Tests
{
    /// <summary>
    /// The sale window's salesperson, add-on, gift, pack, parked-bill, stock, commission and display forms
    /// (issue 12), driven as their callers drive them, on the seed data.
    /// </summary>
    [Collection("Database")]
    public class SaleFormsTests : IClassFixture<HeadOfficeFixture>
    {
        public SaleFormsTests(DatabaseFixture db, HeadOfficeFixture hq)
        {
            API.sIniFile = db.IniFile;
            DataHelperLocal.CheckLocalConn();
            hq.PointTill();
            SysVar.iStockID = 1;
            SysVar.userStoreId = 1;
            SysVar.iUserID = 1001;
            SysClass.SetSalesPromFlag();
        }

        /// <summary>
        /// Shows frm modally; once it is up runs act on it, then closes it if act left it open. What act
        /// throws is thrown again after the dialog has closed.
        /// </summary>
        private static DialogResult Show(Form frm, Action act, List<string> shown = null)
        {
            Exception failure = null;
            using (MessageBoxWatcher watcher = new MessageBoxWatcher())
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer())
            {
                t.Interval = 200;
                t.Tick += delegate
                {
                    if (!frm.Visible) return;
                    t.Stop();
                    try { act(); }
                    catch (Exception ex) { failure = ex; }
                    if (frm.Visible && frm.DialogResult == DialogResult.None) frm.Close();
                };
                t.Start();
                DialogResult result = frm.ShowDialog();
                if (failure != null) throw new Exception("in the dialog", failure);
                if (shown != null) shown.AddRange(watcher.Shown);
                return result;
            }
        }

        private static T Find<T>(Form frm, string name) where T : Control
        {
            return (T)frm.Controls.Find(name, true)[0];
        }

        /// <summary>The rows a grid shows, as their bound DataRowViews.</summary>
        private static List<DataRowView> Rows(Form frm, string grid)
        {
            return Find<DataGridView>(frm, grid).Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem).ToList();
        }

        /// <summary>The texts a grid shows in a column, row by row.</summary>
        private static List<string> Shown(Form frm, string grid, string column)
        {
            return Find<DataGridView>(frm, grid).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].FormattedValue)).ToList();
        }

        private static DataTable Lines(params object[] itemQtyPrice)
        {
            DataTable dt = DataHelperLocal.GetDataTable("select *, 0.0 as mFAmountFor, 0 as mFSendForFlag from Pr_PosMx where MInterID = 0");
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
                dr["mFDataType"] = 1;
                dr["mlb_ID"] = 1;
            }
            return dt;
        }

        [Fact]
        public void SalespersonIsChosenAmongTheEmployeesInUse()
        {
            using (frmSelEmployee frm = new frmSelEmployee())
            {
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    Assert.Equal(new[] { "导购员", "王导购" }, Shown(frm, "gridList", "emmc"));
                    Find<TextBox>(frm, "txtKey").Text = "02";
                    Assert.Equal(new[] { "王导购" }, Shown(frm, "gridList", "emmc"));
                    frm.DoOK();
                }));
                Assert.Equal(2, frm.FItemID);
            }
        }

        [Fact]
        public void AddOnGoodsAreOfferedForTheBasketAndChosenByTickOrByRow()
        {
            SysFunction fun = new SysFunction();
            Assert.Empty(fun.GetPromotionPriceByConditon_addPrice(new List<int> { 1001 }, new List<int> { 1001 }));
            List<ConditonParam> data = fun.GetPromotionPriceByConditon_addPrice(new List<int> { 1001, 1008 }, new List<int> { 1001, 1008 });

            using (frmAddPriceGoods frm = new frmAddPriceGoods { resultParam = data })
            {
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    Assert.Equal(new[] { "面包|1.00" }, Shown(frm, "gridList", "prmc").Zip(Shown(frm, "gridList", "AddPrice"), (a, b) => a + "|" + b));
                    frm.DoOK();
                }));
                Assert.Empty(frm.selectedGoodsList);
                Assert.Equal("1009", frm.selectPrzdm);
                Assert.Equal(1m, Convert.ToDecimal(frm.selectPrice));
            }
            using (frmAddPriceGoods frm = new frmAddPriceGoods { resultParam = data })
            {
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    Rows(frm, "gridList")[0]["FSelect"] = true;
                    frm.DoOK();
                }));
                AddPriceGoodsItem item = Assert.Single(frm.selectedGoodsList);
                Assert.Equal("1009", item.FItemID);
                Assert.Equal(1m, Convert.ToDecimal(item.AddPrice));
            }
        }

        [Fact]
        public void GiveGoodsPromotionGivesOneGiftPerSetBought()
        {
            SysFunction fun = new SysFunction();
            int count = 0;
            Assert.Equal(1007, fun.GetPromotionPriceByConditon_num(1006, 2, 1006, ref count));
            Assert.Equal(2, count);
            count = 0;
            Assert.Equal(0, fun.GetPromotionPriceByConditon_num(1001, 1, 1001, ref count));
        }

        [Fact]
        public void GiftsOfTheSchemesTheBillMeetsArePicked()
        {
            try
            {
                SysLargessMade sm = new SysLargessMade();
                sm.SetLargessData(Lines(1003, 2, 5.5m));
                sm.SetLargessMade();

                using (frmSelLargess frm = new frmSelLargess())
                {
                    Assert.Equal(DialogResult.OK, Show(frm, () => frm.DoOK()));
                    DataRow gift = Assert.Single(frm.dtGoodsGet.Rows.Cast<DataRow>());
                    Assert.Equal(1001, gift["FItemID"]);
                    Assert.Equal(1m, gift["mFQty"]);
                    Assert.Equal(0m, gift["mFPrice"]);
                    Assert.Equal(1003, gift["mFParentID"]);
                    Assert.Equal(1, gift["mFGroupID"]);
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from t_FL_LargessSets delete from t_FL_LargessMade");
            }
        }

        [Fact]
        public void GiftSchemeWithChoiceTakesOneGiftOnly()
        {
            Assert.Equal("", DataHelperLocal.ExecuteSQL(@"delete from t_FL_LargessSets
                insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                values(1, 0, N'任选一种', 1001, 1003, 1, 0, 1, 1)
                insert into t_FL_LargessSets(mFEntryID, mFDataType, mFSetName, mFItemID, mFParentID, mFQty, mFPrice, mFSelectType, mFGroupID)
                values(2, 0, N'任选一种', 1002, 1003, 1, 0, 1, 1)"));
            List<string> shown = new List<string>();
            using (frmSelLargess frm = new frmSelLargess())
            {
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    List<DataRowView> rows = Rows(frm, "gridList");
                    Assert.Equal(new object[] { true, false }, rows.Select(r => r["FSelect"]));
                    rows[1]["FSelect"] = true;
                    frm.DoOK();
                    Assert.False(frm.DialogResult == DialogResult.OK);
                    rows[0]["FSelect"] = false;
                    frm.DoOK();
                }, shown));
                Assert.Equal(1002, Assert.Single(frm.dtGoodsGet.Rows.Cast<DataRow>())["FItemID"]);
            }
            Assert.Equal(new[] { "提示|[LG0001]只能选择一种赠品!" }, shown);
            DataHelperLocal.ExecuteSQL("delete from t_FL_LargessSets");
        }

        [Fact]
        public void GiftPackCodeOffersThePacksLinesAtPackPrices()
        {
            using (frmSelLargessPack frm = new frmSelLargessPack { sCodeBar = "9900001", sMemberNum = "" })
            {
                Assert.Equal(DialogResult.OK, Show(frm, () => frm.DoOK()));
                DataTable dt = (DataTable)frm.binDetail.DataSource;
                Assert.Equal(new[] { "1010|1|25|2", "1011|2|7.5|2" }, dt.Rows.Cast<DataRow>().Select(r =>
                    r["mFItemID"] + "|" + Convert.ToDecimal(r["mFQty"]).ToString("0.##") + "|" + Convert.ToDecimal(r["mFPrice"]).ToString("0.##") + "|" + r["mFDis_Count"]));
            }
        }

        [Fact]
        public void CheckoutPricesAFullPackBoughtLineByLineAtPackPrices()
        {
            DataTable dt = Lines(1010, 1, 30m, 1011, 2, 10m, 1001, 1, 2m);
            new SysLargessMade().SetLargessPack(dt, 77);
            Assert.Equal(new[] { 25m, 7.5m, 2m }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFActualPrice"])));
            Assert.Equal(2, CommFunc.ConvertDBNullToInt32(dt.Rows[1]["mFDis_Count"]));

            dt = Lines(1010, 1, 30m, 1011, 1, 10m);
            new SysLargessMade().SetLargessPack(dt, 78);
            Assert.Equal(new[] { 30m, 10m }, dt.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["mFActualPrice"])));
        }

        [Fact]
        public void ParkedBillIsListedWithItsLinesForRecall()
        {
            Assert.Equal("", DataHelperLocal.ExecuteSQL(@"insert into Temp_Pr_PosK(KInterID, PPOSTime, mczyID, mywyID, mVIP_ID) values(901, getdate(), 1001, 0, 0)
                insert into Temp_Pr_PosMx(MInterID, mEntryNO, mFItemID, mF_Przdm, mFUnitID, mFQty, mFPrice, mFActualPrice, mFAmount, mFActualAmount, mFDataType, rowId)
                values(901, 1, 1001, 1001, 2, 2, 2, 2, 4, 4, 1, 12345)"));
            try
            {
                using (frmGetHandBill frm = new frmGetHandBill())
                {
                    Assert.Equal(DialogResult.OK, Show(frm, () =>
                    {
                        BindingSource bills = (BindingSource)Find<DataGridView>(frm, "gridBill").DataSource;
                        bills.Position = bills.Find("KInterID", 901);
                        frm.DoOK();
                    }));
                    Assert.Equal(901, frm.mKinterID);
                    DataRow line = Assert.Single(((DataTable)frm.gridPos.DataSource).Rows.Cast<DataRow>());
                    Assert.Equal("矿泉水550ml", line["mFName"]);
                    Assert.Equal("瓶", line["mUnitName"]);
                    Assert.Equal(12345L, line["rowId"]);
                    Assert.Equal(4m, line["mFActualAmount"]);
                }
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("delete from Temp_Pr_PosK where KInterID = 901 delete from Temp_Pr_PosMx where MInterID = 901");
            }
        }

        [Fact]
        public void StockIsAskedFromHeadOfficeForTheGoodsFound()
        {
            using (frmStockTotalTime frm = new frmStockTotalTime())
            {
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    frm.txtKey.Text = "坚果";
                    Find<Button>(frm, "btnQuery").PerformClick();
                    Assert.Equal(new[] { "演示门店" }, Shown(frm, "gridList", "stmc"));
                    Assert.Equal(new[] { "12" }, Shown(frm, "gridList", "FQty"));
                    frm.DoOK();
                }));
                Assert.Equal("1010", frm.txtResult.Text);
            }

            List<string> shown = new List<string>();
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

        [Fact]
        public void CommissionGoodsAreListedAndOneIsChosen()
        {
            using (frmGoodsSalesPr frm = new frmGoodsSalesPr())
            {
                frm.txtKey.Text = "";
                Assert.Equal(DialogResult.OK, Show(frm, () =>
                {
                    Assert.Equal(new[] { "1010", "1011" }, Shown(frm, "gridList", "FNumber"));
                    frm.txtKey.Text = "果汁";
                    Assert.Equal(new[] { "3" }, Shown(frm, "gridList", "posPoint"));
                    frm.DoOK();
                }));
                Assert.Equal("1011", frm.txtResult.Text);
            }
        }

        [Fact]
        public void PoleDisplayOpensTheConfiguredPortAndTheSaleGoesOnWithoutIt()
        {
            Assert.Equal("", DataHelperLocal.ExecuteSQL("update Parameter_Pos set LED_Type = 0, LED_ComNeber = 0, LED_ComMode = 1"));
            try
            {
                SysClass sc = new SysClass();
                sc.SetLedPara();
                Assert.Equal("COM1", SysVar.sLedPortName);
                Assert.Throws<IOException>(() => new CustomerDisplay(SysVar.sLedPortName, Int32.Parse(SysVar.sLedBaudRate), StopBits.One.ToString(), 8));
                sc.SetLedShow("12.50", 3);
            }
            finally
            {
                DataHelperLocal.ExecuteSQL("update Parameter_Pos set LED_Type = 3");
                new SysClass().SetLedPara();
            }
        }
    }
}
