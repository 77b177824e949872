/*
 * Runs the main POS window's sale actions: checkout, deleting lines, returns, gift and pack
 * additions, choosing a member, looking up goods, and recalling held bills. The bill lives in two
 * binding sources: binMaster holds the single header row and binDetail holds the line DataTable.
 * Most methods change these rows in place and then pass them to a modal dialog, acting only when
 * it returns OK. Many actions first call A_SetNewBill when pnlChange is visible, so a settled bill
 * is cleared before new input. btnOther_Click maps function codes from a picker onto these methods
 * and then refreshes the status with A_GetStatus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using BaseLib;


using Loading;

using Model;
using System.Linq;
using Newtonsoft.Json;

namespace POS
{
    public partial class frmMainWin : BaseForm
    {

        #region 自动结账
        /// <summary>
        /// Checks the bill, applies the gift rules and opens frmSetBalance with mPayType. On OK it
        /// works out change and prints receipts; on any other result it undoes the gift changes.
        /// Each check that fails shows a message and returns before any gift rule touches the
        /// lines.
        /// </summary>
        private void A_SetBalance(int mPayType)
        {
            // While the change panel is showing, the last bill is already settled, so the pay
            // action starts a new bill instead of settling twice.
            if (pnlChange.Visible)
            {
                A_SetNewBill(); return;
            }

            #region 检查机台号是否已设置

            // A machine number of 0 means no POS number is set, and the bill cannot be saved
            // against a machine.
            if (SysVar.iClientPosID == 0)
            {
                MessageBox.Show("没有设置本机机台号，不能结帐！");
                return;
            }

            #endregion

            #region 检查是否输入营业员，若没有输入则自动触发输入

            DataRow row = ((DataRowView)binMaster.Current).Row;

            // With iSelEmpType 1 a seller is required. The seller picker opens, and the same
            // header row is checked again when it closes, so closing the picker without a choice
            // stops checkout.
            if (SysVar.iSelEmpType == 1 && CommFunc.ConvertDBNullToInt32(row["mywyID"]) == 0)
            {
                lblSeller_Click(null, null);
                if (CommFunc.ConvertDBNullToInt32(row["mywyID"]) == 0)
                {
                    MessageBox.Show("没有选择营业员，不能结帐！"); return;
                }
            }
            #endregion

            #region 检查商品折扣、数量明细

            int _count = 1;
            // Quantities are rounded to _QtyPoint decimals before the zero test. The default is 6,
            // replaced by iDcPointQty when that is positive. For example, 0.0000004 with 6 places
            // rounds to 0 and is rejected.
            int _QtyPoint = 6;
            if (SysVar.iDcPointQty > 0) _QtyPoint = SysVar.iDcPointQty;
            DataTable _dtTemp = (DataTable)binDetail.DataSource;
            foreach (DataRow rowbd in _dtTemp.Rows)
            {
                if (SysFunction.ConvertToDecimal(rowbd["mFDiscount"]) < decimal.Zero)
                {
                    MessageBox.Show(this, "第[" + _count.ToString() + "]行的折扣不能小于0!", "错误:"); return;
                }
                if (Math.Round(SysFunction.ConvertToDecimal(rowbd["mFQty"]), _QtyPoint) == decimal.Zero)
                {
                    MessageBox.Show(this, "第[" + _count.ToString() + "]行的数量不能为0!", "错误:"); return;
                }
                // The sign of the quantity must match mFPOSType. A negative type (return line)
                // must not have a positive quantity, and a positive type (sale line) must not have
                // a negative one.
                if (SysFunction.ConvertToDecimal(rowbd["mFQty"]) > decimal.Zero && SysFunction.ConvertToInt(rowbd["mFPOSType"]) < 0)
                {
                    MessageBox.Show(this, "第[" + _count.ToString() + "]行为退货，数量不能大于0!", "错误:"); return;
                }
                if (SysFunction.ConvertToDecimal(rowbd["mFQty"]) < decimal.Zero && SysFunction.ConvertToInt(rowbd["mFPOSType"]) > 0)
                {
                    MessageBox.Show(this, "第[" + _count.ToString() + "]行为销售数量，数量不能小于0!", "错误:"); return;
                }
                _count++;
            }
            // An empty bill passes the loop without any message, and checkout then stops here
            // silently.
            if (_dtTemp.Rows.Count == 0) { return; }
            #endregion

            int _VipID = CommFunc.ConvertDBNullToInt32(row["mVIP_ID"]);
            DataTable _dt = (DataTable)binDetail.DataSource;
            // The SysLargessMade calls change _dt, the same table bound to binDetail, before the
            // dialog opens. This is why the cancel branch must call SetLargessSomeUn on that same
            // table.
            SysLargessMade sm = new SysLargessMade();

            sm.SetLargessSomeFor(_dt);
            sm.SetLargessSome(_dt, _VipID, CommFunc.ConvertDBNullToDecimal(row["pAmount"]));

            // iFSelLgType picks the extra gift step. 1 opens the gift picker with no message, 2
            // applies SetLargessSome1 automatically, and any other value adds no extra gifts.
            if (SysVar.iFSelLgType == 1)
            {
                A_SetLargess(false, false);
            }
            else if (SysVar.iFSelLgType == 2)
            {
                sm.SetLargessSome1(_dt, _VipID, CommFunc.ConvertDBNullToDecimal(row["pAmount"]));
            }
            sm.GetLargessSome4(_dt);

            // 新套餐单明细剔除
            sm.SetLargessPack(_dt, CommFunc.ConvertDBNullToInt32(row["FBatchID"]));

            // The dialog is given the live master and detail tables and the member card box, so it
            // settles the bill exactly as it appears on screen.
            frmSetBalance frm_Setb = new frmSetBalance(_VipID, mPayType);
            frm_Setb.dtMaster = (DataTable)binMaster.DataSource;
            frm_Setb.dtSlaver = (DataTable)binDetail.DataSource;
            frm_Setb.txtCardNo.Text = txtCardNo.Text;
            frm_Setb.txtCardNo.Tag = txtCardNo.Tag;
            frm_Setb.Owner = this;
            // On OK the change is calculated and the global member is cleared before printing, so
            // the next bill starts without a member.
            if (frm_Setb.ShowDialog() == DialogResult.OK)
            {
                A_CalChange();
                SysVar.member = null;

                // 小票打印，按打印份数打印
                SysPrint pt = new SysPrint();
                //判断打印方式 0:票据打印机 1:连续性打印纸
                if (SysVar.iPrinMode == 0)
                {
                    // In receipt-printer mode the receipt is printed iFBillPrintPcs times; a value
                    // of 0 prints nothing. Other print modes skip printing here.
                    for (int i = 0; i < SysVar.iFBillPrintPcs; i++)
                    {
                        pt.setPrinDataPos(txtBillNo.Text, frm_Setb.isOpenCashBox);
                    }
                }
                A_SetMemberCustDisp(false, 1);
            }
            else
            {
                //将赠送的商品回复
                sm.SetLargessSomeUn(_dt);
            }
            // The dialog is disposed on both paths because it was opened with ShowDialog and stays
            // alive after it closes.
            frm_Setb.Dispose();
        }


        #endregion

        private void btnGoods_Click(object sender, EventArgs e)
        {
            // The current visibility of the image list is passed in, so each click switches
            // between image entry and code-scan entry.
            A_SetGoodsSel(pnlGoods_List.Visible);
        }

        /// <summary>
        /// hType true means the image list is showing, so the scan panel is shown instead, and the
        /// other way round. The shared txtSendKey box is added to the visible panel; in WinForms
        /// this removes it from its previous parent, so there is only ever one input box.
        /// </summary>
        private void A_SetGoodsSel(bool hType)
        {
            pnlGoods_List.Visible = !hType;   //图像输入
            pnlGoods_Scan.Visible = !pnlGoods_List.Visible;  //编码输入

            pnlData_FooterS.Visible = false;
            if (pnlGoods_Scan.Visible)
            {
                // With sSysStyle 2, the large footer goes with scan mode and is hidden in image
                // mode. Other styles leave it as it is.
                if (SysVar.sSysStyle == 2) pnlData_FooterL.Visible = true;
                pnlGoods_Scan_Keyb.Controls.Add(txtSendKey);
                txtSendKey.Top = 5; txtSendKey.Left = 2;
                txtSendKey.Width = 328;
                txtSendKey.Visible = true;
                txtSendKey.BringToFront();
                txtSendKey.Focus();
                pnlGoods.Width = pnlGoods_Scan.Width;
                // The button caption names the mode the next click switches to, not the current
                // mode.
                btnGoods.ButtonText = "图形";
            }
            else
            {
                if (SysVar.sSysStyle == 2) pnlData_FooterL.Visible = false;
                pnlData_FooterS.Visible = true;
                pnlData_FooterS.Controls.Add(txtSendKey);
                txtSendKey.Left = lbl_input1.Width + 2;
                txtSendKey.Top = 5;
                txtSendKey.Width = 328;
                txtSendKey.Visible = true;
                txtSendKey.BringToFront();
                txtSendKey.Focus();
                // In image mode the goods area is set to a fixed width of 520 and the goods
                // categories are bound again for the image list.
                pnlGoods.Width = 520;
                btnGoods.ButtonText = "扫描";
                BindGoodsType();
            }
        }

        /// <summary>
        /// Deletes the current line, along with any gift or activity lines linked to it through
        /// rowId and sourceRowId, and then selects a nearby row. The mDeleteARow right is checked
        /// before anything is removed.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (binDetail.Current != null)
            {
                if (!A_GetRsPos("mDeleteARow", true, decimal.Zero, true, false)) return;

                DataRow curRow = ((DataRowView)binDetail.Current).Row;

                long rowId = CommFunc.ConvertDBNullToInt64(curRow["rowId"]);

                long sourceRowId = CommFunc.ConvertDBNullToInt64(curRow["sourceRowId"]);

                // The grid position is saved before any removal so that the selection can return
                // to about the same place afterwards.
                int rowIndex = gridPos.SelectedCells[0].RowIndex;
                DataTable dt = binDetail.DataSource as DataTable;

                bool hasOther = false;

                List<DataRow> deleteLst = new List<DataRow>();

                // A line with sourceRowId > 0 is linked to another line. Its source line and every
                // sibling with the same sourceRowId are collected. For example, with sourceRowId
                // 5, the row with rowId 5 and all other rows with sourceRowId 5 are collected.
                if (sourceRowId > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        if (item != curRow)
                        {
                            if (CommFunc.ConvertDBNullToInt64(item["rowId"]) == sourceRowId || CommFunc.ConvertDBNullToInt64(item["sourceRowId"]) == sourceRowId)
                            {
                                hasOther = true;

                                deleteLst.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    // A line without a source collects the rows that point to it, meaning those
                    // whose sourceRowId equals its own rowId.
                    foreach (DataRow item in dt.Rows)
                    {
                        if (item != curRow && CommFunc.ConvertDBNullToInt64(item["sourceRowId"]) == rowId)
                        {
                            hasOther = true;

                            deleteLst.Add(item);
                        }
                    }

                }

                if (hasOther)
                {
                    // Cancel stops the whole delete, so neither the linked rows nor the current
                    // row are removed.
                    DialogResult msg_result = MessageBox.Show("发现存在关联赠品/活动数据，是否一并删除？", "提示：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (msg_result == DialogResult.Cancel)
                        return;

                    foreach (DataRow item in deleteLst)
                    {
                        dt.Rows.Remove(item);
                    }

                }

                // The deletion is logged while curRow is still attached, before it is removed from
                // the table.
                SysFunction.A_SetUserLog("mDeleteARow", (DataTable)binMaster.DataSource, null, curRow, "删除行=>");

                // 对于打包商品的删除做特殊的处理
                if (CommFunc.ConvertDBNullToInt32(curRow["mFDataType"]) == 93)
                {
                    // Rows of mFDataType 93 are deleted as a group, and the prompt asks the user
                    // to confirm that the whole group goes.
                    if (MessageBox.Show("该商品为分类打包销售，必须删除所属打包商品，确定删除吗?", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {

                        return;
                    }

                    // mFDis_Count is the group key. Every row that shares it is removed, including
                    // the current one. The loop runs from the end so that removing a row does not
                    // shift rows still to be visited.
                    int _mFEntryIDFL = CommFunc.ConvertDBNullToInt32(curRow["mFDis_Count"]);

                    for (int _Count = dt.Rows.Count; _Count > 0; _Count--)
                    {
                        if (CommFunc.ConvertDBNullToInt32(dt.Rows[_Count - 1]["mFDis_Count"]) == _mFEntryIDFL)
                        {
                            dt.Rows.Remove(dt.Rows[_Count - 1]);
                        }
                    }

                    // Setting rowIndex to the row count makes the step below select the last
                    // remaining row.
                    rowIndex = dt.Rows.Count;
                }
                else
                {
                    binDetail.RemoveCurrent();
                }

                // Entry numbers are rebuilt after removal so the remaining lines are numbered in
                // order again.
                SysClass.setSlaverDtEntryNo(dt);

                // If the removed row was the last one, the selection moves back one. For example,
                // with 3 rows, deleting index 2 leaves 2 rows, so rowIndex 2 becomes 1.
                if (rowIndex == dt.Rows.Count)
                {
                    rowIndex--;
                }

                // The grid row count is checked because removing linked rows can leave fewer rows
                // than the saved index. On an empty table rowIndex becomes -1 and nothing is
                // selected.
                if (rowIndex >= 0 && gridPos.Rows.Count > rowIndex)
                {
                    gridPos.Rows[rowIndex].Selected = true;
                }

            }
        }


        /// <summary>
        /// Deletes the current line in the same way as btnDel_Click, including the grouped delete
        /// for type 93, but does not look for linked gift or activity rows. It also checks only
        /// that the index is not negative before selecting.
        /// </summary>
        private void btnDel_Click_bak(object sender, EventArgs e)
        {
            if (binDetail.Current != null)
            {
                if (!A_GetRsPos("mDeleteARow", true, decimal.Zero, true, false)) return;
                int iIndex = gridPos.SelectedCells[0].RowIndex;
                DataRow curRow = ((DataRowView)binDetail.Current).Row;

                SysFunction.A_SetUserLog("mDeleteARow", (DataTable)binMaster.DataSource, null, curRow, "删除行=>");

                if (CommFunc.ConvertDBNullToInt32(curRow["mFDataType"]) == 93)
                {

                    if (MessageBox.Show("该商品为分类打包销售，必须删除所属打包商品，确定删除吗?", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {

                        return;
                    }

                    int _mFEntryIDFL = CommFunc.ConvertDBNullToInt32(curRow["mFDis_Count"]);

                    for (int _Count = (binDetail.DataSource as DataTable).Rows.Count; _Count > 0; _Count--)
                    {
                        if (CommFunc.ConvertDBNullToInt32((binDetail.DataSource as DataTable).Rows[_Count - 1]["mFDis_Count"]) == _mFEntryIDFL)
                        {
                            (binDetail.DataSource as DataTable).Rows.Remove((binDetail.DataSource as DataTable).Rows[_Count - 1]);
                        }
                    }

                    iIndex = (binDetail.DataSource as DataTable).Rows.Count;

                }
                else
                {
                    binDetail.RemoveCurrent();
                }

                SysClass.setSlaverDtEntryNo(binDetail.DataSource as DataTable);

                if (iIndex == (binDetail.DataSource as DataTable).Rows.Count)
                {
                    iIndex--;
                }

                if (iIndex >= 0)
                {
                    gridPos.Rows[iIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Turns the whole unsettled bill into a return, or back into a sale. With no lines, or
        /// with the mFRefundPosFlag setting on, it calls A_SetDataReback(0) instead.
        /// </summary>
        private void A_SetBackAll()
        {
            if (pnlChange.Visible) A_SetNewBill();
            DataTable dt = (DataTable)binDetail.DataSource;
            if (dt.Rows.Count == 0 || SysVar.mFRefundPosFlag)//整笔退
            {
                A_SetDataReback(0);
            }
            else
            {   //同一笔退，退货一单退,混和单不能一起退

                // txtGetQty acts as the direction flag for the whole bill: 1 becomes -1, and any
                // other value, including empty, becomes 1. Calling this twice therefore restores
                // the sale.
                if (CommFunc.ConvertDBNullToInt32(txtGetQty.Text) == 1)

                {
                    txtGetQty.Text = "-1";
                }
                else
                {
                    txtGetQty.Text = "1";
                }

                DataTable _dt = (DataTable)binDetail.DataSource;

                // Each line's quantity and both amounts are negated, and mFPOSType is set to the
                // new flag value.
                foreach (DataRow row in _dt.Rows)
                {
                    row.BeginEdit();
                    row["mFQty"] = -CommFunc.ConvertDBNullToDecimal(row["mFQty"]);
                    row["mFPOSType"] = CommFunc.ConvertDBNullToInt32(txtGetQty.Text.ToString());
                    decimal mFQty = CommFunc.ConvertDBNullToDecimal(row["mFQty"]);
                    decimal mFPrice = CommFunc.ConvertDBNullToDecimal(row["mFPrice"]);
                    decimal mFActPrice = CommFunc.ConvertDBNullToDecimal(row["mFActualPrice"]);
                    SysFunction sf = new SysFunction();

                    // 对单品退的问题
                    row["mFActualAmount"] = -CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);

                    row["mFAmount"] = -CommFunc.ConvertDBNullToDecimal(row["mFAmount"]);

                    // 如果是负数则将折扣金额填充正
                    row["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(row["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);

                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Turns the current line into a return, or back again. With mFRefundPosFlag on, it first
        /// requires checkExit to pass, whose message shows it fails when unsettled lines exist, and
        /// then calls A_SetDataReback(1).
        /// </summary>
        private void A_SetBackOne()
        {
            if (SysVar.mFRefundPosFlag)
            {
                if (!checkExit())
                {
                    MessageBox.Show("有未结帐的明细，不能进行单品退货操作！");
                    return;
                }
                else
                    A_SetDataReback(1);
            }
            else
            {
                if (binDetail.Current != null)
                {
                    DataRow curRow = ((DataRowView)binDetail.Current).Row;
                    int promType = CommFunc.ConvertDBNullToInt32(curRow["mFPromType"]);

                    // Lines with mFPromType 99 are left as they are.
                    if (promType == 99)
                    {
                        return;
                    }

                    curRow.BeginEdit();
                    curRow["mFQty"] = -CommFunc.ConvertDBNullToDecimal(curRow["mFQty"]);


                    // mFPOSType is negated instead of being set, so a second call turns the line
                    // back to a sale.
                    curRow["mFPOSType"] = -CommFunc.ConvertDBNullToDecimal(curRow["mFPOSType"]);
                    curRow["mFActualAmount"] = -CommFunc.ConvertDBNullToDecimal(curRow["mFActualAmount"]);
                    curRow["mFAmount"] = -CommFunc.ConvertDBNullToDecimal(curRow["mFAmount"]);

                    // 如果是负数则将折扣金额填充正
                    curRow["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(curRow["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(curRow["mFActualAmount"]);

                    curRow.EndEdit();

                    // For an mFPromType 199 line, every row whose sourceRowId equals this line's
                    // rowId is flipped in the same way, so the linked rows keep the same sign as
                    // their source.
                    if (promType == 199)
                    {
                        long curRowId = CommFunc.ConvertDBNullToInt64(curRow["rowId"]);
                        DataTable dt = binDetail.DataSource as DataTable;
                        DataRow[] proRows = dt.Select("sourceRowId=" + curRowId);
                        foreach (DataRow row in proRows)
                        {
                            row["mFQty"] = -CommFunc.ConvertDBNullToDecimal(row["mFQty"]);
                            row["mFPOSType"] = -CommFunc.ConvertDBNullToDecimal(row["mFPOSType"]);
                            row["mFActualAmount"] = -CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);
                            row["mFAmount"] = -CommFunc.ConvertDBNullToDecimal(row["mFAmount"]);

                            // 如果是负数则将折扣金额填充正
                            row["mFDisAmount"] = CommFunc.ConvertDBNullToDecimal(row["mFAmount"]) - CommFunc.ConvertDBNullToDecimal(row["mFActualAmount"]);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when sCodeBar is the code of a gift pack that is active for this store
        /// today. In that case it offers the pack dialog and returns true even if the dialog is
        /// cancelled. It returns false when gift type 93 is switched off or the code matches no
        /// active pack.
        /// </summary>
        private bool A_SetLargessPack(string sCodeBar)
        {
            if (SysVar.aLargess_Type[93] == 0) return false;

            //检查该品码是否是赠送的打包商品
            string sSql = string.Format(@"Select FPackCode from Pr_LargessK 
                where (PLtype = 93) and FSaleType = 0 and (PLKshbz = 1) and (BeginDate <= GETDATE()) AND 
                (GETDATE() <= EndDate) and (PLstate = 1) and (PLstID = {0}) and FPackCode ='{1}'", SysVar.iStockID, (sCodeBar ?? "").Replace("'", "''"));
            // Single quotes in the barcode are doubled before it is placed in the SQL text, and a
            // null barcode is searched as an empty code.
            DataTable _dtKey = DataHelperLocal.GetDataTable(sSql);
            if (_dtKey.Rows.Count == 0) return false;

            frmSelLargessPack frm = new frmSelLargessPack();
            frm.Owner = this;
            frm.sCodeBar = sCodeBar;

            frm.sMemberNum = txtCardNo.Text;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DataTable _dtb = (DataTable)frm.binDetail.DataSource;
                foreach (DataRow _row in _dtb.Rows)
                {
                    // Each chosen pack item is added as a type 93 row, passing the dialog's
                    // mFDis_Count. btnDel_Click uses that value as the key for deleting the whole
                    // group.
                    AddDataRow_Lg(_row["mFItemID"].ToString(),
                        CommFunc.ConvertDBNullToDecimal(_row["mFQty"]),
                        CommFunc.ConvertDBNullToDecimal(_row["mFPrice"]),
                        93, CommFunc.ConvertDBNullToInt32(_row["mFDis_Count"]), 0, 0);
                }
            }

            frm.Dispose();
            return true;
        }

        /// <summary>
        /// Has two modes. When bGetLargessKey is set, the bill has lines and mGetLargessKey is
        /// true, the current line is turned into a free line. Otherwise the gift rule picker is
        /// offered once per bill. A_SetBalance passes false for both arguments, so it always takes
        /// the picker path, with no message.
        /// </summary>
        private void A_SetLargess(bool isShowMsg, bool mGetLargessKey)
        {
            if (SysVar.bGetLargessKey && binDetail.Count > 0 && mGetLargessKey)
            {
                //添加赠送赎点处理
                DataRow curRow = ((DataRowView)binDetail.Current).Row;
                // The free-line path sets the price to 0, mFPromType to -1 and mFDataType to 0,
                // then recalculates the row with A_SetCaltRow.
                curRow["mFActualPrice"] = 0;
                curRow["mFPromType"] = -1;
                curRow["mFDataType"] = 0;
                A_SetCaltRow(2, decimal.Zero);
            }
            else
            {
                // Gift types 0, 1 and 2 are all switched off, so there is no rule to offer.
                if (SysVar.aLargess_Type[0] == 0 && SysVar.aLargess_Type[1] == 0 && SysVar.aLargess_Type[2] == 0) return;

                DataTable _dt = (DataTable)binDetail.DataSource;

                //检查赠送商品是否已经存在于购物车
                DataRow[] _rows = _dt.Select("mFDataType=0");
                // Any row with mFDataType 0 counts as an existing gift, including one made by the
                // free-line path. The return runs whether or not the message is shown.
                if (_rows.Length != 0)
                {
                    if (isShowMsg) MessageBox.Show(@"该单已有赠送商品，不能重复赠送!"); return;
                }

                SysLargessMade sm = new SysLargessMade();
                // The current lines are handed to SysLargessMade before the sets query, so the
                // rules are prepared from this bill.
                sm.SetLargessData(_dt);
                sm.SetLargessMade();

                string sSql = "SELECT b.KInterID, b.PLKdh, a.*, c.FNumber, c.prtm, c.prmc, c.ggxh, d.UnitName\n                    FROM dbo.t_FL_LargessSets AS a INNER JOIN\n                      dbo.Pr_LargessK AS b ON a.mFGroupID = b.KInterID INNER JOIN\n                      dbo.ProductK AS c ON a.mFItemID = c.FItemID INNER JOIN\n                      dbo.ProductUnit AS d ON c.UnitID = d.FUnitID order by b.KInterID,a.mFEntryID";

                DataTable _dtKey = DataHelperLocal.GetDataTable(sSql);
                // When no gift sets are found, the picker is not opened.
                if (_dtKey.Rows.Count == 0) return;

                frmSelLargess frm = new frmSelLargess();
                frm.Owner = this;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DataTable dt = frm.dtGoodsGet;
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each chosen gift is added with type 0 along with its entry, parent and
                        // group ids, and from then on it counts as an existing gift.
                        AddDataRow_Lg(row["FItemID"].ToString(), CommFunc.ConvertDBNullToDecimal(row["mFQty"]), CommFunc.ConvertDBNullToDecimal(row["mFPrice"]), 0, CommFunc.ConvertDBNullToInt32(row["mFEntryID"]), CommFunc.ConvertDBNullToInt32(row["mFParentID"]), CommFunc.ConvertDBNullToInt32(row["mFGroupID"]));
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Opens the member picker. On OK it loads SysVar.member if the dialog left one there, and
        /// otherwise clears the bill's member data.
        /// </summary>
        private void btnVIP_Click(object sender, EventArgs e)
        {
            if (pnlChange.Visible) A_SetNewBill();
            int _mVipID = 0;
            frmSelMember frmSel = new frmSelMember();
            frmSel.Owner = this;
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                if (SysVar.member != null)
                    A_GetMemberData(SysVar.member);
                else
                    A_CancelMemberData(SysVar.member);
            }
            frmSel.Dispose();
        }

        /// <summary>
        /// Older member picker: it starts from the member id stored in txtCardNo.Tag while a card
        /// number is shown. An iVipID above 0 loads that member, and 0 or less clears the member.
        /// </summary>
        private void btnVIP_Click_bak(object sender, EventArgs e)
        {
            if (pnlChange.Visible) A_SetNewBill();
            int _mVipID = 0;
            if (txtCardNo.Text != "") _mVipID = CommFunc.ConvertDBNullToInt32(txtCardNo.Tag);
            frmSelVipUser frmSel = new frmSelVipUser(_mVipID);
            frmSel.Owner = this;
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                if (frmSel.iVipID > 0)
                {
                    A_GetVipData(frmSel.iVipID);
                }
                else
                {
                    A_GetVipDataUn();
                }

            }
            frmSel.Dispose();
        }

        private void btnOther_Click(object sender, EventArgs e)
        {
            SysFunction sysfun = new SysFunction();
            // SetOtherID returns the function code chosen on this form. Codes guarded by
            // A_GetRsPos return early when the right is missing, which skips the status refresh at
            // the end.
            int iNum = sysfun.SetOtherID(this);
            switch (iNum)
            {
                case 33: A_GetGoodsSalePr(""); break;           //商品销售提成
                case 34: lblSeller_Click(null, null); break;   //修改营业员	只能修改结账前
                case 36: A_setClassTo(); break;                 //退货单已结账退货	
                case 112:
                    if (!A_GetRsPos("mReturnPrs", true, decimal.Zero, true, true)) return;
                    A_GetHelpFrm(); break;
                case 113:
                    if (!A_GetRsPos("mField_09", true, decimal.Zero, true, true)) return;
                    A_SetBackAll(); break;  //退货单未结账退货
                case 114:
                    if (!A_GetRsPos("mReturnPrs", true, decimal.Zero, true, true)) return;
                    A_SetBackOne(); break;  //退货单未结账退货
                case 115:
                    if (!A_GetRsPos("mPr_Largess", true, decimal.Zero, true, true)) return;
                    A_SetLargess(true, true); break;
                case 116: A_GetGoods(""); break;

                case 118: A_GetVipUser(); break;
                case 119:
                    if (!A_GetRsPos("mOpenMoneyBox", true, decimal.Zero, true, true)) return;
                    SysPrint print = new SysPrint(); print.OpenCashbox();
                    break;
                // Code 120 runs the normal checkout with pay type 8.
                case 120: A_SetBalance(8); break;

                case 122:
                    if (!A_GetRsPos("mHanguppOrder", true, decimal.Zero, true, true)) return;
                    A_SetDataHand(); break; //挂单
                case 123: A_GetDataHand(); break; //取单


                case 1002: A_GetStatus(); break; //选择功能
                case 1003: A_GetGridPos(); break; //框定图形
                case 1005: A_GetVIPPresent(); break; //会员赠品领取
                case 1006: A_GetStockTotal(); break;//库存总数
                case 1007: A_GetPosView(); break;
                // Codes 35, 117, 121 and 1004, and any code not listed, do nothing here except the
                // status refresh below.
                case 35:
                    break;
                case 117: break;
                case 121:
                    break;
                case 1004:
                    break;
            }
            // Runs after every case that does not return early. Code 1002 therefore refreshes the
            // status twice.
            A_GetStatus();
        }
        /// <summary>
        /// Opens the member gift collection for the current member. A settled bill is cleared
        /// first, and a bill with no member card is refused.
        /// </summary>
        private void A_GetVIPPresent()
        {
            if (pnlChange.Visible)
            {
                A_SetNewBill();
                return;
            }
            if (txtCardNo.Text == "")
            {
                MessageBox.Show("请先选择会员资料!");
                return;
            }
            frmSelVIPPresentGoods frm = new frmSelVIPPresentGoods();
            if (txtCardNo.Text != "")
            {
                frm.txtCardNo.Text = txtCardNo.Text;
                frm.iVipID.Text = txtCardNo.Tag.ToString();
                frm.txtVipName.Text = txtVipName.Text;
                frm.txtSpareFs.Text = txtSpareFs.Text;
            }

            // On OK the member is cleared and a new bill is started, so the gifts collected are
            // not carried into further sales.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                SysVar.member = null;
                A_SetNewBill();
            }
            frm.Dispose();

        }

        private void A_GetHelpFrm()
        {
            // Shows the help window modally; its result does not change anything.
            frmHelp helpfrm = new frmHelp();
            if (helpfrm.ShowDialog() == DialogResult.OK)
            { }
            helpfrm.Dispose();
        }

        /// <summary>
        /// Looks up a goods item and adds one line with the typed quantity, or with the scale
        /// weight. It then adds a promotion gift when the add set currentAddPrzdm above 0.
        /// </summary>
        private void A_GetGoods(string sLocal)
        {
            string _GoodsID = "";
            bool isScal = false;
            frmGoods frm = new frmGoods();
            frm.txtKey.Text = sLocal;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _GoodsID = frm.txtResult.Text;
            }
            frm.Dispose();

            if (_GoodsID != "")
            {
                decimal xQty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());

                // A scale reading replaces the typed quantity only when the quantity footer is
                // visible and the label holds a number above 0. For example, "1.235" gives 1.235
                // and marks the line as weighed, while "0" or text keeps the typed quantity.
                if (lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible)
                {
                    if (decimal.TryParse(lblScaleQty.Text, out decimal _rec))
                    {
                        if (_rec > 0)
                        {
                            xQty = _rec;
                            isScal = true;
                        }
                    }
                }

                AddDataRow(_GoodsID, 1, xQty, isScal);
                // currentAddPrzdm, currentAddPrzdmQty and currentRowId are form fields that are
                // read after AddDataRow, so they describe the line that was just added.
                if (currentAddPrzdm > 0) AddGiftRow(currentAddPrzdmQty, currentAddPrzdm, currentRowId);
            }
        }

        /// <summary>
        /// Adds the gift item for the promotion przdm to the line rowId, and marks that line with
        /// mFDataType 87. rows[0] must exist, so rowId has to be the id of a line in binDetail.
        /// </summary>
        public void AddGiftRow(decimal przdmQty, int przdm, long rowId, Boolean editQty = false)
        {
            DataTable allData = (binDetail.DataSource as DataTable);
            DataRow[] rows = allData.Select($"rowId = {rowId}");
            int goodsId = Convert.ToInt32(rows[0]["mFItemID"].ToString());
            int scaleQty = 0;
            // The helper returns the gift item id and, through ref, sets scaleQty, the number of
            // gift rows to add when editQty is true.
            int giftId = new SysFunction().GetPromotionPriceByConditon_num(goodsId, przdmQty, przdm, ref scaleQty, editQty);

            //第一次根据换购/满赠活动来赠送商品
            if (giftId > 0)
            {
                // Only items in use, with isuse not 3, whose goodsScope includes shop or this
                // store id, can be given as gifts.
                string sSql = "SELECT  * from ProductK  where \n                          (dbo.ProductK.isuse > 0) and (dbo.ProductK.isuse <> 3) and \n                          (dbo.ProductK.goodsScope='shop' or dbo.ProductK.goodsScope like'%shop%' or dbo.ProductK.goodsScope like '%" + SysVar.userStoreId + "%') and  dbo.ProductK.FItemID = " + giftId;
                DataTable _dtKey = DataHelperLocal.GetDataTable(sSql);
                if (_dtKey == null || _dtKey.Rows.Count == 0)
                {
                    // When the gift item is missing, the source line is left unmarked and no gift
                    // is added.
                    MessageBox.Show(string.Format("满足赠送活动，但查询赠送商品{0}失败,请联系管理员", giftId));
                    return;
                }
                DataRow row = _dtKey.Rows[0];
                string data = row["FItemID"].ToString();
                // Without editQty exactly one gift row is added. With editQty, scaleQty rows are
                // added, each of quantity 1, so 3 gives three rows and 0 gives none.
                if (!editQty) scaleQty = 1;
                for (int i = 0; i < scaleQty; i++)
                {
                    // Each gift row is given rowId as its source, which links it to its source
                    // line for btnDel_Click and for returns of type 199 lines.
                    AddDataRow(data, 1, Decimal.One, false, true, rowId);
                }

                if (rows.Length != 0)
                {
                    rows[0]["mFDataType"] = 87;
                    // The grid edit is ended so the changed mFDataType is committed and shown.
                    gridPos.EndEdit();
                }
            }
        }

        /// <summary>
        /// Works like A_GetGoods but picks the item from the stock total dialog, and adds no
        /// promotion gift.
        /// </summary>
        private void A_GetStockTotal()
        {
            string _GoodsID = "";
            bool isScal = false;
            frmStockTotalTime frm = new frmStockTotalTime();
            frm.txtKey.Text = "";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _GoodsID = frm.txtResult.Text;
            }
            frm.Dispose();

            if (_GoodsID != "")
            {
                decimal xQty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());

                if (lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible)
                {
                    if (decimal.TryParse(lblScaleQty.Text, out decimal _rec))
                    {
                        if (_rec > 0)
                        {
                            xQty = _rec;
                            isScal = true;
                        }
                    }
                }

                AddDataRow(_GoodsID, 1, xQty, isScal);
            }
        }

        /// <summary>
        /// Works like A_GetGoods but picks the item from the sales commission dialog, and adds no
        /// promotion gift.
        /// </summary>
        private void A_GetGoodsSalePr(string sLocal)
        {
            string _GoodsID = "";
            bool isScal = false;
            frmGoodsSalesPr frm = new frmGoodsSalesPr();
            frm.txtKey.Text = sLocal;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _GoodsID = frm.txtResult.Text;
            }
            frm.Dispose();

            if (_GoodsID != "")
            {
                decimal xQty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());

                if (lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible)
                {
                    if (decimal.TryParse(lblScaleQty.Text, out decimal _rec))
                    {
                        if (_rec > 0)
                        {
                            xQty = _rec;
                            isScal = true;
                        }
                    }
                }

                AddDataRow(_GoodsID, 1, xQty, isScal);
            }
        }

        /// <summary>
        /// Opens the member search and, on OK, loads the member that the dialog returns into the
        /// bill.
        /// </summary>
        private void A_GetVipUser()
        {
            int _VisiID = 0;
            frmGetMember frm_GetUser = new frmGetMember("");

            if (frm_GetUser.ShowDialog() == DialogResult.OK)
            {
                _VisiID = CommFunc.ConvertDBNullToInt32(frm_GetUser.txtResult.Text);
                A_GetMemberData(frm_GetUser.member);
            }
            frm_GetUser.Dispose();
        }

        //视图模式
        private void A_GetPosView()
        {
            // The view dialog opens only with the mField_03 right.
            if (!A_GetRsPos("mField_03", true, decimal.Zero, true, true)) return;
            frmPosView frm_view = new frmPosView();
            frm_view.ShowDialog();
            frm_view.Dispose();
        }
        //获取销售指引价
        private decimal A_GetSAdjustPrice(int iGoodsID)
        {
            // Takes one row, ordered by VSPstate from highest and then by the newest MEntryID, so
            // the highest state wins and the newest entry breaks ties.
            string _Sql = string.Format("SELECT TOP 1 VSPMx_ndj FROM SalesPriceAdjust WHERE (MFitemID = {0}) ORDER BY VSPstate DESC, MEntryID DESC", iGoodsID);
            return CommFunc.ConvertDBNullToDecimal(DataHelperLocal.GetValue(_Sql));
        }


        /// <summary>
        /// 取当前内存数据KInterID最大值
        /// </summary>
        /// <returns></returns>
        private int A_GetMaxTempID()
        {
            // isnull makes an empty table give 1. Otherwise the result is the largest id plus 1;
            // for example, 41 gives 42.
            string sql = "select isnull(Max(KInterID),0) + 1 from Temp_Pr_PosK";
            return Convert.ToInt32(DataHelperLocal.GetValue(sql));
        }


        /// <summary>
        /// 取挂单
        /// </summary>
        private void A_GetDataHand()
        {
            // Recalls a held bill only when the current bill has no unsettled lines, as the
            // message shows.
            if (!checkExit())
            {
                MessageBox.Show("有未结帐的明细，不能取单！");
                txtSendKey.Focus();
                Thread.Sleep(100);
                return;
            }

            frmGetHandBill frm = new frmGetHandBill();
            frm.Owner = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The current bill is cleared before loading, so the held lines are not mixed into
                // another sale.
                A_SetNewBill();
                // The INNER JOIN to handlers means a held bill whose operator row is missing
                // returns no rows, so nothing is restored or deleted. Member and employee are
                // outer joins and may come back as DBNull.
                string sSql = @"SELECT Temp_Pr_PosK.*, handlers.hazdm, handlers.hamc, VIP_UserInfo.CardNo, 
                            VIP_UserInfo.UserName,Employee.emmc
                         FROM Temp_Pr_PosK INNER JOIN
                            handlers ON Temp_Pr_PosK.mczyID = handlers.haID LEFT OUTER JOIN
                            VIP_UserInfo ON Temp_Pr_PosK.mVIP_ID = VIP_UserInfo.VIP_InterID LEFT OUTER JOIN
                            Employee ON Temp_Pr_PosK.mywyID = Employee.EmID 
                        Where Temp_Pr_PosK.KInterID = " + frm.mKinterID;

                DataTable _dt = DataHelperLocal.GetDataTable(sSql);

                if (_dt.Rows.Count > 0)
                {
                    DataRow _row = _dt.Rows[0];

                    lblVIP.Text = "会  员:" + CommFunc.ConvertDBNullToString(_row["CardNo"]);
                    lblSeller.Text = "营业员:" + CommFunc.ConvertDBNullToString(_row["emmc"]);
                    // lblVIP is set again here, so the label ends up showing the member name
                    // rather than the card number.
                    lblVIP.Text = "会  员:" + CommFunc.ConvertDBNullToString(_row["UserName"]);
                    txtVipName.Text = CommFunc.ConvertDBNullToString(_row["UserName"]);
                    txtCardNo.Text = CommFunc.ConvertDBNullToString(_row["CardNo"]);
                    // The member id is kept in the Tag as a string, and is read back elsewhere
                    // with ConvertDBNullToInt32.
                    txtCardNo.Tag = CommFunc.ConvertDBNullToInt32(_row["mVIP_ID"]).ToString();


                    // The member and seller ids are written to the header row, so checkout's
                    // seller check and member handling see the recalled values.
                    DataRow rows = ((DataRowView)binMaster.Current).Row;
                    rows["mVIP_ID"] = CommFunc.ConvertDBNullToInt32(_row["mVIP_ID"]);
                    rows["mywyID"] = CommFunc.ConvertDBNullToInt32(_row["mywyID"]);


                    // Lines are copied from the dialog's grid data, not queried again. Only
                    // columns that exist in both tables are copied, and the others keep the
                    // defaults given by AddNew.
                    DataTable _dtd = (DataTable)frm.gridPos.DataSource;
                    foreach (DataRow row in _dtd.Rows)
                    {
                        DataRow drAdd = ((DataRowView)binDetail.AddNew()).Row;
                        foreach (DataColumn column in _dtd.Columns)
                        {
                            if (drAdd.Table.Columns.Contains(column.ColumnName))
                            {
                                drAdd[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                        // Each new row is committed before the next AddNew starts.
                        binDetail.EndEdit();
                    }

                    // The held bill and its lines are deleted after the lines are copied, so it can
                    // be recalled only once and its number can be reused.
                    string _sSql = "DELETE FROM Temp_Pr_PosK WHERE KInterID =" + _row["KInterID"];
                    DataHelperLocal.ExecuteSQL(_sSql);
                    DataHelperLocal.ExecuteSQL("DELETE FROM Temp_Pr_PosMx WHERE MInterID = @MInterID", new SqlParameter[] { new SqlParameter("@MInterID", _row["KInterID"]) });
                }
            }
            frm.Dispose();
            // Totals are recalculated whether or not a bill was recalled.
            A_CalTotal();
        }



    }
}
