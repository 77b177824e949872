/*
 * Builds and reprices the sale lines of the till's detail grid, which is bound through binDetail
 * to a DataTable whose current row the edit and recalculation code acts on. Add-on purchase lines
 * come from a local product query, priced by AddPriceDataRow; gift-pack lines come from
 * AddDataRow_Lg, which then reprices the parent item's lines through A_SetRestorePrice. The Enter
 * key and OK button either add a scanned line or, on empty input, may offer add-on goods before
 * checkout. A_SetEditRow validates quantity, price, amount or discount changes on the current line
 * and hands off to A_SetCaltRow, which recomputes the line's prices and totals. AddPriceDataRow
 * and A_SetEditRow write the current line's Przdm, quantity and rowId into shared fields that feed
 * AddGiftRow; lines with mFPromType 150 are drawn gray italic, cannot be edited, and stop the
 * add-on offer from reappearing.
 */
using BaseLib;
using ControlLib;
using Loading;
using Model;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Yitter.IdGenerator;
using KeyEventHandler = System.Windows.Forms.KeyEventHandler;
using Timer = System.Windows.Forms.Timer;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Security.Policy;
using KSSecurity;
using static NPOI.POIFS.Crypt.CryptoFunctions;
using System.Diagnostics.Eventing.Reader;
using System.Security.Cryptography;



namespace POS
{
    public partial class frmMainWin : BaseForm
    {
        /// <summary>
        /// Header cells have index −1 and are skipped. Add-on lines (promotion type 150) are drawn
        /// in gray italic, with one font for every cell.
        /// </summary>
        private void gridPos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            // 检查是否是加购商品
            if (gridPos.Rows[e.RowIndex].Cells["mFPromType"].Value?.ToString() == "150")
            {
                // 设置加购商品的样式：灰色文字 + 斜体字体
                e.CellStyle.ForeColor = Color.Gray;
                // The test compares the cell value's text, so a null or DBNull mFPromType never
                // matches; AddPriceDataRow writes the value 150 here.
                e.CellStyle.Font = fontAddOn;
            }
        }
        /// <summary>
        /// Static readonly, so one Font object serves every formatted cell of every frmMainWin
        /// instead of a new Font on each CellFormatting call.
        /// </summary>
        private static readonly Font fontAddOn = new Font("宋体", 13, FontStyle.Italic);


