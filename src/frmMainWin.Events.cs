/*
 * Event handlers and helpers for the main point-of-sale form, which share the binMaster/binDetail
 * binding sources for the current bill, the txtSendKey input box and SysVar settings. A refund by
 * original bill number looks up the sale and any unreturned quantities. It then either hands the
 * whole bill to a mobile-pay return dialog or copies the remaining lines, negated, into the
 * current bill. Other handlers park the current bill into temp tables, route keypad and scanner
 * input into txtSendKey, start the data exchange form through a background thread that marshals
 * back to the UI thread, and lay out the window from Parameter_Pos.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Model;
using ControlLib;
using System.Web;
using System.Security.Cryptography;
using System.Net.Sockets;
using Newtonsoft.Json;
using Yitter.IdGenerator;
using System.Linq.Expressions;
using PluSoft;
using BaseLib;

namespace POS
{
    public partial class frmMainWin : BaseForm
    {
        /// <summary>
        /// 按单退货,要先输入原始单号
        /// </summary>
        private void A_SetDataReback(int mRefundType)
        {
            // The prompt form is reused only to collect the original bill number, which is read
            // from its txtSendKey after the user confirms with OK.
            frmInputKey frm = new frmInputKey();
            frm.Owner = this;
            frm.Text = "按单退货";
            frm.lbFlag.Text = "请输入退货的原始单号:";
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // A_SetNewBill runs before any of the checks below, so it runs even when the
                // refund is then rejected.
                A_SetNewBill();
                string BillNo = frm.txtSendKey.Text;
                // The test is case-insensitive and matches anywhere in the number, so both
                // "RT1001" and "ab-rt-9" are refused.
                if (BillNo.ToLower().Contains("rt"))
                {
                    MessageBox.Show(BillNo + "单据不支持退款");
                    return;
                }
                // Finds the original sale header by bill number, with single quotes doubled so the
                // input stays one SQL literal; only the first returned row is read afterwards.
                string sql = string.Format(@"SELECT dbo.Pr_PosK.KInterID,dbo.Pr_PosK.VIP_Integral
                        FROM dbo.Pr_PosK LEFT OUTER JOIN
                          (SELECT FSourceInterID FROM dbo.Pr_PosK AS a
                            WHERE (PRealAmount <= 0)) AS b ON dbo.Pr_PosK.KInterID = b.FSourceInterID
                        WHERE (dbo.Pr_PosK.PBillNo = '{0}')", BillNo.Replace("'", "''"));
                DataTable dt = DataHelperLocal.GetDataTable(sql);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("退货的单据不存在！");
                    return;
                }
                // TRLYService is asked only when the stored VIP_Integral is above zero; a null or
                // non-positive value skips it, and any code other than 0 shows its message and
                // stops the refund.
                if (dt.Rows[0]["VIP_Integral"] != DBNull.Value)
                {
                    int VIP_Integral = Convert.ToInt32(dt.Rows[0]["VIP_Integral"]);
                    if (VIP_Integral > 0)
                    {
                        Model.TRLYResp resp = TRLYService.CheckOrderCanCancel(BillNo);
                        if (resp.code != 0)
                        {
                            MessageBox.Show(resp.msg);
                            return;
                        }
                    }
                }
                // Subquery c totals quantities already returned per source line: return lines
                // store negative mFQty, so SUM(-mFQty) is positive. Each line's remaining quantity
                // is negated, so a line sold 5 with 2 returned yields mFQty -3 and mFAmount
                // -3*price. A line sold 5 with 5 returned fails a.mFQty - c.mFQty > 0 and is left
                // out. mFScEntryID carries the original MEntryID so later returns can be netted.
                sql = string.Format(@"SELECT a.MEntryID, a.MInterID, a.mEntryNO, a.mFItemID, a.mF_Przdm, a.mFUnitID, -(a.mFQty - ISNULL(c.mFQty, 0)) AS mFQty, 
                                a.mFPrice, a.mFDiscount, a.mFDisAmount, a.mFActualPrice, -(a.mFQty - ISNULL(c.mFQty, 0))*a.mFPrice as mFAmount, 
                                -((a.mFQty - ISNULL(c.mFQty, 0))*a.mFActualPrice) as mFActualAmount, -a.mFReduceAmount as mFReduceAmount, a.mFCostPrice, 
                                a.mFDiscount2, a.mFUnitXS, a.mFUpload, a.mFDis_Count, a.Mx_UpBz, -1 as mFPOSType, -1 as mFDataType, a.mlb_ID, a.minpfj, a.mFEmItemID, 
                                a.mFPromType, a.FCompagesFlag, a.MEntryID as mFScEntryID, b.KInterID, b.PBillNo, b.mVIP_ID, v.CardNo, v.UserName, g.FNumber AS mFNumber, 
                                g.prtm AS mFCode, g.prmc AS mFName, g.ggxh, u.UnitName AS mUnitName
                                FROM dbo.Pr_PosMx AS a INNER JOIN
                                dbo.Pr_PosK AS b ON a.MInterID = b.KInterID INNER JOIN
                                dbo.ProductK AS g ON a.mFItemID = g.FItemID INNER JOIN
                                dbo.ProductUnit AS u ON g.UnitID = u.FUnitID LEFT OUTER JOIN
                                dbo.VIP_UserInfo AS v ON b.mVIP_ID = v.VIP_InterID LEFT OUTER JOIN
                                (SELECT mFScEntryID, SUM(- mFQty) AS mFQty FROM dbo.Pr_PosMx AS p
                                WHERE(mFScEntryID > 0) GROUP BY mFScEntryID) AS c ON a.MEntryID = c.mFScEntryID
                                WHERE (b.KInterID = {0}) AND ((c.mFScEntryID IS NULL) OR (a.mFQty - c.mFQty > 0))", dt.Rows[0]["KInterID"]);
                DataTable dtDetail = DataHelperLocal.GetDataTable(sql);
                // No rows here means the bill has no lines or every line has already been fully
                // returned.
                if (dtDetail.Rows.Count == 0)
                {
                    MessageBox.Show("退货的单据明细不存在！");
                    return;
                }
                // Reads the refund window and flags from Parameter_Pos, then lists this bill's
                // payments of the matched kinds. FMinutes is the time still left: with a 30-minute
                // window and a sale 12 minutes ago it is 18. Index 2 is matched only when
                // mFUPOS_Type is 3, and index 1 only when mFMemberRmoFlag is 3 or 4.
                sql = string.Format(@"Declare @mFMPayRtTime int Declare @mFMemberRmoFlag int Declare @mPOSTypeID int 
                        Select @mFMPayRtTime = IsNull(mFMPayRtTime,0),@mFMemberRmoFlag = mFMemberRmoFlag,@mPOSTypeID = mFUPOS_Type FROM Parameter_Pos
                        SELECT a.MInterID, b.mpayindex, a.POS_Refno, a.POS_Trace, a.POS_POSID, a.POS_CardType, b.mpayname, 
                        a.POS_PayJe, c.PPOSTime,@mFMPayRtTime - DATEDIFF(minute, c.PPOSTime, Getdate()) as FMinutes,c.PBillNo,@mFMPayRtTime as FMPayRtTime
                        FROM dbo.Pr_PosPay AS a INNER JOIN
	                        dbo.PayTypeInfo AS b ON a.POS_PayID = b.mpayid INNER JOIN
	                        dbo.Pr_PosK AS c ON a.MInterID = c.KInterID
                        WHERE ((b.mpayindex = 8) OR (b.mpayindex = 9) Or (b.mpayindex = 13) OR ((@mPOSTypeID = 3) and (b.mpayindex = 2)) Or 
                        ((b.mpayindex = 1) and (@mFMemberRmoFlag = 3 or @mFMemberRmoFlag = 4))) and a.MInterID={0}", dt.Rows[0]["KInterID"]);
                DataTable dtMpay = DataHelperLocal.GetDataTable(sql);
                // A_SetRefundApply may ask the user and submit a pre-application; a false result
                // aborts the refund here.
                if (!A_SetRefundApply(dtMpay, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["KInterID"])))
                    return;
                // The whole-bill return path is taken only when mRefundType is 0 and a pay type is
                // set, the VIP link type is 3, 4 or 5, or any matching payment row exists;
                // otherwise the remaining lines are copied into the current bill.
                if ((SysVar.mbPay_type > 0 || SysVar.mVIP_LinkType == 3 ||
                    SysVar.mVIP_LinkType == 4 || SysVar.mVIP_LinkType == 5 || dtMpay.Rows.Count > 0) && mRefundType == 0)
                {
                    //如果是互动版退货
                    frm.Dispose();
                    // Only the first payment row is checked. An FMPayRtTime of 0 means no time
                    // limit; with a 30-minute window and 31 minutes elapsed, FMinutes is -1 and
                    // the refund is refused.
                    if (dtMpay.Rows.Count > 0 && CommFunc.ConvertDBNullToInt32(dtMpay.Rows[0]["FMinutes"]) <= 0 && CommFunc.ConvertDBNullToInt32(dtMpay.Rows[0]["FMPayRtTime"]) > 0)
                    {
                        MessageBox.Show("有移动支付的单据，必须在规定时间内退单！");
                        return;
                    }
                    // A whole-bill return is refused once any earlier return against this bill
                    // exists.
                    if (!A_CheckRefundAll(CommFunc.ConvertDBNullToInt32(dt.Rows[0]["KInterID"])))
                        return;
                    A_SetDataReback_MPay(CommFunc.ConvertDBNullToInt32(dt.Rows[0]["KInterID"]));
                }
                else
                {
                    // Member and source data are taken from the first remaining line; every line
                    // carries the same header fields from the join.
                    DataRow drDetail = dtDetail.Rows[0];
                    // The current bill's header row, which receives the member and the link to the
                    // original sale.
                    DataRow drMaster = ((DataRowView)binMaster.Current).Row;
                    // When the original sale had a member card, the member id is written to the
                    // new header and shown in the VIP label and card box, with the id also kept in
                    // txtCardNo.Tag.
                    if (CommFunc.ConvertDBNullToString(drDetail["CardNo"]) != "")
                    {
                        drMaster["mVIP_ID"] = CommFunc.ConvertDBNullToInt32(drDetail["mVIP_ID"]);
                        lblVIP.Text = "会  员:" + drDetail["UserName"].ToString();
                        txtCardNo.Text = drDetail["CardNo"].ToString();
                        txtCardNo.Tag = CommFunc.ConvertDBNullToInt32(drDetail["mVIP_ID"]);
                    }
                    // FSourceInterID ties the new return bill to the original sale header, which
                    // is what A_CheckRefundAll looks for when mbPay_type is 10.
                    drMaster["FSourceInterID"] = drDetail["KInterID"];
                    foreach (DataRow DrMx in dtDetail.Rows)
                    {
                        // Only columns present in both tables are copied; other columns of the new
                        // line keep whatever AddNew gave them.
                        DataRow dr = ((DataRowView)binDetail.AddNew()).Row;
                        foreach (DataColumn dc in dtDetail.Columns)
                        {
                            if (dr.Table.Columns.Contains(dc.ColumnName))
                            {
                                dr[dc.ColumnName] = DrMx[dc.ColumnName];
                            }
                        }
                        // EndEdit commits each line as it is added, which raises ListChanged and
                        // so re-runs A_CalTotal once per copied line.
                        binDetail.EndEdit();
                    }
                }
                frm.Dispose();
            }
        }
        /// <summary>
        /// 是否全部退货
        /// </summary>
        private bool A_CheckRefundAll(int sKinterID)
        {
            // By default a return counts as existing when any line of this bill is referenced by
            // another line's mFScEntryID; with mbPay_type 10 the test is instead any header whose
            // FSourceInterID is this bill.
            string sql = string.Format(@"SELECT a.MEntryID FROM dbo.Pr_PosMx AS a INNER JOIN
                        dbo.Pr_PosMx AS p ON a.MEntryID = p.mFScEntryID where a.MInterID = {0}", sKinterID);
            if (SysVar.mbPay_type == 10)
            {
                sql = string.Format(@"SELECT  *  from Pr_Posk where  FSourceInterID= {0}", sKinterID);
            }
            DataTable dtCheckRefundAll = DataHelperLocal.GetDataTable(sql);
            if (dtCheckRefundAll.Rows.Count > 0)
            {
                MessageBox.Show("该单已存在退款记录，不能再进行整单退货！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 微信及支付宝退货处理
        /// </summary>
        private void A_SetDataReback_MPay(int iKInterID)
        {
            // mbPay_type 10 selects frmMobilePay_PAReturn, and any other value selects
            // frmMobilePay_Return; the dialog result is not acted on here, and the form is
            // disposed either way.
            if (SysVar.mbPay_type == 10)
            {
                frmMobilePay_PAReturn frm = new frmMobilePay_PAReturn(iKInterID);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                }
                frm.Dispose();
            }
            else
            {
                frmMobilePay_Return frm = new frmMobilePay_Return(iKInterID);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                }
                frm.Dispose();
            }
        }
        /// <summary>
        /// 会员储值支付预退货
        /// </summary>
        private bool A_SetRefundApply(DataTable dt, int KInterID)
        {
            // Only the first payment row with mpayindex 1 is considered; with none, the refund may
            // proceed.
            DataRow[] drList = dt.Select("mpayindex=1");
            if (drList.Length == 0)
                return true;
            DataRow dr = drList[0];
            // A non-empty POS_Trace means an application was already recorded for this payment, so
            // it is not asked again.
            if (CommFunc.ConvertDBNullToString(dr["POS_Trace"]) != "")
                return true;
            //如果不是储值互动的，直接返回真
            if (SysVar.mVIP_LinkType != 4)
                return true;
            // If the user cancels this question, false is returned and the whole refund stops.
            string sMessageBoxinfo = "有会员储值支付的单据，要预先申请，5分种后再进行退货，要提交申请吗?";
            if (MessageBox.Show(sMessageBoxinfo, "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return false;
            //记录流水
            string refno = CommFunc.ConvertDBNullToString(dt.Rows[0]["PBillNo"]) + SysFunction.GetTimeStamp().ToString();
            if (refno.Length > 24)
                refno = refno.Substring(refno.Length - 24, 24);
            // Only payment rows of this bill whose trace is still empty are stamped, so a repeat
            // run does not overwrite an existing reference.
            string sql = string.Format(@"UPDATE Pr_PosPay SET POS_Trace = '{1}' WHERE (MInterID = {0}) AND (ISNULL(POS_Trace, '') = '')", KInterID, refno);
            DataHelperLocal.ExecuteSQL(sql);
            using frmMobilePay_Return frm = new frmMobilePay_Return(KInterID);
            string sError = "";
            if (frm.A_SetMemberRefund(KInterID, -1, ref sError))
                return true;
            return false;
        }
        /// <summary>
        /// 挂单数据处理
        /// </summary>
        private void A_SetDataHand()
        {
            // Returns a row only when the user's parked bill count has reached PosTemp_Max and the
            // maximum is above 0. With a maximum of 3, two parked bills give no row and parking
            // proceeds, three give a row and parking is refused. A maximum of 0 never blocks.
            string sql1 = string.Format(@"Declare @mBilLCount int
                    SELECT @mBilLCount = Count(*) FROM Temp_Pr_PosK where mczyID = {0}
                    SELECT @mBilLCount as FBilLCount,PosTemp_Max FROM Parameter_Pos 
                    where @mBilLCount >= PosTemp_Max and PosTemp_Max > 0", SysVar.iUserID);
            DataTable dt1 = DataHelperLocal.GetDataTable(sql1);
            if (dt1.Rows.Count > 0)
            {
                MessageBox.Show("挂单失败，受挂单数限制！");
                return;
            }
            // An empty bill is not parked.
            if (binDetail.Count == 0)
                return;
            DataSet ds = new DataSet();
            // Copies are saved so the live binding sources stay untouched. The table names "1" and
            // "2" are the same as the keys in htSql, pairing each copy with its Temp_Pr_PosK or
            // Temp_Pr_PosMx select for SaveData.
            DataTable dt1_mater = ((DataTable)binMaster.DataSource).Copy();
            dt1_mater.TableName = "1";
            // One new temporary id is written to the header and to each line, so the parked lines
            // point to the parked header.
            int iKInterID = A_GetMaxTempID();
            dt1_mater.Rows[0]["KInterID"] = iKInterID;
            dt1_mater.Rows[0]["mczyID"] = SysVar.iUserID;
            DataTable dt2_mater = ((DataTable)binDetail.DataSource).Copy();
            dt2_mater.TableName = "2";
            foreach (DataRow dr in dt2_mater.Rows)
            {
                // Deleted rows are skipped because their field values cannot be written.
                if (dr.RowState == DataRowState.Deleted)
                {
                }
                else
                    dr["MInterID"] = iKInterID;
            }
            ds.Tables.Add(dt1_mater);
            ds.Tables.Add(dt2_mater);
            Hashtable htSql = new Hashtable();
            htSql.Add("1", @"select * from Temp_Pr_PosK");
            htSql.Add("2", @"select * from Temp_Pr_PosMx");
            // An empty string from SaveData is taken as success and starts a new bill; on any
            // other result the current bill stays on screen.
            if (DataHelperLocal.SaveData(ds, htSql) == "")
            {
                A_SetNewBill();
            }
        }
        /// <summary>
        /// 数值输入
        /// </summary>
        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // These four characters never reach the text box. '+' also acts like a double-click on
            // the goods list when that list is visible.
            if (e.KeyChar == '*' || e.KeyChar == '/' || e.KeyChar == '=' || e.KeyChar == '+')
            {
                if (e.KeyChar == '+')
                {
                    if (DGV_GoodsList.Visible == true)
                    {
                        DGV_GoodsList_DoubleClick(null, null);
                    }
                }
                e.Handled = true;
            }
        }
        /// <summary>
        /// 改变价格
        /// </summary>
        private void btnAmount_Click(object sender, EventArgs e)
        {
            // A right of 0 blocks the action; otherwise the shared input form opens in mode 3.
            if (SysVar.userRights.CanEditOrder == 0)
            {
                MessageBox.Show("不允许修改金额!");
            }
            else
                A_ShowInputForm("请输入金额", 3);
        }
        /// <summary>
        /// 赠送价格
        /// </summary>
        private void btnAmount_Gift_Click(object sender, EventArgs e)
        {
            if (SysVar.userRights.CanPresentGift == 0)
            {
                MessageBox.Show("不允许赠送!");
            }
            else
            {
                // The input is preset to "0" before the amount form opens in mode 3.
                txtSendKey.Text = "0";
                A_ShowInputForm("请输入金额", 3);
            }
        }
        /// <summary>
        /// 整单折扣
        /// </summary>
        private void btnDisAll_Click(object sender, EventArgs e)
        {
            // A right of 0 blocks whole-bill discount; otherwise the input form opens in mode 5.
            if (SysVar.userRights.CanOrderDiscount == 0)
            {
                MessageBox.Show("不允许整单打折!");
            }
            else
                A_ShowInputForm("请输入折扣", 5);
        }
        /// <summary>
        /// 取消单据
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While pnlChange is visible the bill is dropped at once, with no permission check,
            // log or confirmation.
            if (pnlChange.Visible)
            {
                A_SetNewBill(); //直接弃单
            }
            else
            {
                // A_GetRsPos checks the mCancelOrder permission first; the cancel is logged before
                // the empty-bill check, so it is logged even when there are no lines.
                if (!A_GetRsPos("mCancelOrder", true, 0m, true, false))
                    return;
                SysFunction.A_SetUserLog("mCancelOrder", (DataTable)binMaster.DataSource, binDetail.DataSource as DataTable, null, "整单取消=>");
                if (binDetail.Count == 0)
                {
                    A_SetClearData();
                    return;
                }
                // With lines present, the bill is only cleared after the user confirms, and
                // BindPos runs before A_SetClearData.
                if (MessageBox.Show("确定要取消本单数据吗?", "请问：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    BindPos();
                    A_SetClearData();
                }
            }
        }
        /// <summary>
        /// 输入商品条码 
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys typed while another control has focus are redirected into txtSendKey when the
            // scan panel is shown; keys typed in txtSendKey itself are left to it.
            string activeName = this.ActiveControl.Name;
            if (activeName == "txtSendKey")
                return;
            if (pnlGoods_Scan.Visible == true)
            {
                // Appending then trimming drops whitespace keys such as Enter from the text, and
                // SelectionStart 5000 puts the caret at the end because it is clamped to the text
                // length.
                txtSendKey.Text = txtSendKey.Text.Trim() + e.KeyChar;
                txtSendKey.Text = txtSendKey.Text.Trim();
                txtSendKey.Focus();
                txtSendKey.SelectionStart = 5000;
                // An Enter on an empty input is forwarded to txtInput_KeyDown with a null sender.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    if (txtSendKey.Text.Trim() == "")
                    {
                        txtInput_KeyDown(null, new KeyEventArgs(Keys.Enter));
                    }
                }
            }
        }
        /// <summary>
        /// 清楚输入
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtSendKey.Clear();
        }
        /// <summary>
        /// 退格键
        /// </summary>
        private void btnBackSpace_Click(object sender, EventArgs e)
        {
            // SendKeys delivers the backspace to the focused control, so the focus must move to
            // txtSendKey first.
            txtSendKey.Focus();
            SendKeys.Send("\b");

        }
        /// <summary>
        /// 数据更新
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            A_SetDataExStar();

        }
        /// <summary>
        /// 更新数据
        /// </summary>
        private void A_SetDataExStar()
        {
            // The thread's only job is to Invoke A_SetDataEx back onto the UI thread; as a
            // background thread it does not keep the process alive at exit.
            System.Threading.Thread mThread = new System.Threading.Thread(A_GetDataExThread);
            mThread.IsBackground = true;
            mThread.Start();



        }

        private void A_SetDataEx()
        {
            try
            {
                // The exchange form is shown and then hidden at once, so it exists without being
                // visible; its sNewBillCount event reports to A_SetDataEx_msg.
                frmDataExchange frm = new frmDataExchange();
                frm.sNewBillCount += new frmDataExchange.A_SendNewBill(A_SetDataEx_msg);
                frm.Show();
                frm.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show("应用程序异常！" + ex.Message, "系统消息");
            }
        }
        public void A_SetDataEx_msg(string str)
        {
            // Invoke marshals the update to the button's UI thread, so callers on any thread may
            // use this; an empty string leaves the button hidden, and any other text shows it.
            btn_NewBill.Invoke(new MethodInvoker(() =>
            {
                btn_NewBill.Visible = false;
                btn_NewBill.Text = str;
                if (str != "") btn_NewBill.Visible = true;
            }));
        }
        /// <summary>
        /// 同步数据
        /// </summary>
        private void A_GetDataExThread()
        {
            MethodInvoker t = new MethodInvoker(this.A_SetDataEx);
            this.Invoke(t);
        }
        /// <summary>
        /// 定时处理数据
        /// </summary>
        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            A_GetStatus();

        }
        /// <summary>
        /// 输入模式
        /// </summary>
        private void txtPOSType_TextChanged(object sender, EventArgs e)
        {
            // The tip depends on txtGetQty, not on the control that raises this event; "-1" there
            // marks return entry.
            if (txtGetQty.Text == "-1")
            {
                lbTip.Text = "退货";
            }
            else
            {
                lbTip.Text = "";
            }
        }
        /// <summary>
        /// 明细表改变时
        /// </summary>
        private void binDetail_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A_CalTotal writes to the lines: .NET's BindingSource raises no ListChanged meanwhile, Mono's does
            if (bInListChanged) return;
            // The flag is cleared in finally, so an exception in A_CalTotal does not block later
            // recalculation.
            bInListChanged = true;
            try { A_CalTotal(); } finally { bInListChanged = false; }
        }
        /// <summary>
        /// Guards binDetail_ListChanged against re-entry while A_CalTotal runs.
        /// </summary>
        private bool bInListChanged = false;
        /// <summary>
        /// 设置任务输入焦点
        /// </summary>
        private void txtSendKey_Leave(object sender, EventArgs e)
        {
            // Focus is pulled back whenever txtSendKey loses it, so scanner and keyboard input
            // keep landing there.
            txtSendKey.Focus();
        }
        /// <summary>
        /// 界面窗口显示方式
        /// </summary>
        private void A_GetSysStyle()
        {
            //移动支付码图标
            string sql = "SELECT mpayid,mpayname,mpayindex FROM PayTypeInfo where mpayindex = 8 or mpayindex = 9 or mpayindex = 6";
            DataTable dtPayType = DataHelperLocal.GetDataTable(sql);
            for (int i = 0; i < dtPayType.Rows.Count; i++)
            {
                DataRow dr = dtPayType.Rows[i];
                if (CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 8 || CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 9)
                {
                }
                else if (CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 6)
                {
                }
            }
            lbl_Input.Visible = false;
            lvw_Help.Visible = false;
            DataTable dtPosPara;
            // The first Parameter_Pos row is read without a row-count check. When full screen is
            // off, the window is maximized but keeps its border and control buttons.
            dtPosPara = DataHelperLocal.GetDataTable("SELECT mFullScreeFlag,mFSysStyle,mFCstShow_Flag,mFShowGoodsList FROM Parameter_Pos");
            DataRow drPosPara = dtPosPara.Rows[0];
            if (Convert.ToBoolean(drPosPara["mFullScreeFlag"]) == false)
            {
                WindowState = FormWindowState.Maximized;
                ControlBox = true;
                MinimizeBox = true;
                MaximizeBox = true;
                FormBorderStyle = FormBorderStyle.Sizable;
            }
            pnlData_FooterL.Visible = false;
            pnlData_FooterS.Visible = false;
            // Styles 1 and 3 hide the KsButton buttons in pnlCommand and move txtSendKey into that
            // bar. They replace the goods panels with lvw_Help filling a 168-pixel pnlGoods. Other
            // styles place the footer totals 170, 350 and 500 pixels from the right edge in
            // 30-point type, and style 2 also shows pnlData_FooterL.
            if (SysVar.sSysStyle == 1 || SysVar.sSysStyle == 3)
            {
                foreach (Control ctl in this.pnlCommand.Controls)
                {
                    if (ctl.GetType().Name == "KsButton")
                    {
                        ctl.Visible = false;
                    }
                }
                this.pnlCommand.Controls.Add(this.txtSendKey);
                txtSendKey.Left = 130;
                txtSendKey.Top = 10;
                txtSendKey.Width = 300;
                txtSendKey.Visible = true;
                txtSendKey.BringToFront();

                lbl_Input.Visible = true;
                lbl_Input.Top = 17;
                lbl_Input.Left = 20;
                this.pnlGoods_List.Visible = false;
                this.pnlGoods_Scan.Visible = false;
                pnlGoods.Controls.Add(lvw_Help);
                pnlGoods.Width = 168;
                lvw_Help.Visible = true;
                lvw_Help.Dock = DockStyle.Fill;
            }
            else
            {
                lbl_Title_RealAmt.Left = pnlData_Footer.Width - 170;
                lbMoney.Left = pnlData_Footer.Width - 170;
                lbMoney.Font = new System.Drawing.Font(lbMoney.Font.FontFamily, 30, lbMoney.Font.Style);
                lbl_Title_Amount.Left = pnlData_Footer.Width - 350;
                lblAmount.Left = pnlData_Footer.Width - 350;
                lblAmount.Font = new System.Drawing.Font(lblAmount.Font.FontFamily, 30, lblAmount.Font.Style);
                lbl_Title_Qty.Left = pnlData_Footer.Width - 500;
                lbQty.Left = pnlData_Footer.Width - 500;
                lbQty.Font = new System.Drawing.Font(lbQty.Font.FontFamily, 30, lbQty.Font.Style);
                if (SysVar.sSysStyle == 2)
                {
                    this.pnlData_FooterL.Visible = true;
                }

            }
            // The customer display is owned by the main form, so it stays above it and closes with
            // it.
            if (Convert.ToBoolean(drPosPara["mFCstShow_Flag"]) == true)
            {
                frmCustomerDisplayN frm = new frmCustomerDisplayN();
                frm.Owner = this;
                frm.Show();
            }
            // The goods list is loaded only when mFShowGoodsList is non-zero and the style is not
            // 1 or 3. It takes products with isuse above 0 and not 3 whose goodsScope matches shop
            // or the user's store id. dtGoodsList stays the full list that txtSendKey_TextChanged
            // filters.
            if (CommFunc.ConvertDBNullToInt32(drPosPara["mFShowGoodsList"]) == 0 || SysVar.sSysStyle == 1 || SysVar.sSysStyle == 3)
            {
                DGV_GoodsList.Visible = false;
            }
            else
            {
                string sql2 = @"SELECT a.FItemID, a.FNumber, a.prtm, a.prpym, a.prmc, a.ggxh, b.UnitName,a.prpym
                        FROM dbo.ProductK AS a INNER JOIN
                             dbo.ProductUnit AS b ON a.UnitID = b.FUnitID
                        WHERE  (a.isuse > 0) AND (a.isuse <> 3)

                       and (a.goodsScope='shop' or a.goodsScope like  '%shop%' or a.goodsScope like '%" + SysVar.userStoreId + "%')  ORDER BY a.FNumber ";
                dtGoodsList = DataHelperLocal.GetDataTable(sql2);
                binGoodsList.DataSource = dtGoodsList;
            }
            if (SysVar.sSysStyle != 1 && SysVar.sSysStyle != 3)
                A_GetGoodsListType(1);
            // Style 3 colours the grid headers; EnableHeadersVisualStyles must be false or
            // WinForms ignores the custom header style.
            if (SysVar.sSysStyle == 3)
            {



                DataGridViewCellStyle dataGridViewCellStyle2;
                dataGridViewCellStyle2 = new DataGridViewCellStyle();
                dataGridViewCellStyle2.ForeColor = Color.FromArgb(0, 102, 153);
                foreach (DataGridViewColumn dc in this.gridPos.Columns)
                {
                    dc.HeaderCell.Style = dataGridViewCellStyle2;
                }
                this.gridPos.EnableHeadersVisualStyles = false;
                SysClass.SetFormColorType(this);

            }
        }
        /// <summary>
        /// 退出窗口
        /// </summary>
        private void frmMainWin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while checkExit reports open lines; otherwise Environment.Exit
            // ends the whole process at once.
            if (!checkExit())
            {
                MessageBox.Show("有未结帐的明细，不能退出，请取消单据数据后退出！");
                txtSendKey.Focus();
                Thread.Sleep(100);
                e.Cancel = true;
            }
            else
                Environment.Exit(Environment.ExitCode);
        }
        /// <summary>
        /// 大类上一页
        /// </summary>
        private void btnBigPre_Click(object sender, EventArgs e)
        {
            pcType.PrePage();
        }
        /// <summary>
        /// 大类下一页
        /// </summary>
        private void btnBigNext_Click(object sender, EventArgs e)
        {
            pcType.NextPage();
        }
        /// <summary>
        /// 录入码录入商品
        /// </summary>
        private void btn_One_Click(object sender, EventArgs e)
        {
            // On-screen keypad: the button's text is inserted at the caret, and the caret moves
            // past it. With "123", the caret at 1 and button "9", the result is "1923" with the
            // caret at 2.
            if (!pnlGoods_Scan.Visible)
                return;
            string text = (sender as Button).Text;

            string sText = txtSendKey.Text;
            int iPos = txtSendKey.SelectionStart;
            int iLength = text.Length;
            string sNewText = sText.Insert(iPos, text);
            txtSendKey.Text = sNewText;
            txtSendKey.Focus();
            txtSendKey.SelectionStart = iPos + iLength;
            txtSendKey.SelectionLength = 0;
        }
        /// <summary>
        /// 首页
        /// </summary>
        private void btnFirstpage_Click(object sender, EventArgs e)
        {
            pcGoods.FirstPage();
        }

        private void kbt_refresh_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 上一页
        /// </summary>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            pcGoods.PrePage();
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            pcGoods.NextPage();
        }
        /// <summary>
        /// 末页
        /// </summary>
        private void btnEndPage_Click(object sender, EventArgs e)
        {
            pcGoods.EndPage();
        }
        /// <summary>
        ///  //刷新商品类型串
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.BindGoodsType();
        }
        /// <summary>
        ///  小类上一页
        /// </summary>
        private void btnSmallPre_Click(object sender, EventArgs e)
        {
            pcSmallType.PrePage();
        }
        /// <summary>
        /// 小类下一页
        /// </summary>
        private void btnSmallNext_Click(object sender, EventArgs e)
        {
            pcSmallType.NextPage();

        }
        /// <summary>
        /// 按输入内容过滤商品列表
        /// </summary>
        private void txtSendKey_TextChanged(object sender, EventArgs e)
        {
            if (DGV_GoodsList.Visible == false)
                return;
            if (txtSendKey.Text.Trim() == "")
                return;
            //输入速度过快时，不进行过滤
            DateTime dTime = DateTime.Now;
            // A filter runs only when more than 100 ms have passed since the previous change, and
            // dLastTime is updated on every change, so a fast scan skips filtering on each
            // keystroke.
            if (dTime.Subtract(dLastTime).TotalMilliseconds > 100)
            {
                if (binGoodsList.DataSource == null)
                    return;
                // Each filter starts from the full dtGoodsList and matches the input anywhere in
                // code, barcode, name or pinyin fields, with quotes doubled for the filter
                // expression. The result is a new table for the grid, so the source list is never
                // narrowed.
                DataView dv = new DataView(dtGoodsList);
                string sKey = txtSendKey.Text.Replace("'", "''");
                string sFilter = "FNumber like '%" + sKey + "%' or prtm like '%" + sKey + "%' or prmc like '%" + sKey + "%' or prpym like '%" + sKey + "%'";
                dv.RowFilter = sFilter;
                dv.RowStateFilter = DataViewRowState.OriginalRows;
                DataTable dtret = dv.ToTable();
                binGoodsList.DataSource = dtret;

            }
            dLastTime = dTime;
        }
        /// <summary>
        /// 效果类似回车
        /// </summary>
        private void DGV_GoodsList_DoubleClick(object sender, EventArgs e)
        {
            if (DGV_GoodsList.Rows.Count > 0)
            {
                bool bScale = false;
                // The current row's FItemID is added with quantity from txtGetQty. When the
                // quantity footer is visible and lblScaleQty parses to a positive number, that
                // reading is used instead and bScale is set: txtGetQty "2" with a scale showing
                // 0.350 adds 0.350.
                int iRow = DGV_GoodsList.CurrentRow.Index;
                int iItemID = CommFunc.ConvertDBNullToInt32(DGV_GoodsList.Rows[iRow].Cells["FItemID"].Value);
                decimal fScaleQty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
                if (lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible == true)
                {
                    decimal lbs;
                    if (decimal.TryParse(lblScaleQty.Text, out lbs))
                    {
                        if (lbs > 0)
                        {
                            fScaleQty = lbs;
                            bScale = true;
                        }
                    }
                }
                this.AddDataRow(iItemID.ToString(), 1, fScaleQty, bScale);

            }
        }
        private void frmMainWin_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F5 shows stock totals and Ctrl+F7 the VIP present, both marking the key as
            // handled; Ctrl+F6 returns without doing anything.
            if (e.Control && e.KeyCode == Keys.F5)
            {
                A_GetStockTotal();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.F6)
            {
                return;
            }
            else if (e.Control && e.KeyCode == Keys.F7)
            {
                A_GetVIPPresent();
                e.Handled = true;
            }
        }
        //选择备用营业员
        private void lblSeller_Click(object sender, EventArgs e)
        {
            // OK selects the chosen employee with flag 1; any other result clears the employee
            // with an empty id and flag 0.
            frmSelEmployee frm = new frmSelEmployee();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                A_GetEmployee(frm.FItemID.ToString(), 1);
            }
            else
            {
                A_GetEmployee("", 0);
            }
            frm.Dispose();
        }

        //关闭读卡器
        private void frmMainWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The card reader is closed only when one is configured and its device handle is
            // positive.
            if (SysVar.iCardReaderID > 0 && POS.CardInteface.mwrf32.icdev > 0)
                POS.CardInteface.mwrf32.rf_exit(POS.CardInteface.mwrf32.icdev);
        }
        /// <summary>
        /// 查看网上商城订单
        /// </summary>
        private void A_GetMallBillView()
        {
            // After the mall order dialog closes, the new-order count is re-read and pushed to
            // btn_NewBill through A_SetDataEx_msg.
            frmMallBillView frm = new frmMallBillView();
            frm.ShowDialog();
            frm.Dispose();
            SysFunction SysFunct = new SysFunction();
            A_SetDataEx_msg(SysFunct.GetNewBillCount());
        }
        private void btn_NewBill_Click(object sender, EventArgs e)
        {
            A_GetMallBillView();
        }
        private void frmMainWin_Load(object sender, EventArgs e)
        {
            SysClass.SetFormColorType(this);
        }
        //会员信息
        private void lblVIP_Click(object sender, EventArgs e)
        {
            A_GetMemberData(SysVar.member);

        }
        /// <summary>
        /// Disposes the designer's components container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
