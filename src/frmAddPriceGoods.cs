/*
 * For each promotion entry in resultParam, loads the goods whose IDs appear in its comma-separated
 * productsId and shows them with that entry's add-on price. The cashier ticks rows with Space or
 * the mouse and confirms with Enter or the button. On confirm, ticked rows go into
 * selectedGoodsList. If none is ticked, the current row's ID and price go into selectPrzdm and
 * selectPrice, and the dialog returns OK. resultParam must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BaseLib;
using Model;

namespace POS
{
    /// <summary>
    /// 选中的一个加购商品
    /// </summary>
    public class AddPriceGoodsItem
    {
        /// <summary>
        /// 商品ID(ProductK.FItemID)
        /// </summary>
        public string FItemID { get; set; }
        /// <summary>
        /// 加购价
        /// </summary>
        public string AddPrice { get; set; }
    }

    /// <summary>
    /// 加购商品：列出满足加购活动的商品及加购价，勾选多个或选中一个加入销售
    /// </summary>
    public partial class frmAddPriceGoods : BaseForm
    {
        /// <summary>
        /// 加购活动的商品(productsId)及加购价(price)
        /// </summary>
        public List<ConditonParam> resultParam;
        /// <summary>
        /// 勾选的加购商品
        /// </summary>
        public List<AddPriceGoodsItem> selectedGoodsList = new List<AddPriceGoodsItem>();
        /// <summary>
        /// 未勾选时，当前行的商品ID
        /// </summary>
        public string selectPrzdm = "";
        /// <summary>
        /// 未勾选时，当前行的加购价
        /// </summary>
        public string selectPrice = "";

        public frmAddPriceGoods()
        {
            InitializeComponent();
        }

        /// <summary>
        /// binDetail的当前行，没有时为null
        /// </summary>
        private DataRowView CurrentRow
        {
            // Position is -1 when the list is empty, so the range check returns null rather than
            // indexing.
            get { return binDetail.Position >= 0 && binDetail.Position < binDetail.Count ? (DataRowView)binDetail[binDetail.Position] : null; }
        }

        private void frmAddPriceGoods_Load(object sender, EventArgs e)
        {
            if (SysVar.sSysStyle == 3) SysClass.SetFormColorType(this);
            // Keeps in-use items (isuse above 0 and not 3) whose goodsScope contains "shop" or
            // contains the store ID as a substring.
            string strSql = @"SELECT a.FItemID, a.FNumber, a.prmc, a.ggxh, b.UnitName, a.lsj
                        FROM ProductK AS a INNER JOIN ProductUnit AS b ON a.UnitID = b.FUnitID
                        WHERE (a.isuse > 0) AND (a.isuse <> 3) AND (a.FItemID = @FItemID)
                        AND (a.goodsScope = 'shop' or a.goodsScope like '%shop%' or a.goodsScope like '%' + @StoreID + '%')";
            DataTable dtGoods = null;
            foreach (ConditonParam cp in resultParam)
            {
                // A null productsId yields no IDs; empty pieces are dropped and non-numeric ones
                // skipped, so "101,,abc,102" queries 101 and 102 only.
                foreach (string sItemID in (cp.productsId ?? "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int iItemID;
                    if (!int.TryParse(sItemID, out iItemID)) continue;
                    SqlParameterList pList = new SqlParameterList();
                    pList.Add("@FItemID", SqlDbType.Int, iItemID);
                    pList.Add("@StoreID", SqlDbType.VarChar, 20, SysVar.userStoreId.ToString());
                    DataTable dt = DataHelperLocal.GetDataTable(strSql, pList.Get_List());
                    if (dtGoods == null)
                    {
                        // The first result's columns are cloned without rows, and FSelect and
                        // AddPrice are appended after them. Row.Add at 372 relies on ItemArray
                        // filling the leading columns in query order. If no ID parses, dtGoods
                        // stays null and DoOK reports there is nothing to add.
                        dtGoods = dt.Clone();
                        dtGoods.Columns.Add("FSelect", typeof(bool));
                        dtGoods.Columns.Add("AddPrice", typeof(decimal));
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataRow row = dtGoods.Rows.Add(dr.ItemArray);
                        row["FSelect"] = false;
                        // An item listed in two entries appears twice, each row with its own
                        // entry's price.
                        row["AddPrice"] = cp.price;
                    }
                }
            }
            binDetail.DataSource = dtGoods;
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            gridList.Focus();
        }

        //确定加购
        public override void DoOK()
        {
            // Commits a pending checkbox edit so FSelect matches the screen before rows are read.
            gridList.EndEdit();
            binDetail.EndEdit();
            DataTable dtGoods = binDetail.DataSource as DataTable;
            if (dtGoods == null || dtGoods.Rows.Count == 0)
            {
                MessageBox.Show("没有可加购的商品！", "提示");
                return;
            }
            selectedGoodsList.Clear();
            foreach (DataRow dr in dtGoods.Rows)
            {
                if (CommFunc.ConvertDBNullToBool(dr["FSelect"]))
                    selectedGoodsList.Add(new AddPriceGoodsItem { FItemID = dr["FItemID"].ToString(), AddPrice = dr["AddPrice"].ToString() });
            }
            // 未勾选时加购当前行
            if (selectedGoodsList.Count == 0 && CurrentRow != null)
            {
                // These fields are set only when nothing is ticked; otherwise they keep their
                // earlier values, so callers should check selectedGoodsList first.
                selectPrzdm = CurrentRow["FItemID"].ToString();
                selectPrice = CurrentRow["AddPrice"].ToString();
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void gridList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Marks the key handled and confirms with the current row.
                    e.Handled = true;
                    this.DoOK();
                    break;
                case Keys.Space:
                    // 空格勾选/取消当前行
                    DataRowView drv = CurrentRow;
                    if (drv != null)
                    {
                        // binDetail.EndEdit commits the toggled value into the DataTable at once.
                        drv["FSelect"] = !CommFunc.ConvertDBNullToBool(drv["FSelect"]);
                        binDetail.EndEdit();
                    }
                    e.Handled = true;
                    break;
            }
        }

        private void gridList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A clicked checkbox stays in edit mode until committed; committing here writes it to
            // FSelect immediately.
            if (e.RowIndex >= 0 && gridList.Columns[e.ColumnIndex] == FSelect)
                gridList.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