        /// <summary>
        /// Adds one add-on line at the given price. With mItemidFlag 0, sNumber is matched as code,
        /// barcode or name text; with any other value it is parsed as an FItemID. A_SetEnterKey
        /// always passes 1.
        /// </summary>
        private void AddPriceDataRow(string sNumber, int mItemidFlag, decimal hQty, bool mScaleFlag, decimal price)
        {
            try
            {
                // AddDataRow_Lg also runs A_SetNewBill first when pnlChange is visible, before any
                // lookup.
                if (pnlChange.Visible) A_SetNewBill();

                if (sNumber.Length == 0) return;
                // sGetPriceLog only grows here: the scanned key, the item ID and the looked-up
                // price are appended in turn and never cleared.
                SysVar.sGetPriceLog = SysVar.sGetPriceLog + "商品扫描：" + sNumber;

                string mSql = "";
                if (mItemidFlag == 0)
                {
                    // Doubling single quotes keeps a key such as O'K inside the quoted SQL
                    // literals it is spliced into, where it becomes O''K.
                    string sKey = sNumber.Replace("'", "''");
                    // An item qualifies when isuse is above zero but not 3, its goodsScope is
                    // 'shop' or contains 'shop' or the store ID, and its FNumber or prtm equals
                    // the key or its prmc contains it.
                    mSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \r\n                          dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \r\n                          dbo.ProductUnit.UnitName AS UnitName INTO #DATA\r\n                          FROM dbo.ProductK INNER JOIN\r\n                          dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\r\n                          dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID where \r\n                          (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) and \r\n                          (dbo.ProductK.goodsScope='shop' or dbo.ProductK.goodsScope like'%shop%' or dbo.ProductK.goodsScope like '%"
                    + SysVar.userStoreId.ToString() + "%') and " + " (dbo.ProductK.FNumber = '" + sKey + "' or dbo.ProductK.prtm = '" + sKey
                    + "' or  dbo.ProductK.prmc like '%" + sKey + "%' ";
                    // With bLookNameFlag set, a prpym containing the key also matches.
                    if (SysVar.bLookNameFlag) mSql = mSql + " or  dbo.ProductK.prpym like '%" + sKey + "%' or dbo.ProductK.prmc like '%" + sKey + "%'";
                    // Closes the OR group opened before FNumber, so the key matches stay ANDed
                    // with the status and scope filters.
                    mSql = mSql + ")";
                }
                else
                {
                    long lItemID;
                    // If parsing fails, lItemID stays 0 and the query searches for FItemID 0.
                    long.TryParse(sNumber, out lItemID);
                    mSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \r\n                          dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \r\n                          dbo.ProductUnit.UnitName AS UnitName INTO #DATA\r\n                          FROM dbo.ProductK INNER JOIN\r\n                          dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\r\n                          dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID where \r\n                          (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) \r\n                          and (dbo.ProductK.goodsScope='shop' or dbo.ProductK.goodsScope like  '%shop%' or dbo.ProductK.goodsScope like '%"
                    + SysVar.userStoreId.ToString() + "%') and (dbo.ProductK.FItemID = " + lItemID.ToString() + ")";
                }
                // Overwrites each matched item's lsj with VSPMx_ndj from the record that has the
                // highest MEntryID among that item's adjustments for this stock (SysVar.iStockID).
                // The record must be in state 1, its adjust mode must be null or 0, and its start
                // and end dates must cover the current time. Items with no such record keep their
                // own lsj. The batch then returns the rows ordered by Fnumber and drops #Data.
                mSql = mSql + "Update #Data set lsj = b.VSPMx_ndj\r\n                FROM #Data INNER JOIN\r\n                (SELECT MFitemID, VSPMx_ndj, VSP_stid\r\n                FROM dbo.SalesPriceAdjust INNER JOIN\r\n\t\t        (SELECT MAX(MEntryID) AS MEntryID FROM dbo.SalesPriceAdjust AS a\r\n\t\t        WHERE (VSPAdjustMode is null or VSPAdjustMode = 0) and (VSPstate = 1) AND (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) "
                    + "\r\n\t\t        AND (VSP_stid = " + SysVar.iStockID.ToString() + ") group by MFitemID, VSP_stid) AS b ON \r\n\t\t        dbo.SalesPriceAdjust.MEntryID = b.MEntryID\r\n                WHERE (VSPstate = 1) and (VSP_StarDt <= GETDATE()) AND (VSP_EndDt >= GETDATE()) AND (VSP_stid = " + SysVar.iStockID.ToString() + ")) AS b ON #Data.FItemID = b.MFitemID\r\n                select * from #Data order by Fnumber drop table #Data ";
            
                DataTable mTable = DataHelperLocal.GetDataTable(mSql);
                if (mTable.Rows.Count == 0)
                {
                    // When no product matches, A_SetLargessPack gets the key. If it returns true,
                    // the input is cleared; otherwise an error shows and the text is selected so
                    // it can be retyped.
                    if (!A_SetLargessPack(sNumber))
                    {
                        MessageBox.Show("没此商品编码或条码,请检查!", "提示");
                        this.txtSendKey.SelectAll();
                        this.txtSendKey.Focus();
                    }
                    else
                    {
                        this.txtSendKey.Text = "";
                        this.txtSendKey.Focus();
                    }

                    return;
                }
                // A short key that matches several product names ends here, and no line is added.
                if (mTable.Rows.Count > 1)
                {
                    MessageBox.Show("存在多个规格商品，请检查");
                    return;
                }

                DataRow mrow = mTable.Rows[0];
                // For items whose FPriceMode is not 1, a scale reading is replaced by the typed
                // quantity in txtGetQty. From A_SetEnterKey's checkout branch, mScaleFlag is
                // always false.
                if (CommFunc.ConvertDBNullToInt32(mrow["FPriceMode"]) != 1)
                {
                    if (mScaleFlag)
                    {
                        hQty = CommFunc.ConvertDBNullToDecimal(this.txtGetQty.Text.ToString());
                    }
                }

                int hDataType = 150;

                SysFunction mSysFun = new SysFunction();
                SysLargessMade mSysLargess = new SysLargessMade();


               // The master row supplies mVIP_ID. Casting binMaster.Current needs a current master
               // row, and a failed cast lands in the catch below.
               DataRow rs = ((DataRowView)this.binMaster.Current).Row;

                DataTable mDetail = (DataTable)this.binDetail.DataSource;
               DataRow[] rows1 = mDetail.Select("mFDataType = 1 and mFItemID = " + mrow["FItemID"].ToString());
                int mExistsRow = 0;
                decimal value = 0m;
                SysVar.sGetPriceLog = SysVar.sGetPriceLog + ";商品ID：" + mrow["FItemID"].ToString();
                // BindingSource.AddNew makes the new row current, and A_SetCaltRow relies on that
                // later. mEntryNO counts the new row, so a bill with 3 lines gives the new one 4.
                DataRow _newrow = ((DataRowView)this.binDetail.AddNew()).Row;
                _newrow["mEntryNO"] = this.binDetail.Count;
                _newrow["mFItemID"] = mrow["FItemID"];
                _newrow["mFNumber"] = mrow["FNumber"];
                _newrow["mFCode"] = mrow["prtm"];
                _newrow["mFName"] = mrow["prmc"];
                _newrow["ggxh"] = mrow["ggxh"];
                _newrow["mFUnitID"] = mrow["UnitID"];
                _newrow["mUnitName"] = mrow["UnitName"];
                _newrow["mFUnitXS"] = mrow["UnitXS"];
                _newrow["mF_Przdm"] = mrow["Przdm"];
                _newrow["mFPOSType"] = this.txtGetQty.Text;
                // Both the data type and the promotion type become 150. Grid formatting,
                // CaneEditRowData and A_SetEnterKey all test mFPromType for this value.
                _newrow["mFDataType"] = 150;
                _newrow["mFPromType"] = hDataType;
                // mFPrice holds the adjusted list price from the query, and mFActualPrice holds
                // the add-on price the caller supplied.
                _newrow["mFPrice"] = mrow["lsj"];
                _newrow["mFActualPrice"] = price;
                _newrow["minpfj"] = mrow["minpfj"];
                // Discounts start at 1; A_SetCaltRow only recomputes mFDiscount when the list
                // price is nonzero.
                _newrow["mFDiscount"] = 1;
                _newrow["mFDiscount2"] = 1;
                _newrow["mFQty"] = hQty;
                _newrow["Mx_UpBz"] = false;
                _newrow["mlb_ID"] = mrow["prlbID"];
                _newrow["FCouponType"] = CommFunc.ConvertDBNullToInt32(mrow["FCouponType"]);
                _newrow["FPriceMode"] = CommFunc.ConvertDBNullToInt32(mrow["FPriceMode"]);
                _newrow["Fcompagesflag"] = CommFunc.ConvertDBNullToInt32(mrow["Fcompagesflag"]);
                // YitIdHelper gives each line a long ID. Other lines refer to it through
                // sourceRowId, which A_SetEditRow checks before allowing a quantity change.
                _newrow["rowId"] = YitIdHelper.NextId();
                // Commits the new row before its values are read back below.
                binDetail.EndEdit();


                SysVar.sGetPriceLog = SysVar.sGetPriceLog + "\r\n商品取价：" + mrow["lsj"].ToString();

                int iItemID = Convert.ToInt32(_newrow["mFItemID"]);
                int przdm = Convert.ToInt32(_newrow["mF_Przdm"]);

                // These three fields carry this line's Przdm, quantity and rowId to AddGiftRow.
                // A_SetEditRow also writes them, and A_SetEnterKey reads them after adding a
                // scanned line.
                currentAddPrzdm = przdm; // 保存当前商品Przdm用于加购商品赠送
                currentAddPrzdmQty = CommFunc.ConvertDBNullToDecimal(_newrow["mFQty"]); // 保存当前商品数量
                decimal djj = CommFunc.ConvertDBNullToDecimal(_newrow["mFPrice"]);
                decimal ndj1 = CommFunc.ConvertDBNullToDecimal(_newrow["mFActualPrice"]);
                currentRowId = Convert.ToInt64(_newrow["rowId"]);

                _newrow["mFPromType"] = hDataType;

                int mVIP_ID1 = Convert.ToInt32(rs["mVIP_ID"]);
                decimal ddj = CommFunc.ConvertDBNullToDecimal(_newrow["mFPrice"]);
                decimal ndj = CommFunc.ConvertDBNullToDecimal(_newrow["mFActualPrice"]);


                // Lines with Fcompagesflag 3 are priced at zero. A_SetCaltRow then leaves
                // mFDiscount at 1 and computes zero amounts.
                if (CommFunc.ConvertDBNullToInt32(mrow["Fcompagesflag"]) == 3)
                {
                    _newrow["mFPrice"] = 0;
                    _newrow["mFActualPrice"] = 0;
                }

                // Recalculates the new current row as a price change with no promotion discount.
                // For lsj 10, price 6.5 and quantity 2, the discount is 0.65, mFAmount is 20,
                // mFActualAmount is GetRealAmountRow(13.00) rounded to 2 places, and mFDisAmount
                // is the difference.
                A_SetCaltRow(2, value);

                // Clearing and refocusing the input readies the next scan; the error paths above
                // return before this.
                txtSendKey.Text = "";
                txtSendKey.Focus();
            }
            catch (Exception ex)
            {
                // Any exception ends in a message box. A row already added through AddNew stays in
                // binDetail.
                MessageBox.Show("应用程序异常！" + ex.Message, "系统消息");
            }
        }

