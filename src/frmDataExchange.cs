/*
 * Runs one head-office data exchange on a background thread that starts when the form loads, and
 * reports each step into the list box and progress bar. The thread checks the connection, uploads
 * shifts, then retail bills, then optionally user logs, downloads cashiers and promotion, price
 * and gift plans, and optionally fetches the online-mall order hint. Every UI update goes through
 * BeginInvoke or Invoke. A_SetFinish, posted last from the thread's finally block, records the
 * result and allows closing; until then runState stays Running, and DoOK and FormClosing refuse to
 * close the form.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 数据交换：上传班次、零售单据和操作日志，下载收银员、促销、调价和赠送方案，取网上商城新订单数。
    /// 窗体一显示就在后台线程交换；开机时显示后即隐藏（A_SetDataEx），交换完自己关闭。
    /// </summary>
    public partial class frmDataExchange : BaseForm
    {
        /// <summary>Callback with a status text (e.g. number of new bills).</summary>
        public delegate void A_SendNewBill(string str);
        /// <summary>Raised with a message for the main window's data-exchange indicator.</summary>
        public event A_SendNewBill sNewBillCount;

        private Thread Run;
        /// <summary>
        /// Running from Load until A_SetFinish; while it is Running, neither DoOK nor any close
        /// request can close the form.
        /// </summary>
        private sysEnum.enumRunning runState = sysEnum.enumRunning.None;

        public frmDataExchange()
        {
            InitializeComponent();
        }

        private void frmDataExchange_Load(object sender, EventArgs e)
        {
            // Set before the thread starts, so closing is blocked from the very first moment.
            runState = sysEnum.enumRunning.Running;
            Run = new Thread(Running);
            // A background thread does not keep the process alive if the application exits during
            // an exchange.
            Run.IsBackground = true;
            Run.Start();
        }

        /// <summary>
        /// 交换数据（后台线程）。连不上总部时报告后停止，未上传的数据留到下次。
        /// </summary>
        private void Running()
        {
            // This stays Error unless the try block reaches its end; both the early return on a
            // failed connection and any exception leave it as Error.
            sysEnum.enumRunning iResult = sysEnum.enumRunning.Error;
            string sErr = "";
            try
            {
                A_SetMsg("连接总部服务器...");
                RmoWebService.GetRmoState(true);
                // A trivial query serves as the connectivity probe; a null table means head office
                // cannot be reached.
                if (RmoWebService.GetPosDataTableBySql("SELECT GETDATE() AS FDate") == null)
                {
                    SysClass.HandlerErr("数据交换:无法连接总部服务器");
                    A_SetMsg("无法连接总部服务器！");
                    sErr = "无法连接总部服务器，请检查网络！";
                    // Returning still runs the finally block, so A_SetFinish is posted with sErr
                    // and the title shows the network message.
                    return;
                }
                int iFail = 0;
                // Shifts are uploaded before bills because A_UpPosData_One skips any bill whose
                // shift id is not positive.
                int iCount = A_UpPosClass(ref iFail);
                A_SetMsg("上传班次：" + iCount.ToString() + " 个" + (iFail > 0 ? "，失败 " + iFail.ToString() + " 个" : ""));
                // Reset so that bill failures are reported separately from shift failures.
                iFail = 0;
                iCount = A_UpPosData(ref iFail);
                A_SetMsg("上传零售单据：" + iCount.ToString() + " 张" + (iFail > 0 ? "，未上传 " + iFail.ToString() + " 张" : ""));
                if (SysVar.bUpUserLogFlag)
                {
                    A_SetMsg("上传操作日志：" + A_UpUserLog().ToString() + " 条");
                }

                //收银员
                DataTable dtUser = RmoWebService.GetPosDataTableBySql("SELECT * FROM handlers WHERE storeId = " + SysVar.iStockID.ToString());
                // Both a failed query (null) and a false result from A_SetPosBase_User are
                // reported as a failure.
                if (dtUser != null && SysDownRmoData.A_SetPosBase_User(dtUser, 5, true))
                    A_SetMsg("下载收银员：完成");
                else
                    A_SetMsg("下载收银员：失败");

                //促销、调价、赠送方案
                string sDownErr = SysDownRmoData.A_DownSalesPro(false);
                // An empty string from A_DownSalesPro means success; any other value is shown as
                // the error text.
                A_SetMsg("下载促销、调价、赠送方案：" + (sDownErr == "" ? "完成" : sDownErr));

                //网上商城新订单
                if (SysVar.iFMallBillFlag)
                {
                    SysFunction sysF = new SysFunction();
                    string sHint = sysF.GetNewBillCount();
                    A_SetMsg("网上商城订单：" + (sHint == "" ? "无新订单" : sHint));
                    // raised on the window's thread: a receiver that has no window handle yet
                    // (btn_NewBill before it is first shown) would otherwise make it on this thread
                    if (sNewBillCount != null) this.Invoke(new MethodInvoker(() => sNewBillCount(sHint)));
                }
                // Reached only when every step above ran without throwing; individual upload
                // failures still count as a finished exchange.
                iResult = sysEnum.enumRunning.Finish;
                A_SetMsg("数据交换完成。");
            }
            catch (Exception ex)
            {
                SysClass.HandlerErr("数据交换错误:" + ex.Message);
                A_SetMsg("数据交换出错：" + ex.Message);
            }
            finally
            {
                // Posted to the UI thread after every earlier A_SetMsg post from this thread, so
                // the finished state appears after the last message.
                this.BeginInvoke(new MethodInvoker(() => A_SetFinish(iResult, sErr)));
            }
        }

        /// <summary>
        /// 上传班次：未上传的（无总部内码），和已下班但下班后未再上传的。总部内码记入 FHeaQ_InterID。
        /// </summary>
        private int A_UpPosClass(ref int iFail)
        {
            int iCount = 0;
            DataTable dt = DataHelperLocal.GetDataTable(@"SELECT KInterID FROM Pr_PosClass WHERE KInterID > 0 
                AND (ISNULL(FHeaQ_InterID, 0) = 0 OR (ISNULL(FOffWorkFlag, 0) = 1 AND ISNULL(FOffWorkUpFlag, 0) = 0)) ORDER BY KInterID");
            // Each shift is read again in full and sent in its own call; a failed shift is counted
            // and stays pending for the next run.
            foreach (DataRow dr in dt.Rows)
            {
                SqlParameterList p = new SqlParameterList();
                p.Add("@KInterID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["KInterID"]));
                DataSet dsClass = DataHelperLocal.GetDataSet("SELECT * FROM Pr_PosClass WHERE KInterID = @KInterID", p.Get_List());
                dsClass.Tables[0].TableName = "Pr_PosClass";
                int iClassID = RmoWebService.SetPOSClassData(dsClass);
                if (iClassID <= 0)
                {
                    iFail++;
                    continue;
                }
                p = new SqlParameterList();
                p.Add("@KInterID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dr["KInterID"]));
                p.Add("@FHeaQ_InterID", SqlDbType.Int, iClassID);
                // FOffWorkUpFlag copies the off-work flag as it was just uploaded: a still-open
                // shift gets 0, so once it is closed the selection above picks it up again for
                // another upload.
                p.Add("@FOffWorkUpFlag", SqlDbType.Int, CommFunc.ConvertDBNullToBool(dsClass.Tables[0].Rows[0]["FOffWorkFlag"]) ? 1 : 0);
                DataHelperLocal.ExecuteSQL("UPDATE Pr_PosClass SET FHeaQ_InterID = @FHeaQ_InterID, K_UpBz = 1, FOffWorkUpFlag = @FOffWorkUpFlag WHERE KInterID = @KInterID", p.Get_List());
                iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// 上传零售单据（每次最多 SysVar.mUpdataQty 张，0 为全部），上传后 K_UpBz = 1，总部单据内码记入 FHeaQ_InterID。
        /// </summary>
        private int A_UpPosData(ref int iFail)
        {
            int iCount = 0;
            DataTable dt = DataHelperLocal.GetDataTable("SELECT KInterID, mClassID FROM Pr_PosK WHERE ISNULL(K_UpBz, 0) = 0 ORDER BY KInterID");
            foreach (DataRow dr in dt.Rows)
            {
                // Failures count toward the per-run cap: with mUpdataQty at 50, 48 uploads plus 2
                // failures stop the loop.
                if (SysVar.mUpdataQty > 0 && iCount + iFail >= SysVar.mUpdataQty) break;
                int iKInterID = CommFunc.ConvertDBNullToInt32(dr["KInterID"]);
                int iBillID = A_UpPosData_One(iKInterID, SysFunction.GetHeaQClassID(CommFunc.ConvertDBNullToInt32(dr["mClassID"])));
                // A non-positive id, including the 0 returned for a bill whose shift has no
                // positive id, leaves K_UpBz at 0, so the bill is tried again on the next run.
                if (iBillID <= 0)
                {
                    iFail++;
                    continue;
                }
                SqlParameterList p = new SqlParameterList();
                p.Add("@KInterID", SqlDbType.Int, iKInterID);
                p.Add("@FHeaQ_InterID", SqlDbType.Int, iBillID);
                DataHelperLocal.ExecuteSQL("UPDATE Pr_PosK SET K_UpBz = 1, FHeaQ_InterID = @FHeaQ_InterID WHERE KInterID = @KInterID", p.Get_List());
                iCount++;
            }
            return iCount;
        }

        /// <summary>
        /// Uploads one sale (Pr_PosK.KInterID) of shift classId at once; returns the head-office id (stored in FHeaQ_InterID), &lt;= 0 on failure.
        /// classId 是单据所在班次在总部的内码：班次还未上传（0）的单据不上传，总部无从归入班次。
        /// </summary>
        public int A_UpPosData_One(int kInterId, int classId)
        {
            if (classId <= 0) return 0;
            SqlParameterList p = new SqlParameterList();
            p.Add("@KInterID", SqlDbType.Int, kInterId);
            DataSet ds = DataHelperLocal.GetDataSet(@"SELECT * FROM Pr_PosK WHERE KInterID = @KInterID
                SELECT * FROM Pr_PosMx WHERE MInterID = @KInterID ORDER BY mEntryNO
                SELECT * FROM Pr_PosPay WHERE MInterID = @KInterID", p.Get_List());
            // Returns 0 when the header row is missing or fewer than three result sets come back;
            // the three tables are then named after their source tables before the DataSet is
            // sent.
            if (ds.Tables.Count < 3 || ds.Tables[0].Rows.Count == 0) return 0;
            ds.Tables[0].TableName = "Pr_PosK";
            ds.Tables[1].TableName = "Pr_PosMx";
            ds.Tables[2].TableName = "Pr_PosPay";
            return RmoWebService.SetPOSBillData(ds);
        }

        /// <summary>
        /// 上传操作日志（FUploadFlag = 0），上传后 FUploadFlag = 1。
        /// </summary>
        private int A_UpUserLog()
        {
            DataSet ds = DataHelperLocal.GetDataSet("SELECT * FROM t_UserLog WHERE ISNULL(FUploadFlag, 0) = 0 ORDER BY FItemID");
            DataTable dt = ds.Tables[0];
            // Returns 0 both when nothing is pending and when the upload fails; no row is marked
            // in either case.
            if (dt.Rows.Count == 0) return 0;
            dt.TableName = "t_UserLog";
            if (RmoWebService.SetPosUserLog(ds) <= 0) return 0;
            SqlParameterList p = new SqlParameterList();
            // Rows are ordered by FItemID, so the last row holds the highest id read, and marking
            // only up to it leaves rows written after the select still pending; for example, if
            // ids 10 to 14 were read, only rows with ids up to 14 are marked.
            p.Add("@FItemID", SqlDbType.Int, CommFunc.ConvertDBNullToInt32(dt.Rows[dt.Rows.Count - 1]["FItemID"]));
            DataHelperLocal.ExecuteSQL("UPDATE t_UserLog SET FUploadFlag = 1 WHERE ISNULL(FUploadFlag, 0) = 0 AND FItemID <= @FItemID", p.Get_List());
            return dt.Rows.Count;
        }

        //显示进度（任意线程）
        private void A_SetMsg(string sMsg)
        {
            // BeginInvoke only posts the update, so the worker never waits for the UI; the posts
            // run in the order they were made.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                lstMsg.Items.Add(sMsg);
                lstMsg.TopIndex = lstMsg.Items.Count - 1;
                // A full run with both optional steps sends eight messages, matching the bar
                // maximum of 8 set in the designer; the check keeps extra messages, such as an
                // error after several steps, from pushing past it.
                if (pbExchange.Value < pbExchange.Maximum) pbExchange.Value++;
            }));
        }

        //交换结束（界面线程）：标题报告结果（连不上总部时为其原因），可以关闭；隐藏运行的（开机）自己关闭
        private void A_SetFinish(sysEnum.enumRunning iResult, string sErr)
        {
            // runState must change before the Close call below, or FormClosing would cancel the
            // close.
            runState = iResult;
            pbExchange.Value = pbExchange.Maximum;
            // The connection message takes precedence; otherwise the title shows the finished
            // text, or the not-finished text after an exception.
            lbTitle.Text = sErr != "" ? sErr : runState == sysEnum.enumRunning.Finish ? "数据交换完成" : "数据交换未完成";
            btnOK.Enabled = true;
            btnOK.Focus();
            // A hidden run closes itself here, while a visible one waits for the user.
            if (!this.Visible) this.Close();
        }

        public override void DoOK()
        {
            // Ignored while the exchange runs; only A_SetFinish ends that state.
            if (runState == sysEnum.enumRunning.Running) return;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void frmDataExchange_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                // Key codes 13 and 27 are Enter and Escape; both go through DoOK, so neither can
                // close the form mid-exchange.
                case 13:
                case 27:
                    this.DoOK();
                    break;
            }
        }

        /// <summary>
        /// 交换进行中（到 A_SetFinish 为止）不能关闭，后台线程不会碰到已关闭的窗体。
        /// </summary>
        private void frmDataExchange_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (runState == sysEnum.enumRunning.Running) e.Cancel = true;
        }
    }
}
