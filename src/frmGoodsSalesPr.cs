/*
 * Lists products with their sales commission at the current store and returns the chosen product's
 * FItemID in txtResult. Every change to txtKey reruns the query. Each change of binDetail's
 * position updates txtResult, so it always follows the current row. Up and Down in the search box
 * move that position, so the user can keep typing. The OK button, a double-click and Enter all go
 * to DoOK, which refuses when txtResult is empty.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 商品销售提成：按门店的POS销售提成比例(Storage.posOrdersRewardProportion)列出商品的提成，选中的商品加入销售
    /// </summary>
    public partial class frmGoodsSalesPr : BaseForm
    {
        public frmGoodsSalesPr()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binDetail的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentRow
        {
            // Returns null when the list is empty (position -1) or the position is out of range,
            // so that SetResult clears the result.
            get { return binDetail.Position >= 0 && binDetail.Position < binDetail.Count ? (DataRowView)binDetail[binDetail.Position] : null; }
        }

        /// <summary>
        /// 检索提成商品：编码、条码从头匹配，名称、拼音码任意位置匹配；提成金额 = 零售价 × 提成比例 / 100
        /// </summary>
        private void BindData()
        {
            SqlParameterList pList = new SqlParameterList();
            // The key is trimmed; an empty key turns every pattern into '%', which matches all
            // products.
            pList.Add("@Key", SqlDbType.NVarChar, 100, txtKey.Text.Trim());
            // The store ID is matched as a substring anywhere in goodsScope.
            pList.Add("@StoreID", SqlDbType.VarChar, 20, SysVar.userStoreId.ToString());
            pList.Add("@StockID", SqlDbType.Int, SysVar.iStockID);
            // Storage is joined only by the stock ID, so every row carries the same store rate.
            // For example, lsj 25.00 at rate 4 gives FSalesPr 1.00. A rate of 0, or no storage
            // row, returns no rows.
            string strSql = @"SELECT a.FItemID, a.FNumber, a.prtm, a.prmc, a.ggxh, b.UnitName, a.lsj, s.posOrdersRewardProportion AS FRate,
                        a.lsj * s.posOrdersRewardProportion / 100 AS FSalesPr
                        FROM ProductK AS a INNER JOIN ProductUnit AS b ON a.UnitID = b.FUnitID
                        INNER JOIN Storage AS s ON s.stid = @StockID
                        WHERE (a.isuse > 0) AND (a.isuse <> 3) AND (s.posOrdersRewardProportion > 0)
                        AND (a.goodsScope = 'shop' or a.goodsScope like '%shop%' or a.goodsScope like '%' + @StoreID + '%')
                        AND (a.FNumber like @Key + '%' or a.prtm like @Key + '%' or a.prmc like '%' + @Key + '%' or a.prpym like '%' + @Key + '%')
                        ORDER BY a.FNumber";
            binDetail.DataSource = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
            // Called directly so txtResult matches the new data even when the position number
            // itself stays the same after rebinding.
            SetResult();
        }

        /// <summary>
        /// txtResult 为当前商品的FItemID，调用方确定后读取
        /// </summary>
        private void SetResult()
        {
            txtResult.Text = CurrentRow == null ? "" : CommFunc.ConvertDBNullToString(CurrentRow["FItemID"]);
        }

        private void frmGoodsSalesPr_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
            BindData();
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtKey.Focus();
            // The caret goes to the end of any preset text so that typing appends to it.
            txtKey.SelectionStart = txtKey.Text.Length;
        }

        //选择
        public override void DoOK()
        {
            // An empty result means there is no current row, for example when the search found
            // nothing.
            if (txtResult.Text == "")
            {
                MessageBox.Show("没有可选择的记录！", "提示");
                txtKey.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
            BindData();
        }

        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // Marked handled so the keys move the list selection instead of acting in the
                    // text box.
                    binDetail.MovePrevious();
                    e.Handled = true;
                    break;
                case Keys.Down:
                    binDetail.MoveNext();
                    e.Handled = true;
                    break;
            }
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
                // Marked handled before confirming, so the grid does not also act on Enter.
                e.Handled = true;
                this.DoOK();
            }
        }
    }
}