        /// <summary>
        /// Adds a gift-pack line for the item whose ID is in sFItemID, at price mAdPrice. It then
        /// passes mFParentID on to A_SetRestorePrice as the item whose existing lines are repriced.
        /// </summary>
        private void AddDataRow_Lg(string sFItemID, decimal dQty, decimal mAdPrice, int iDataType, int iSourceID, int mFParentID,int lgKInterID)
        {
            if (pnlChange.Visible) A_SetNewBill();
            if (sFItemID.Length == 0) return;
            long lItemID;
            // If parsing fails, the ID stays 0, which leads to the not-found message.
            long.TryParse(sFItemID, out lItemID);
            string mSql = "";
            // This lookup filters on isuse > 0 only. It applies no store scope and no price
            // adjustment, so mFPrice starts from the stored lsj.
            mSql = "SELECT dbo.ProductK.*, dbo.ProductLb.lb_zdm AS lb_zdm, dbo.ProductLb.lb_mc AS lb_mc, \r\n                        dbo.ProductLb.lb_jb AS lb_jb, dbo.ProductLb.lb_fl AS lb_fl, \r\n                        dbo.ProductUnit.UnitName AS UnitName\r\n                        FROM dbo.ProductK INNER JOIN\r\n                        dbo.ProductLb ON dbo.ProductK.prlbID = dbo.ProductLb.LB_ID INNER JOIN\r\n                        dbo.ProductUnit ON dbo.ProductK.UnitID = dbo.ProductUnit.FUnitID where \r\n                        (dbo.ProductK.isuse > 0) and (dbo.ProductK.FItemID = " + lItemID.ToString() + ")";

            DataTable mTable = DataHelperLocal.GetDataTable(mSql);
            if (mTable.Rows.Count == 0)
            {
                MessageBox.Show("没此商品编码或条码,请检查!", "提示");
                this.txtSendKey.SelectAll();
                this.txtSendKey.Focus();
            }
            else
            {
                SysFunction mfun = new SysFunction();
                DataRow mrow = mTable.Rows[0];
                decimal djj = CommFunc.ConvertDBNullToDecimal(mrow["lsj"]);
                // Raising the list price to mAdPrice when the gift price is higher keeps the
                // discount at most 1 and mFDisAmount non-negative.
                if (mAdPrice > djj) djj = mAdPrice;
                DataRow _newrow = ((DataRowView)this.binDetail.AddNew()).Row;
                _newrow["mEntryNO"] = this.binDetail.Count;
                _newrow["mFItemID"] = mrow["FItemID"];
                _newrow["mFNumber"] = mrow["FNumber"];
                _newrow["mFCode"] = mrow["prtm"];
                _newrow["mFName"] = mrow["prmc"];
                _newrow["ggxh"] = mrow["ggxh"];
                _newrow["mFUnitID"] = mrow["UnitID"];
                _newrow["mUnitName"] = mrow["UnitName"];
                _newrow["mFUnitXS"] = mrow["UnitXS"];
                _newrow["mF_Przdm"] = mrow["Przdm"];
                _newrow["mFPOSType"] = 0;
                _newrow["mFDataType"] = iDataType;
                _newrow["mFPromType"] = -1;
                _newrow["mFDiscount2"] = 0;
                _newrow["mFPrice"] = djj;
                _newrow["mFActualPrice"] = mAdPrice;
                decimal discount = 1;
                // With lsj 8 and mAdPrice 6, the discount is 0.75. With a zero list price, the
                // discount stays 1.
                if (djj != 0) discount = Math.Round(mAdPrice / djj, 2);
                _newrow["mFDiscount"] = discount;
                _newrow["mFDis_Count"] = iSourceID;
                // The quantity is stored as text formatted with the pattern "#.#", which allows at
                // most one decimal place.
                _newrow["mFQty"] = dQty.ToString("#.#");
                _newrow["Mx_UpBz"] = false;
                _newrow["mlb_ID"] = mrow["prlbID"];
                _newrow["FCouponType"] = CommFunc.ConvertDBNullToInt32(mrow["FCouponType"]);
                // For quantity 2, list 8 and price 6: mFActualAmount is GetRealAmountRow(12),
                // mFDisAmount is (8−6)×2 = 4, and mFAmount is 16.
                _newrow["mFActualAmount"] = mfun.GetRealAmountRow(dQty * mAdPrice);
                _newrow["mFDisAmount"] = (djj - mAdPrice) * dQty;
                _newrow["mFAmount"] = (dQty * djj);
                _newrow["mFReduceAmount"] = 0;
                _newrow["FPriceMode"] = CommFunc.ConvertDBNullToInt32(mrow["FPriceMode"]);
                _newrow["Fcompagesflag"] = CommFunc.ConvertDBNullToInt32(mrow["Fcompagesflag"]);
                binDetail.EndEdit();
                
                // The new row's mEntryNO is passed so that A_SetRestorePrice skips the gift line
                // itself and reprices only the parent item's other lines.
                A_SetRestorePrice(CommFunc.ConvertDBNullToInt32(_newrow["mEntryNO"]), mFParentID, iSourceID,lgKInterID);
            }
        }

