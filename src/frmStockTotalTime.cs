/*
 * Finds local products that match a typed key and shows their stock in each store, as returned by
 * the head-office web service, so the caller can pick one. A_GetStockTotal reads up to 50 local
 * products and sends their FItemIDs to RmoWebService.GetStockTotalTime. It then joins each
 * returned store row back to its product and binds the result to binDetail. SetResult keeps the
 * public txtResult equal to the current row's FItemID. DoOK closes with OK only when txtResult is
 * non-empty, and the caller reads that value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 库存查询：按输入找到本地商品，到总部查询各门店的实时库存
    /// </summary>
    public partial class frmStockTotalTime : BaseForm
    {
        public frmStockTotalTime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binDetail的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentRow
        {
            // Position is -1 on an empty source, so the range check returns null instead of
            // indexing past the list.
            get { return binDetail.Position >= 0 && binDetail.Position < binDetail.Count ? (DataRowView)binDetail[binDetail.Position] : null; }
        }

        private void frmStockTotalTime_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtKey.Focus();
        }

        /// <summary>
        /// 查询库存
        /// </summary>
        private void A_GetStockTotal()
        {
            if (txtKey.Text.Trim() == "")
            {
                MessageBox.Show("请输入商品编码、条码或名称！", "提示");
                txtKey.Focus();
                return;
            }
            SqlParameterList pList = new SqlParameterList();
            pList.Add("@Key", SqlDbType.NVarChar, 100, txtKey.Text.Trim());
            pList.Add("@StoreID", SqlDbType.VarChar, 20, SysVar.userStoreId.ToString());
            // Code and barcode match by prefix, while name and pinyin match by substring.
            // goodsScope must mention shop or contain this store's ID as text, and isuse must be
            // above 0 and not 3.
            string strSql = @"SELECT TOP 50 a.FItemID, a.FNumber, a.prmc, a.ggxh, b.UnitName
                        FROM ProductK AS a INNER JOIN ProductUnit AS b ON a.UnitID = b.FUnitID
                        WHERE (a.isuse > 0) AND (a.isuse <> 3)
                        AND (a.goodsScope = 'shop' or a.goodsScope like '%shop%' or a.goodsScope like '%' + @StoreID + '%')
                        AND (a.FNumber like @Key + '%' or a.prtm like @Key + '%' or a.prmc like '%' + @Key + '%' or a.prpym like '%' + @Key + '%')
                        ORDER BY a.FNumber";
            DataTable dtGoods = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
            if (dtGoods.Rows.Count == 0)
            {
                // Clearing the binding and txtResult stops DoOK from selecting a product left from
                // an earlier search.
                binDetail.DataSource = null;
                txtResult.Text = "";
                MessageBox.Show("没有找到商品！", "提示");
                txtKey.SelectAll();
                return;
            }

            //总部库存
            DataTable dtSend = new DataTable("Table");
            dtSend.Columns.Add("FIdentify", typeof(string));
            dtSend.Columns.Add("FUserID", typeof(int));
            dtSend.Columns.Add("FStockID", typeof(int));
            dtSend.Columns.Add("FItemID", typeof(int));
            foreach (DataRow dr in dtGoods.Rows)
            {
                // Each request row holds the same identity, user and stock IDs from SysVar and
                // differs only in FItemID.
                dtSend.Rows.Add(SysVar.sFIdentify, SysVar.iUserID, SysVar.iStockID, dr["FItemID"]);
            }
            DataSet dsSend = new DataSet();
            dsSend.Tables.Add(dtSend);
            DataSet dsStock = RmoWebService.GetStockTotalTime(dsSend);
            if (dsStock == null || dsStock.Tables.Count == 0)
            {
                MessageBox.Show("总部库存查询失败，请检查网络！", "提示");
                return;
            }

            // Clone copies only the schema, so each result row keeps the local product columns and
            // gains the store name and quantity.
            DataTable dtStock = dtGoods.Clone();
            dtStock.Columns.Add("stmc", typeof(string));
            dtStock.Columns.Add("FQty", typeof(decimal));
            foreach (DataRow dr in dsStock.Tables[0].Rows)
            {
                // The ID is converted to int before it goes into the filter, so the expression is
                // always a plain number. Returned items not in the local list are skipped. A
                // product stocked in three stores becomes three rows.
                DataRow[] goods = dtGoods.Select("FItemID = " + CommFunc.ConvertDBNullToInt32(dr["FItemID"]).ToString());
                if (goods.Length == 0) continue;
                DataRow row = dtStock.Rows.Add(goods[0].ItemArray);
                row["stmc"] = dr["stmc"];
                row["FQty"] = CommFunc.ConvertDBNullToDecimal(dr["FQty"]);
            }
            binDetail.DataSource = dtStock;
            // Called directly so that txtResult matches the new data without relying on
            // PositionChanged.
            SetResult();
            if (dtStock.Rows.Count == 0)
            {
                MessageBox.Show("总部没有该商品的库存记录！", "提示");
                txtKey.SelectAll();
                return;
            }
            gridList.Focus();
        }

        /// <summary>
        /// txtResult 为当前商品的FItemID，调用方确定后读取
        /// </summary>
        private void SetResult()
        {
            txtResult.Text = CurrentRow == null ? "" : CommFunc.ConvertDBNullToString(CurrentRow["FItemID"]);
        }

        //选择商品
        public override void DoOK()
        {
            if (txtResult.Text == "")
            {
                MessageBox.Show("没有可选择的记录！", "提示");
                txtKey.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            A_GetStockTotal();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void binDetail_PositionChanged(object sender, EventArgs e)
        {
            SetResult();
        }

        private void gridList_DoubleClick(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void gridList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking the key handled stops the grid from moving to the next row, so the
                // highlighted row is the one chosen.
                e.Handled = true;
                this.DoOK();
            }
        }
    }
}