        /// <summary>
        /// Reprices every detail line whose mFItemID equals hFItemID, except the line numbered
        /// mEntryNO. The rule comes from the first Parameter_Pos row whose mFLgDisFlag is not 1.
        /// </summary>
        private void A_SetRestorePrice(int mEntryNO, int hFItemID, int iSourceID,int lgKInterID)
        {
            string mSql = "SELECT mFLgDisFlag FROM Parameter_Pos Where mFLgDisFlag <> 1";
            DataTable mDt = DataHelperLocal.GetDataTable(mSql);
            // If Parameter_Pos has no row with mFLgDisFlag other than 1, nothing is repriced.
            if (mDt.Rows.Count == 0) return;
            SysFunction mfun = new SysFunction();
            DataTable mDetail = (DataTable)this.binDetail.DataSource;
            foreach (DataRow mrow in mDetail.Rows)
            {
                if (CommFunc.ConvertDBNullToInt32(mrow["mFItemID"]) == hFItemID && CommFunc.ConvertDBNullToInt32(mrow["mEntryNO"]) != mEntryNO)
                {
                    decimal djj = CommFunc.ConvertDBNullToDecimal(mrow["mFPrice"]);
                    decimal qty = CommFunc.ConvertDBNullToDecimal(mrow["mFQty"]);
                    decimal discount = 1;
                    decimal sPrice = djj;
                    // Flag 0 takes the price from GetLgMainGoodsPrice for this pack. Any other
                    // value (not 1) resets the actual price to the list price, which makes the
                    // discount 1 and the discount amount 0.
                    if (CommFunc.ConvertDBNullToInt32(mDt.Rows[0]["mFLgDisFlag"]) == 0)
                    {
                        sPrice = SysFunction.GetLgMainGoodsPrice(lgKInterID, djj);
                    }
                    // For a list price of 10 and a pack price of 7, the discount is 0.7. The
                    // amounts below follow the same list/actual split as AddDataRow_Lg.
                    if (djj != 0) discount = Math.Round(sPrice / djj, 2);
                    mrow["mFActualPrice"] = sPrice;
                    mrow["mFDiscount"] = discount;
                    mrow["mFActualAmount"] = mfun.GetRealAmountRow(sPrice * qty);
                    mrow["mFAmount"] = (djj * qty);
                    mrow["mFDisAmount"] = (djj - sPrice) * qty;
                    mrow["mFReduceAmount"] = 0;
                    // Setting mFDiscount2 to 0 blocks later unit-price and discount edits on this
                    // line, because A_SetEditRow requires mFDiscount2 to be 1.
                    mrow["mFDiscount2"] = 0;
                    // Commits after each matched row. Rows are changed directly in the DataTable,
                    // not through binDetail.Current.
                    binDetail.EndEdit();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool mScaleFlag = false;
            decimal qty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
            // A scale weight replaces the typed quantity only when lblScaleQty has text, the
            // footer quantity panel is visible, and the text parses to a number above zero.
            if (this.lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible)
            {
                decimal dWeight;
                if (decimal.TryParse(this.lblScaleQty.Text, out dWeight))
                {
                    if (dWeight > 0)
                    {
                        qty = dWeight;
                        mScaleFlag = true;
                    }
                }
            }
            // The key text goes to AddDataRow as typed; an empty key is still passed on.
            AddDataRow(txtSendKey.Text, 0, qty, mScaleFlag, false, 0);
        }

        /// <summary>
        /// Empty input leads to checkout, with an optional add-on offer first; otherwise the text
        /// is added as a sale line and a linked gift line may follow.
        /// </summary>
        private void A_SetEnterKey()
        {
            bool mScaleFlag = false;
            if (txtSendKey.Text == "") //如果为空就转去结算，加个判断，执行的时候才判断有没有满足条件的
            {
                if (binDetail.Count > 0)
                {
                        DataTable mTable = binDetail.DataSource as DataTable;
                        bool isHasPromItem = false;
                        // Looks for any line already marked as an add-on (mFPromType 150). Once
                        // one exists, the offer is skipped on later empty Enters.
                        if (mTable != null && mTable.Columns.Contains("mFPromType") == true &&  mTable.Rows.Count > 0)
                        {
                            isHasPromItem = mTable.AsEnumerable()
                                    .Any(row => !row.IsNull("mFPromType") && Convert.ToInt32(row["mFPromType"]) == 150);

                        }

                        // 有加购商品的大部分，可以不用判断
                         if (!isHasPromItem )
                         {
           
                                // Collects Przdm and item IDs from every line, skipping nulls and
                                // keeping duplicates, as the conditions for
                                // GetPromotionPriceByConditon_addPrice.
                                List<int> przdmlist = mTable.AsEnumerable()
                                  .Where(row => !row.IsNull("mF_Przdm"))
                                  .Select(row => Convert.ToInt32(row["mF_Przdm"])).ToList()
                                  ;
                            List<int> itemlist = mTable.AsEnumerable()
                         .Where(row => !row.IsNull("mFItemID"))
                         .Select(row => Convert.ToInt32(row["mFItemID"]))
                         .ToList()
                         ;
                            var mfun = new SysFunction();
                                List<ConditonParam> data = mfun.GetPromotionPriceByConditon_addPrice(przdmlist, itemlist);
                               

                                if (data.Count > 0)
                                {



                                    // 创建并显示对话框
                                    frmAddPriceGoods dialog = new frmAddPriceGoods();
                                    // Setting the owner keeps the modal dialog tied to this
                                    // window.
                                    dialog.Owner = this; // 设置父窗口
                                    dialog.StartPosition = FormStartPosition.CenterScreen;

                                    // 传递参数给对话框
                                    dialog.resultParam = data;

                                    // 显示对话框并等待用户操作
                                    if (dialog.ShowDialog() == DialogResult.OK)
                                    {
                                        // Each selected entry becomes its own add-on line. The
                                        // quantity is the same typed quantity for all of them, and
                                        // the price comes from the entry's AddPrice text.
                                        if (dialog.selectedGoodsList != null && dialog.selectedGoodsList.Count > 0)
                                        {
                                            // 处理多个选择的商品
                                            decimal qty1 = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
                                            foreach (var item in dialog.selectedGoodsList)
                                            {
                                                string fItemID = item.FItemID;
                                                string addPrice = item.AddPrice;
                                                if (!string.IsNullOrEmpty(fItemID))
                                                {
                                                    // Flag 1 makes AddPriceDataRow treat FItemID as an
                                                    // item ID rather than as a code to search.
                                                    AddPriceDataRow(fItemID, 1, qty1, mScaleFlag,Convert.ToDecimal( addPrice));
                                                }
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(dialog.selectPrzdm))
                                        {
                                            // 兼容单个商品选择
                                            decimal qty1 = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
                                            // selectPrzdm is passed in the item-ID position, so
                                            // AddPriceDataRow parses it as an FItemID.
                                            AddPriceDataRow(dialog.selectPrzdm, 1, qty1, mScaleFlag, Convert.ToDecimal(dialog.selectPrice));
                                        }
                                    }

                                    // 释放资源
                                    dialog.Dispose();

                                }
                         }
                }

                // Checkout runs whether or not the dialog was shown, accepted, or found any lines
                // at all.
                btnBalance_Click(null, null);
            }
            else
            {
                // Uses the same scale-weight rule as btnOK_Click.
                decimal qty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
                if (this.lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible)
                {
                    decimal dWeight;
                    if (decimal.TryParse(this.lblScaleQty.Text, out dWeight))
                    {
                        if (dWeight > 0)
                        {
                            qty = dWeight;
                            mScaleFlag = true;
                        }
                    }
                }
                int hDataType=0;

                AddDataRow(txtSendKey.Text, 0, qty, mScaleFlag, false, 0);
                if (currentAddPrzdm > 0)
                {
                    // AddGiftRow runs only while the shared Przdm field is positive, using the
                    // quantity and rowId stored with it.
                    AddGiftRow(currentAddPrzdmQty, currentAddPrzdm, currentRowId, false);
                }
                
            }
        }

        /// <summary>
        /// Returns false, showing a message for add-on lines, when the grid is empty or the current
        /// line has mFPromType 150; otherwise returns true.
        /// </summary>
        private bool CaneEditRowData()
        {
            if (binDetail.Count < 1) return false;
            DataRow mrow = ((DataRowView)binDetail.Current).Row;
            int mPromType = CommFunc.ConvertDBNullToInt32(mrow["mFPromType"]);
            if(mPromType == 150)
            {
                MessageBox.Show("加购商品不允许编辑");
                return false;
            }
            return true;
        }

        /// <summary>
        /// hdatatype 1 sets the quantity, 2 the unit price, 3 the line amount and 4 the discount of
        /// the current line. Each case stops when A_GetRsPos returns false, and every accepted
        /// change ends in A_SetCaltRow with the same code.
        /// </summary>
        private void A_SetEditRow(int hdatatype, decimal hvalue)
        {
            if (!CaneEditRowData()) return;
            if (binDetail.Count < 1) return;
            DataRow mrow = null;
            switch (hdatatype)
            {
                case 1://令数量    
                    if (!A_GetRsPos("mChanegelsj", true, 0, true, true)) return;
                    mrow = ((DataRowView)binDetail.Current).Row;
                    var rowId = CommFunc.ConvertDBNullToInt64(mrow["rowId"]);
                    var sourceRowId = CommFunc.ConvertDBNullToInt64(mrow["sourceRowId"]);
                    var code = mrow["code"].ToString();
                    var rowdata = (binDetail.DataSource as DataTable);
                    var list1 = new List<DataRow>();
                    // A line that points to another line through sourceRowId, or that another line
                    // points to, is part of a bound promotion and its quantity cannot change.
                    if (sourceRowId > 0)
                    {
                        MessageBox.Show("绑定促销，不能直接修改");
                        return;

                    }
                    foreach (DataRow dr in rowdata.Rows)
                    {
                        if (CommFunc.ConvertDBNullToInt64(dr["sourceRowId"]) == rowId)
                        {
                            MessageBox.Show("绑定促销，不能直接修改");
                            return;
                           
                        }
                    }
                    // ======== 非电子券的普通商品 =========
                    if (CommFunc.ConvertDBNullToInt32(mrow["mFDataType"]) == 1)
                    {
                        // A zero quantity is refused before any price lookup.
                        if (hvalue == 0)
                        {
                            MessageBox.Show("数量不能为0", "提示：");
                            return;
                        }
                        int FPriceMode = CommFunc.ConvertDBNullToInt32(mrow["FPriceMode"]);
                        // Only FPriceMode 0 lines are checked against the allowed decimal places
                        // for the quantity.
                        if (FPriceMode == 0 && !SysFunction.VerifyQtyScale(CommFunc.ConvertDBNullToDouble(hvalue), FPriceMode))
                        {
                            MessageBox.Show("输入的数量小数位不能大于所设置的非生鲜商品数量小数位.");
                            return;
                        }
                        var iRule = 0;
                        decimal dOutDiscount;
                        dOutDiscount = 0;
                        decimal tmp_QtyPrice = CommFunc.ConvertDBNullToDecimal(mrow["mFPrice"]);
                        var wq_ActualPrice = CommFunc.ConvertDBNullToDecimal(mrow["mFActualPrice"]);
                        var ndj = tmp_QtyPrice;
                        int iPromType = 0;
                        int FItemid = System.Convert.ToInt32(mrow["mFItemID"]);
                        int FPrzdm = System.Convert.ToInt32(mrow["mF_Przdm"]);
                        string discountType = "";
                        // The promotion price is looked up for the new quantity. dOutDiscount comes back
                        // as the discount, and discountType tells us whether a quantity-tier
                        // discount applied.
                        ndj = new SysFunction().GetPromotionPriceByConditon(SysVar.iStockID, FItemid, hvalue,
                    tmp_QtyPrice, wq_ActualPrice, FPrzdm, ref iPromType, ref dOutDiscount,ref iRule,ref discountType);
                        // A quantity-tier discount turns the line into data type 111. After that,
                        // the quantity, price and discount cases refuse further edits, because
                        // they require data type 1.
                        if (discountType == "GOODS_NUM_DISCOUNT")
                        {
                            mrow["mFActualPrice"] = ndj;
                            mrow["mFDiscount"] = dOutDiscount;
                            mrow["mFDataType"] = 111;
                        }
                        else
                        {
                            mrow["mFDataType"] = 1;
                            mrow["mFActualPrice"] = ndj;
                            mrow["mFDiscount"] = dOutDiscount;
                        }
                        // For quantity 3, list 4.99 and promotion price 4.5: mFAmount is 14.97,
                        // and mFActualAmount is GetRealAmountRow(13.50) rounded away from zero.
                        mrow["mFActualAmount"] = Math.Round(new SysFunction().GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(hvalue * ndj)), 2, MidpointRounding.AwayFromZero);
                        mrow["mFAmount"] = Math.Round(hvalue * tmp_QtyPrice, 2, MidpointRounding.AwayFromZero);
                        mrow["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(mrow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(mrow["mFActualAmount"]);
                        mrow["mFReduceAmount"] = 0;
                    }
                    else
                    {
                        MessageBox.Show("绑定促销，不能直接修改");
                        return;
                    }

                    // The quantity is written last. A_SetCaltRow(1) then replaces the actual price
                    // and amounts with the GetSpPrice result, and mFDiscount and mFDataType from
                    // this case are kept.
                    mrow["mFQty"] = hvalue;
                    break;
                case 2://令单价
                    if (!A_GetRsPos("mChangeDjBz", true, 0, true, true)) return;
                    mrow = ((DataRowView)binDetail.Current).Row;
                    if (CommFunc.ConvertDBNullToInt32(mrow["mFDataType"]) == 1)//非电子券
                    {

                        // Only lines whose mFDiscount2 is exactly 1 accept a new unit price. Lines
                        // from AddDataRow_Lg and A_SetRestorePrice carry 0.
                        if (CommFunc.ConvertDBNullToDecimal(mrow["mFDiscount2"]) != 1)
                        {
                            MessageBox.Show("不允许折扣，不能直接修改");
                            return;
                        }
                        //makecount_5.2 不能改单价
                        if (CommFunc.ConvertDBNullToDecimal(mrow["Fcompagesflag"]) == 3)
                        {
                            MessageBox.Show("记次消费商品，不能修改单价");
                            return;
                        }
                        decimal Fprice = CommFunc.ConvertDBNullToDecimal(mrow["mFPrice"]);
                        decimal minpfj = CommFunc.ConvertDBNullToDecimal(mrow["minpfj"]);
                        if (Fprice != 0)
                        {
                            // The new price divided by the list price must reach minpfj. With list
                            // 10 and minpfj 0.8, a price of 7.9 gives 0.79 and is refused, while 8
                            // is accepted. A zero list price skips the check.
                            if ((hvalue / Fprice) < minpfj)
                            {
                                MessageBox.Show("输入的折扣不能小于最低折扣");
                                return;
                            }
                        }
                        // Logs the old actual price and the new value before the change is
                        // written.
                        SysFunction.A_SetUserLog("mChangeDjBz", null, null, mrow, "单价" + CommFunc.ConvertDBNullToString(mrow["mFActualPrice"]) + "改成：" + hvalue.ToString());
                        mrow["mFActualPrice"] = hvalue;
                    }
                    else
                    {
                        MessageBox.Show("绑定促销，不能直接修改");
                        return;
                    }
                    break;
                case 3://令金额
                    if (!A_GetRsPos("mChangeDjBz", true, 0, true, true)) return;
                    mrow = ((DataRowView)binDetail.Current).Row;
                    decimal Famt = CommFunc.ConvertDBNullToDecimal(mrow["mFAmount"]);
                    decimal Lowdisc = CommFunc.ConvertDBNullToDecimal(mrow["minpfj"]);
                    // The new amount is compared with mFAmount, the line total at list price. This
                    // case checks neither the data type, mFDiscount2 nor Fcompagesflag.
                    if (Famt != 0)
                    {
                        if ((hvalue / Famt) < Lowdisc)
                        {
                            MessageBox.Show("输入的折扣不能小于最低折扣");
                            return;
                        }
                    }
                    SysFunction.A_SetUserLog("mChangeDjBz", null, null, mrow, "金额" + CommFunc.ConvertDBNullToString(mrow["mFActualAmount"]) + "改成：" + hvalue.ToString());

                    var mfun = new SysFunction();
                    // The entered amount goes through GetRealAmountRow before it is stored;
                    // A_SetCaltRow(3) then derives the price and discount from it.
                    mrow["mFActualAmount"] = mfun.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(hvalue));
                    break;
                case 4://改折扣
                    // Only this case passes the entered value to A_GetRsPos.
                    if (!A_GetRsPos("mOnePr_Agio", true, hvalue, true, true)) return;
                    mrow = ((DataRowView)binDetail.Current).Row;
                    if (CommFunc.ConvertDBNullToInt32(mrow["mFDataType"]) == 1)//非电子券
                    {
                        if (CommFunc.ConvertDBNullToDecimal(mrow["mFDiscount2"]) != 1)
                        {
                            MessageBox.Show("不允许折扣，不能直接修改");
                            return;
                        }
                        //makecount_5.2 不能改单价
                        if (CommFunc.ConvertDBNullToDecimal(mrow["Fcompagesflag"]) == 3)
                        {
                            MessageBox.Show("记次消费商品，不能修改单价");
                            return;
                        }
                        decimal minpfj = CommFunc.ConvertDBNullToDecimal(mrow["minpfj"]);
                        // The discount itself is compared with minpfj, so with minpfj 0.8 an entry
                        // of 0.75 is refused.
                        if (hvalue < minpfj)
                        {
                            MessageBox.Show("输入的折扣不能小于最低折扣");
                            return;
                        }
                        SysFunction.A_SetUserLog("mChangeDjBz", null, null, mrow, "折扣" + CommFunc.ConvertDBNullToString(mrow["mFDiscount"]) + "改成：" + hvalue.ToString());
                        mrow["mFDiscount"] = hvalue;
                    }
                    else
                    {
                        MessageBox.Show("绑定促销，不能直接修改");
                        return;
                    }
                    break;
            }
            // Commits the edit so A_SetCaltRow reads the new values from the current row.
            binDetail.EndEdit();
            A_SetCaltRow(hdatatype);
            if (hdatatype == 1)
            {
                // After a quantity change, the line's Przdm, quantity and rowId are stored again
                // and AddGiftRow runs with true.
                currentAddPrzdm = Convert.ToInt32(mrow["mF_Przdm"]);
                currentAddPrzdmQty = CommFunc.ConvertDBNullToDecimal(mrow["mFQty"]);
                currentRowId = CommFunc.ConvertDBNullToInt64(mrow["rowId"]);
                AddGiftRow(currentAddPrzdmQty, currentAddPrzdm, currentRowId, true);
            }
        }

        /// <summary>
        /// Recomputes the current line after an edit. hDataType selects which stored field drives
        /// the result, and a positive promotionDiscount replaces the discount in cases 1 and 2.
        /// </summary>
        private void A_SetCaltRow(int hDataType, decimal promotionDiscount = 0)
        {
            try
            {
                int mPromType = 0;
                var mfun = new SysFunction();
                switch (hDataType)
                {
                    case 1://改数量
                    case 2://改单价
                        DataRow mrow = ((DataRowView)binDetail.Current).Row;
                        decimal qty = CommFunc.ConvertDBNullToDecimal(mrow["mFQty"]);
                        decimal djj = CommFunc.ConvertDBNullToDecimal(mrow["mFPrice"]);
                        decimal ndj = CommFunc.ConvertDBNullToDecimal(mrow["mFActualPrice"]);
                        decimal djj1 = ndj;
                       mPromType = CommFunc.ConvertDBNullToInt32(mrow["mFPromType"]);
                        if (hDataType == 1)
                        {
                            int iItemID = Convert.ToInt32(mrow["mFItemID"]);
                            // A quantity change asks GetSpPrice for a price at the new quantity,
                            // which may also change mFPromType.
                            djj1 = mfun.GetSpPrice(SysVar.iStockID, iItemID, qty, djj, ndj, ref mPromType);
                            mrow["mFActualPrice"] = djj1;
                            mrow["mFPromType"] = mPromType;
                        }
                        decimal mDiscount = 1;
                        // After a quantity change the discount is not recomputed; for a price
                        // change it is the actual price over the list price, to 3 places.
                        if (djj != 0 && hDataType != 1)
                        {
                            mDiscount = Math.Round(djj1 / djj, 3);
                            mrow["mFDiscount"] = mDiscount;
                        }
                        if (promotionDiscount > 0) mrow["mFDiscount"] = promotionDiscount;
                        // Rounding to 2 places comes after the discount is computed, so the
                        // discount uses the unrounded price.
                        djj1 = Math.Round(djj1, 2, MidpointRounding.AwayFromZero);
                        // For quantity 2 and price 6.5, mFActualAmount is GetRealAmountRow(13.00)
                        // rounded away from zero. mFDisAmount is mFAmount minus mFActualAmount.
                        mrow["mFActualAmount"] = Math.Round(mfun.GetRealAmountRow(CommFunc.ConvertDBNullToDecimal(qty * djj1)), 2, MidpointRounding.AwayFromZero);
                        mrow["mFAmount"] = Math.Round(qty * djj, 2, MidpointRounding.AwayFromZero);
                        mrow["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(mrow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(mrow["mFActualAmount"]);
                        mrow["mFReduceAmount"] = 0;
                        mrow["mFActualPrice"] = djj1;
                        break;
                    case 3://改金额
                        DataRow mrow1 = ((DataRowView)binDetail.Current).Row;
                        decimal qty1 = CommFunc.ConvertDBNullToDecimal(mrow1["mFQty"]);
                        if (qty1 != 0)
                        {
                            decimal djj2 = CommFunc.ConvertDBNullToDecimal(mrow1["mFActualAmount"]);
                            // The unit price is derived as amount divided by quantity, without
                            // rounding. For quantity 3, list 10 and amount 25, the price is 8.333…
                            // and the discount is 0.83. A zero quantity leaves the price and
                            // discount unchanged.
                            mrow1["mFActualPrice"] = djj2 / qty1;
                            decimal djj3 = CommFunc.ConvertDBNullToDecimal(mrow1["mFPrice"]);
                            if (djj3 != 0)
                            {
                                mrow1["mFDiscount"] = Math.Round(djj2 / qty1 / djj3, 2);
                            }
                        }
                        mrow1["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(mrow1["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(mrow1["mFActualAmount"]);
                        break;
                    case 4://改折扣
                        DataRow mrow2 = ((DataRowView)binDetail.Current).Row;
                        decimal qty2 = CommFunc.ConvertDBNullToDecimal(mrow2["mFQty"]);
                        decimal djj2_1 = CommFunc.ConvertDBNullToDecimal(mrow2["mFDiscount"]);
                        decimal djj3_1 = CommFunc.ConvertDBNullToDecimal(mrow2["mFPrice"]);
                        mrow2["mFActualPrice"] = djj3_1 * djj2_1;
                        decimal money = Math.Round(CommFunc.ConvertDBNullToDecimal(djj3_1 * djj2_1), 2, MidpointRounding.AwayFromZero);
                        // The price is list times discount, rounded to 2 places. For list 9.99 and
                        // discount 0.85, 8.4915 becomes 8.49, and quantity 2 gives an amount of
                        // 16.98, which does not pass through GetRealAmountRow.
                        mrow2["mFActualPrice"] = money;
                        mrow2["mFActualAmount"] = money * qty2;
                        mrow2["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(mrow2["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(mrow2["mFActualAmount"]);
                        break;
                }
                // Commits the recalculated fields. Any exception above ends in the message box,
                // and the fields already written stay in place.
                binDetail.EndEdit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("应用程序异常！" + ex.Message, "系统消息");
            }
        }
    }
}
