/*
 * Runs the main sales window of a point-of-sale terminal: it builds a sales bill as one header row
 * in binMaster and line rows in binDetail, keeps the quantity and amount totals current, checks
 * the cashier's rights, reads weights from a serial scale and shows category and goods button
 * pages. The constructor runs InitializeComponent and then UserInit, which styles the lines grid
 * from the DBGridEh_Seek table and fills the cashier and terminal labels. A_SetNewBill resets the
 * bill in a fixed order: BindMaster, add the header row, BindPos, then A_SetClearData, which needs
 * that header row to be current. Clicks on the three page groups come back through ItemClick,
 * whose flag picks categories, subcategories or a goods line. ExecuteTask checks bills and shift
 * records that are waiting for upload against the GALVOVIKService calls and writes the result back
 * to the local database.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ControlLib;
using BaseLib;
using System.Drawing;
using System.IO.Ports;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using POS;
using System.Threading;
using System.ComponentModel;

namespace POS
{
    public partial class frmMainWin : BaseForm
    {
        /// <summary>
        /// Disposed in OnFormClosing before the base close logic runs.
        /// </summary>
        private System.Threading.Timer _timer;
        private readonly BackgroundWorker _backgroundWorker;
        private System.Windows.Forms.Timer tmrStatus;
        private ToolStripMenuItem tsSyn;
        private ToolStripMenuItem tsExit;
        private Panel pnlHead;
        private Panel pnlCommand;
        private KsButton btnQty;
        private KsButton btnVIP;
        private KsButton btnDel;
        private KsButton btnPrice;
        private KsButton btnDis;
        private KsButton btnExit;
        private KsButton btnOther;
        private KsButton btnGoods;
        private Panel pnlGoods_Scan;
        private Panel pnlGoods;
        private Panel pnlData;
        private DataGridView gridPos;
        private Panel pnlData_Footer;
        private Label lbMoney;
        private Label lbQty;
        private Panel pnl_Line;
        private Label lbTip;
        private Panel pnlData_Head;
        private Label lblSeller;
        private Label lblVIP;
        private Label lblBillNo;
        private Panel pnlData_FooterQty1;
        private Panel pnlData_FooterQty2;
        private Label lblScaleQty;
        private Label lbPC;
        private KsButton btnBalance;
        /// <summary>
        /// Raised by A_SetMemberCustDisp with an empty string, two zeros and the bill state when a
        /// new bill starts.
        /// </summary>
        public event SetMemberCustDisp setMemberCustDisp;
        private Label lbl_StockInfo;
        private TextBox txtSendKey;
        private Panel pnlChange;
        private KsButton btnOK;
        private KsButton btnClear;
        private KsButton btnBackSpace;
        /// <summary>
        /// Holds the current bill's lines. BindPos sets its source to a fresh table, and A_CalTotal
        /// reads that table to renumber the lines and sum them.
        /// </summary>
        public BindingSource binDetail;
        private ksPageGroup pcGoods;
        private Panel pnlChange1;
        /// <summary>
        /// Holds the bill header. BindMaster replaces its table, and A_SetNewBill adds the single
        /// row that later code reads as binMaster.Current.
        /// </summary>
        private BindingSource binMaster;
        private Label lblLast;
        private Label lblChange;
        private TextBox txtBillNo;
        private ksPageGroup pcType;
        private KsButton btnAmount;
        private KsButton btnDisAll;
        private KsButton btnCancel;
        private Button button1;
        private TextBox txtCardNo;
        /// <summary>
        /// Holds the restriction rows for the logged-in user, loaded by BindRsPos. A_GetRsPos reads
        /// only the first row.
        /// </summary>
        private BindingSource binRsPos;
        private Label label4;
        private Panel pnl_LineQty;
        private Label lblAmount;
        private TextBox txtGetQty;
        private TextBox txtTotalAmt;
        private Label lbl_Input;
        private ListView lvw_Help;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem 其它功能ToolStripMenuItem;
        private ToolStripMenuItem 退出系统ToolStripMenuItem;
        public Label lbStatus;
        private Panel pnlData_FooterQty;
        /// <summary>
        /// Scale port opened by A_SetPricingScale. Its data arrives in port_DataReceived on a
        /// thread other than the UI thread.
        /// </summary>
        private System.IO.Ports.SerialPort port;
        private System.Windows.Forms.Timer tmr_runDataEx;
        private Label label1;
        private TextBox txtVipName;
        private TextBox txtSpareFs;
        private ksPageGroup pcSmallType;
        private PanelEnhanced pnlGoods_List;
        private Button btn_One;
        private Button btnNine;
        private Button btnEight;
        private Button btnSeven;
        private Button btnSix;
        private Button btnFive;
        private Button btnFour;
        private Button btnThree;
        private Button btnTwo;
        private Button btnPoint;
        private Button btnZero2;
        private Button btnZero;
        private Button btnFirstpage;
        private Button btnEndPage;
        private Button btnNextPage;
        private Button btnLastPage;
        private Button btnRefresh;
        private Button btnBigPre;
        private Button btnBigNext;
        private Button btnSmallNext;
        private Button btnSmallPre;
        private Panel pnlData_FooterL;
        private Panel pnlData_FooterS;
        private Button btn_KeyE;
        private Button btn_KeyD;
        private Button btn_KeyC;
        private Button btn_KeyB;
        private Button btn_KeyA;
        private Button btn_KeyJ;
        private Button btn_KeyI;
        private Button btn_KeyH;
        private Button btn_KeyG;
        private Button btn_KeyF;
        private Button btn_KeyO;
        private Button btn_KeyN;
        private Button btn_KeyM;
        private Button btn_KeyL;
        private Button btn_KeyK;
        private Button btn_KeyT;
        private Button btn_KeyS;
        private Button btn_KeyR;
        private Button btn_KeyQ;
        private Button btn_KeyP;
        private Button btn_KeyY;
        private Button btn_KeyX;
        private Button btn_KeyW;
        private Button btn_KeyV;
        private Button btn_KeyU;
        private Button btn_KeyZ;
        private Panel pnlGoods_Scan_Keyb;
        /// <summary>
        /// Re-entry flag for ExecuteTask. It is set under _lockObject, so a run that starts while
        /// another is still working returns at once.
        /// </summary>
        private bool _isProcessing = false;
        private readonly object _lockObject = new object();

        /// <summary>
        /// Does one check pass. It takes the first POS bill with K_UpBz = 1 and no checkResult,
        /// asks the service whether its bill number is already used, and records the answer. Then
        /// it does the same for the first such shift record. Rows the service does not answer with
        /// a handled code keep a NULL checkResult, so a later call picks them up again.
        /// </summary>
        private void ExecuteTask(object state)
        {
            // The test and the set happen together inside the lock, so two overlapping calls
            // cannot both get past this point.
            lock (_lockObject)
            {
                if (_isProcessing) return;
                _isProcessing = true;
            }
            try
            {
                #region 单据状态检查
                // Database or service errors end this pass quietly. Rows not yet updated keep
                // checkResult NULL and are retried.
                try
                {
                    //判断POS单状态
                    string sql = "select top 1 a.KInterID, a.PBillNo, b.ClassBillNo from pr_posk a left join pr_posClass b on a.mClassID = b.kinterid "
                        + "where a.K_UpBz = 1 and a.checkResult IS NULL";
                    DataTable table = DataHelperLocal.GetDataTable(sql);
                    if (table != null && table.Rows.Count > 0)
                    {
                        var pbillno = table.Rows[0]["PBillNo"].ToString();
                        var classbillno = table.Rows[0]["ClassBillNo"].ToString();
                        int kInterID = Convert.ToInt32(table.Rows[0]["kInterID"].ToString());
                        //调用接口验证
                        var data = new { PBillno = pbillno, ClassBillno = classbillno };
                        Model.GALVOVIKResp resp = GALVOVIKService.CheckExitPosOrder(data);
                        if (resp != null)
                        {
                            sql = "";
                            // The bill gets a fresh number from SysFunction.GetBillNo and keeps
                            // its old one in oldPBillNo. K_UpBz goes back to 0 and checkResult to
                            // 1, so this query no longer selects it.
                            if (resp.code == 100)//单据号重复
                            {
                                //修改单据
                                sql = string.Format("update pr_posk set K_UpBz=0, pBillNo='{0}',oldPBillNo='{1}',checkResult=1 where KInterID={2}",
                                    SysFunction.GetBillNo(), pbillno.Replace("'", "''"), kInterID);
                            }
                            else if (resp.code == 0)
                            {
                                sql = "update pr_posk set checkResult=0 where KInterID=" + kInterID;
                            }
                            // sql stays empty when the code is neither 100 nor 0, and the bill is
                            // then left for the next pass.
                            if (!string.IsNullOrEmpty(sql))
                                DataHelperLocal.ExecuteSQL(sql);
                        }
                    }
                    //判断班结单状态 K_UpBz为1是未上传，0代表已上传 此处验证一次即可
                    sql = "select * from Pr_PosClass where KInterID>0 and  checkResult IS NULL and K_UpBz=1";
                    table = DataHelperLocal.GetDataTable(sql);
                    if (table != null && table.Rows.Count > 0)
                    {
                        var classbillno = table.Rows[0]["ClassBillNo"].ToString();
                        int kInterID = Convert.ToInt32(table.Rows[0]["kInterID"].ToString());
                        var data = new { ClassBillno = classbillno, PosID = SysVar.iClientPosID };
                        Model.GALVOVIKResp resp = GALVOVIKService.CheckPosClassPosId(data);
                        if (resp != null)
                        {
                            // Only code 0 is recorded for a shift record. Any other code leaves it
                            // to be checked again.
                            if (resp.code == 0)
                            {
                                sql = string.Format("update Pr_PosClass set checkResult=0  where KInterID=" + kInterID);
                                DataHelperLocal.ExecuteSQL(sql);
                            }
                        }
                    }
                }
                catch (Exception ex)
                { }
                #endregion
            }
            finally
            {
                _isProcessing = false; // 确保任务结束后解除锁定
            }
        }
        /// <summary>
        /// Disposing the timer here stops further timer callbacks after the form begins closing.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 释放 Timer
            _timer?.Dispose();

            base.OnFormClosing(e);
        }

        #region INIT
        /// <summary>
        /// When true, the next DataReceived event unsubscribes the handler and closes the port
        /// instead of reading.
        /// </summary>
        private bool isPortClose = false;
        private Label lbl_Title_Qty;
        public Button btn_NewBill;
        private Label lbl_Title_RealAmt;
        private Label lbl_Title_Amount;
        private Label lbl_input1;
        private Label lb_storeName;

        /// <summary>
        /// InitializeComponent must run first, because UserInit uses the grid, the labels and
        /// tmrStatus that it creates.
        /// </summary>
        public frmMainWin()
        {
            InitializeComponent();
            UserInit();
        }
        #endregion

        #region 私有变量
        private System.ComponentModel.IContainer components = null;

        private DateTime dLastTime = DateTime.Now;
        #endregion

        private DataTable dtGoodsList = null;

        #region 事件
        /// <summary>
        /// Only the false case does anything: it raises setMemberCustDisp to reset the customer
        /// display. An error is swallowed, including the NullReferenceException raised when no
        /// handler is attached.
        /// </summary>
        private void A_SetMemberCustDisp(bool IsShowFlag, int sBillState)
        {
            try
            {
                if (IsShowFlag)
                {
                }
                else
                {
                    setMemberCustDisp.Invoke("", 0, 0, sBillState);
                }
            }
            catch { }
        }
        #region 窗体事件
        /// <summary>
        /// Any exception stops the remaining steps without a message. For example, a failure in
        /// A_GetGridPos leaves the labels unset and tmrStatus disabled.
        /// </summary>
        private void UserInit()
        {
            try
            {
                string sql = "";

                A_GetGridPos();
                // Turning this off keeps the grid to its designed columns, so the bound table's
                // extra columns do not add new ones.
                gridPos.AutoGenerateColumns = false;

                sql = string.Format("Select FPosNumber from B_POSInfo where FItemID = {0}", SysVar.iClientPosID);
                DataTable dt = DataHelperLocal.GetDataTable(sql);

                string sVipInfo = "收银员:" + SysVar.sUCode + "[" + SysVar.sUName + "]";
                // The terminal number is appended only when B_POSInfo has a row for this
                // terminal's id.
                if (dt.Rows.Count > 0) sVipInfo = sVipInfo + "    机台号:" + CommFunc.ConvertDBNullToString(dt.Rows[0]["FPosNumber"]);
                lb_storeName.Text = "门店：" + SysVar.storeName;
                lbl_StockInfo.Text = sVipInfo;

                tmrStatus.Enabled = true;
            }
            catch (Exception) { }
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// Maps a scale barcode to a product FNumber, and returns "" when the length is wrong or
        /// nothing matches. Modes 3 to 6 need 18 characters and all other modes need 13. By default
        /// a product matches when its FNumber is a prefix of the barcode, it has FPriceMode &gt; 0
        /// and isuse &gt; 0. Only the first matching row is returned.
        /// </summary>
        private string A_GetBalanceCode(string sNumber)
        {
            if ((SysVar.iBalanceMode >= 3 && SysVar.iBalanceMode <= 6) && sNumber.Length != 18) return "";
            if ((SysVar.iBalanceMode < 3 || SysVar.iBalanceMode > 6) && sNumber.Length != 13) return "";
            // left(code, Len(FNumber)) compares each product number with the same-length start of
            // the barcode. For example, FNumber "2012" matches a code that begins with "2012".
            string sql = "SELECT FNumber FROM ProductK where (FNumber = left('" + sNumber.Replace("'", "''") + "',Len(FNumber))) and (FPriceMode > 0) and (isuse > 0)";
            //第7码，13：者，加工，非13者，称重
            if (SysVar.iBalanceMode == 7)  //特定位置条码
            {
                // Mode 7 reads the product id from characters 3 to 7. For example, the code
                // "2100123..." gives "00123", which becomes FItemID 123. Those five characters
                // must be digits, otherwise Convert.ToInt32 throws to the caller.
                string str = sNumber.Substring(0, 7);
                str = str.Substring(2, 5); //截取第3-7位
                int i = Convert.ToInt32(str);  //将截取字符转成整数5位数
                sql = "SELECT FNumber FROM ProductK where (FItemID = " + i.ToString() + ") and (FPriceMode > 0) and (isuse > 0)";
            }
            else if (SysVar.iBalanceMode == 3 || SysVar.iBalanceMode == 6 || SysVar.iBalanceMode == 8 || SysVar.iBalanceMode == 9) //平衡式条码
            {
                // Modes 3, 6, 8 and 9 compare the first seven characters with the product's prtm
                // field instead of FNumber.
                string str = sNumber.Substring(0, 7);
                sql = "SELECT FNumber FROM ProductK where (prtm = '" + str.Replace("'", "''") + "') and (FPriceMode > 0) and (isuse > 0)";
            }
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["FNumber"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// With iType 1 it reads the Local/Goods ini key, where an empty value or "false" calls
        /// A_SetGoodsSel(true) and anything else calls A_SetGoodsSel(false). Any other iType saves
        /// whether pnlGoods_List is visible as "true" or "false".
        /// </summary>
        private void A_GetGoodsListType(int iType)
        {
            if (iType == 1)
            {
                string sList = API.IniReadValue("Local", "Goods", API.sIniFile);
                if (sList == "" || sList == "false")
                {
                    A_SetGoodsSel(true);
                }
                else
                {
                    A_SetGoodsSel(false);
                }
            }
            else
            {
                if (pnlGoods_List.Visible)
                {
                    API.IniWriteValue("Local", "Goods", "true", API.sIniFile);
                }
                else
                {
                    API.IniWriteValue("Local", "Goods", "false", API.sIniFile);
                }
            }
        }
        /// <summary>
        /// Applies the saved layout of the FSALESPOSTOUCH grid. Rows whose FieldMC is not a grid
        /// column name are skipped. Fonts, header height and row height come from the first row
        /// only. With no rows the grid keeps its designer settings.
        /// </summary>
        private void A_GetGridPos()
        {
            string sSql = @"SELECT NColumnsOR AS Number, FieldMC, NColumnsMC, NColumnsWI,NColumnsVI,KFont_Size,FHdsHeight,MFont_Size,FRowHeight
            FROM DBGridEh_Seek WHERE (DBGrid_MC = 'FSALESPOSTOUCH')";
            DataTable dt = DataHelperLocal.GetDataTable(sSql);
            if (dt.Rows.Count == 0) return;
            foreach (DataRow dr in dt.Rows)
            {
                if (gridPos.Columns.Contains(dr["FieldMC"].ToString()))
                {
                    gridPos.Columns[dr["FieldMC"].ToString()].HeaderText = Convert.ToString(dr["NColumnsMC"]);
                    gridPos.Columns[dr["FieldMC"].ToString()].Width = Convert.ToInt32(dr["NColumnsWI"]);
                    gridPos.Columns[dr["FieldMC"].ToString()].Visible = Convert.ToBoolean(dr["NColumnsVI"]);
                }
            }
            int size;
            size = CommFunc.ConvertDBNullToInt32(dt.Rows[0]["KFont_Size"]);
            gridPos.ColumnHeadersHeight = CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FHdsHeight"]);
            gridPos.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("宋体", size, FontStyle.Bold);
            size = CommFunc.ConvertDBNullToInt32(dt.Rows[0]["MFont_Size"]);
            gridPos.RowsDefaultCellStyle.Font = new System.Drawing.Font("宋体", size, FontStyle.Bold);
            gridPos.RowTemplate.Height = CommFunc.ConvertDBNullToInt32(dt.Rows[0]["FRowHeight"]);
        }
        /// <summary>
        /// The first 16 characters of the timestamp keep "yyyy-MM-dd HH:mm". The online/offline
        /// label reflects SysVar.NetState as read right after RmoWebService.GetRmoState(true)
        /// returns.
        /// </summary>
        private void A_GetStatus()
        {
            string sTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ffff");
            label4.Text = "日期:" + sTime.Substring(0, 16);
            RmoWebService.GetRmoState(true);
            if (SysVar.NetState)
            {
                lbStatus.Text = "状态:联机";
            }
            else
            {
                lbStatus.Text = "状态:脱机";
            }

        }
        /// <summary>
        /// Starts an empty bill. BindMaster must run before AddNew so the row is added to a fresh
        /// table. PBillNo "" and KInterID 0 mark a bill that is not yet saved, and K_UpBz 0 keeps
        /// it out of ExecuteTask's upload queries. The FBatchID value comes from s.GetMaxID for
        /// Pr_PosK.FBatchID.
        /// </summary>
        private void A_SetNewBill()
        {
            try
            {
                SysFunction s = new SysFunction();
                if (pnlChange.Visible) pnlChange.Visible = false; //隐藏找零信息
                BindMaster();
                DataRow NewRow = ((DataRowView)binMaster.AddNew()).Row;
                NewRow["PBillNo"] = "";
                NewRow["KInterID"] = 0;
                NewRow["mClassID"] = SysVar.iClassID;
                NewRow["PPosDate"] = DateTime.Now.ToShortDateString();
                NewRow["PPosTime"] = DateTime.Now;
                NewRow["PStID"] = SysVar.iStockID;
                NewRow["mczyID"] = SysVar.iUserID;
                NewRow["mywyID"] = 0;
                NewRow["mposID"] = SysVar.iClientPosID;
                NewRow["mVIP_ID"] = 0;
                NewRow["mobile"] = "";
                NewRow["vipName"] = "";
                NewRow["mPayTypeID"] = 0;
                NewRow["POSreck_Year"] = DateTime.Now.Year;
                NewRow["POSreck_Month"] = DateTime.Now.Month;
                NewRow["POSreckon_bz"] = 0;
                NewRow["DayReckon_bz"] = 0;
                NewRow["VIP_Integral"] = 0;
                NewRow["FHeaQ_InterID"] = 0;
                NewRow["FSourceInterID"] = 0;
                NewRow["mClassInfoID"] = 0;
                NewRow["FIntegralFlag"] = 0;
                NewRow["FBatchID"] = s.GetMaxID("Pr_PosK", "FBatchID");
                NewRow["K_UpBz"] = 0;
                // EndEdit commits the row that AddNew left pending, so that BindPos and
                // A_SetClearData work on a committed current row.
                binMaster.EndEdit();

                BindPos();
                // This must follow AddNew, because A_SetClearData writes to binMaster.Current, and
                // a null current row would throw there.
                A_SetClearData();
                A_SetMemberCustDisp(false, 0);
                SysVar.member = null;
            }
            catch (Exception e)
            {
                MessageBox.Show("应用程序异常！" + e.Message, "系统消息");
            }
        }
        /// <summary>
        /// Resets the input boxes and labels for a new bill. The quantity goes back to "1" for the
        /// next item. The member and salesperson ids are cleared on the current header row.
        /// </summary>
        private void A_SetClearData()
        {
            txtCardNo.Text = "";
            txtGetQty.Text = "1";
            lblVIP.Text = "会  员:";
            lblSeller.Text = "营业员:";

            txtCardNo.Text = "";
            txtVipName.Text = "";
            txtSpareFs.Text = "";
            lbpoint.Text = "积分余额(门店):";

            SysFunction s = new SysFunction();
            DataRow dr = ((DataRowView)binMaster.Current).Row;
            dr["mVIP_ID"] = 0;
            dr["mywyID"] = 0;
            SysVar.sGetPriceLog = "";
        }
        /// <summary>
        /// Decides whether the user may use the function named by key, where key must be a column
        /// of ha_RestrictPos. It returns true when there are no restriction rows or the flag is set
        /// and any discount is within the limit. It returns false silently when the flag is off and
        /// isShowCheck is false. Otherwise it asks for approval through frmGetRight, and the
        /// dialog's OK becomes the result.
        /// </summary>
        public bool A_GetRsPos(string key, bool warning, decimal dDiscount, bool isShowCheck, bool isSaveLog)
        {
            bool bflag = true;
            SysVar.iMyResult = 0;
            string sql = "";
            if (isSaveLog)  //save log
            {
                // The log takes FBatchID from the first header row, or uses 0 when there is no
                // header table or row.
                DataTable dtMaster = (DataTable)binMaster.DataSource;
                int batchid = 0;
                if (dtMaster != null && dtMaster.Rows.Count > 0)
                {
                    batchid = CommFunc.ConvertDBNullToInt32(dtMaster.Rows[0]["FBatchID"]);
                }
                sql = string.Format("Insert into t_UserLog(FUserID,FDate,FKey,FBatchID) values({0},Getdate(),'{1}',{2})", SysVar.iUserID, key?.Replace("'", "''"), batchid);
                DataHelperLocal.ExecuteSQL(sql);
            }

            // For the two discount keys, a requested dDiscount below the group's mMaxPr_Agio fails
            // the limit. For example, a limit of 80 and a request of 70 sets bflag false and leads
            // to the approval dialog.
            if (key == "mOnePr_Agio" || key == "mOrderAgio")
            {
                sql = string.Format(@"SELECT ha_RestrictPos.mMaxPr_Agio
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.haid ={0}", SysVar.iUserID);
                DataTable dtx = DataHelperLocal.GetDataTable(sql);
                // A user with no restriction group gets a message and false before the general
                // check runs.
                if (dtx.Rows.Count == 0)
                {
                    MessageBox.Show("用户权限不存在！");
                    return false;
                }
                if (dDiscount < CommFunc.ConvertDBNullToDecimal(dtx.Rows[0]["mMaxPr_Agio"]))
                {
                    bflag = false;
                }
            }

            // BindRsPos must have set a DataTable here; an empty one allows everything.
            if ((binRsPos.DataSource as DataTable).Rows.Count == 0) return true;

            if (!Convert.ToBoolean((binRsPos.DataSource as DataTable).Rows[0][key]) && !isShowCheck)
            {
                return false;
            }
            else if (!Convert.ToBoolean((binRsPos.DataSource as DataTable).Rows[0][key]) || !bflag)
            {
                bool flag = false;
                frmGetRight frm = new frmGetRight();
                frm.sKey = key;
                frm.dDiscount = dDiscount;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    flag = true;
                }
                frm.Dispose();
                if (warning && !flag)
                {
                    MessageBox.Show("没有使用该功能的权限！");
                }
                return flag;
            }
            else
                return true;
        }

        /// <summary>
        /// Loads the restriction rows of the group that the current user belongs to, joined through
        /// handlers.ha_grID.
        /// </summary>
        public  void BindRsPos()
        {
            string sql = @"SELECT ha_RestrictPos.*, handlers.haID AS haID
                        FROM ha_RestrictPos INNER JOIN
                        handlers ON ha_RestrictPos.MPos_haID = handlers.ha_grID where handlers.haID =" + SysVar.iUserID;
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            binRsPos.DataSource = dt;
        }

        /// <summary>
        /// Binds the top-level categories (ParentID 0) ordered by lb_zdm, with Flag 0 so their
        /// clicks go to BindSmallType. It then opens the first category's subcategories; with no
        /// categories nothing else is bound.
        /// </summary>
        private void BindGoodsType()
        {
            string sql = @"SELECT LB_ID, lb_mc,lb_zdm
                    FROM dbo.ProductLb Where lb_jb >= 0 and ParentID = 0
                    GROUP BY LB_ID, lb_mc,lb_zdm ORDER BY lb_zdm ";
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            pcType.DataSource = dt;
            pcType.Flag = 0;
            pcType.childBtnSize = new Size(94, 60);
            pcType.BindItem();
            if (dt.Rows.Count > 0) BindSmallType(CommFunc.ConvertDBNullToInt32(dt.Rows[0]["LB_ID"]).ToString());
        }
        /// <summary>
        /// Binds the subcategories that have at least one product with isuse &gt; 0. The GROUP BY
        /// removes the duplicate a row per product the join yields. An id above 0 limits the list
        /// to the f_GetGoodsClass set, while 0 or a non-number lists them all. Flag 1 routes clicks
        /// back through ItemClick.
        /// </summary>
        private void BindSmallType(string sTypeID)
        {
            string sql = @"SELECT ProductLb.LB_ID, ProductLb.lb_zdm, ProductLb.lb_mc
                            FROM ProductLb INNER JOIN
                                  ProductK ON ProductLb.LB_ID = ProductK.prlbID
                            WHERE (ProductK.isuse > 0) and dbo.ProductLb.lb_jb >= 0 and dbo.ProductLb.ParentID > 0 ";
            if (CommFunc.ConvertDBNullToInt32(sTypeID) > 0)
            {
                sql = sql + " and (ProductLb.LB_ID in (select FItemID From f_GetGoodsClass(" + CommFunc.ConvertDBNullToInt32(sTypeID) + ")))";
            }
            sql = sql + " GROUP BY ProductLb.LB_ID, ProductLb.lb_zdm, ProductLb.lb_mc ";
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            pcSmallType.DataSource = dt;
            pcSmallType.Flag = 1;
            pcSmallType.childBtnSize = new Size(94, 60);
            pcSmallType.BindItem();
            if (dt.Rows.Count > 0)
            {
                // Goods for the first subcategory are shown together with goods filed directly
                // under the top-level id. With no subcategories only the top-level id matches.
                BindGoodsInfo(sTypeID, CommFunc.ConvertDBNullToInt32(dt.Rows[0]["LB_ID"]).ToString());
            }
            else
            {
                BindGoodsInfo(sTypeID, "0");
            }
        }
        /// <summary>
        /// Shows products with isuse &gt; 0 other than 3, filed under either id, ordered by
        /// FNumber. Flag 2 makes a click add a bill line.
        /// </summary>
        private void BindGoodsInfo(string sBigTypeID, string sTypeID)
        {
            string sql = string.Format("select FItemID,FNumber,prtm,prmc,lsj from ProductK where (isuse > 0) and (isuse <> 3) and (prlbID = {0} or prlbID = {1}) Order by FNumber", CommFunc.ConvertDBNullToInt32(sBigTypeID), CommFunc.ConvertDBNullToInt32(sTypeID));
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            pcGoods.DataSource = dt;
            pcGoods.Flag = 2;
            pcGoods.childBtnSize = new Size(120, 90);
            pcGoods.BindItem();
        }
        /// <summary>
        /// Reads the first Parameter_Pos row, and there must be one or dt.Rows[0] throws. Scale
        /// type 0 hides the weight panel and shrinks the footer to 104 pixels. Any other type is
        /// stored for port_DataReceived and the port is reopened with the saved name and baud rate;
        /// on failure a message is shown and the panel stays visible.
        /// </summary>
        private void A_SetPricingScale()
        {
            string sql = "SELECT mFScaleType, mFScalePort, mFBaudRate,mFSysStyle FROM Parameter_Pos";
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            DataRow dr = dt.Rows[0];
            if (CommFunc.ConvertDBNullToInt32(dr["mFScaleType"]) == 0)
            {
                pnlData_FooterQty.Visible = false;
                pnlData_Footer.Height = 104;
            }
            else
            {
                try
                {
                    iScaleType = CommFunc.ConvertDBNullToInt32(dr["mFScaleType"]);
                    // SerialPort does not allow PortName to change while the port is open, so it
                    // is closed first.
                    if (port.IsOpen) port.Close();
                    port.PortName = CommFunc.ConvertDBNullToString(dr["mFScalePort"]);
                    port.BaudRate = CommFunc.ConvertDBNullToInt32(dr["mFBaudRate"]);
                    port.Open();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "提示");
                }
            }
        }
        /// <summary>
        /// The flag tells which page group was clicked: 0 a category, 1 a subcategory, 2 a product.
        /// </summary>
        public override void ItemClick(string sID, int iFlag)
        {
            if (iFlag == 0)
            {
                BindSmallType(sID);
            }
            if (iFlag == 1)
            {
                BindGoodsInfo("0", sID);
            }
            if (iFlag == 2)
            {
                bool  bSendWeight= false;
                decimal dQty = CommFunc.ConvertDBNullToDecimal(txtGetQty.Text.ToString());
                // A positive scale reading replaces the typed quantity and marks the line as
                // weighed. For example, txtGetQty "1" with lblScaleQty "0.35" adds 0.35.
                if (lblScaleQty.Text.Length > 0 && pnlData_FooterQty.Visible)
                {
                    if (decimal.TryParse(lblScaleQty.Text, out decimal dWeight))
                    {
                        if (dWeight > 0)
                        {
                            dQty = dWeight; bSendWeight = true;
                        }
                    }
                }
                AddDataRow(sID, 1, dQty, bSendWeight, false, 0L);
            }
        }

        #region 上电子秤

        /// <summary>
        /// On a worker thread it re-enters itself on the UI thread through Invoke, but only while
        /// the port is open; Invoke errors are swallowed. On the UI thread it strips "\n\r", trims,
        /// and divides the converted value by 1000. For example, "1250" shows as 1.25. Errors leave
        /// the previous text in place.
        /// </summary>
        private void SetPortText(string text)
        {
            if (lblScaleQty.InvokeRequired)
            {
                if (port.IsOpen)
                {
                    SetTextCallback d = new SetTextCallback(SetPortText);
                    try
                    {
                        this.Invoke(d, new object[] { text });
                    }
                    catch
                    {
                        
                    }
                }
            }
            else
            {
                try
                {
                    lblScaleQty.Text = (SysFunction.ConvertToDecimal(text.Replace("\n\r", "").Trim()) / 1000).ToString();
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Scale protocol from Parameter_Pos. Only types 1 and 2 are handled in port_DataReceived;
        /// other types read nothing.
        /// </summary>
        private int iScaleType = 0;
        /// <summary>
        /// Buffer that carries type 2 scale data across several DataReceived events.
        /// </summary>
        private string InputData = string.Empty;
        /// <summary>
        /// Runs on the serial port's thread. Type 1 passes each chunk to SetPortText. Type 2 runs
        /// on the UI thread, adds to InputData, and once the buffer is longer than 16 characters
        /// looks for "kg" in its last 16. When "kg" is past index 6, the six characters before it
        /// are the weight. For example, the tail "xxxxxxx01.250kgx" has "kg" at 13, which yields
        /// "01.250", or 1.25. After a reading, or once the buffer passes 500 characters, the buffer
        /// is cleared.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isPortClose)
            {
                port.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);
                port.Close();
            }
            else
            {
                // While the weight panel is hidden the incoming data is not read at all.
                if (!pnlData_FooterQty.Visible) return;
                if (port.IsOpen)
                {
                    switch (iScaleType)
                    {
                        case 1:  //上信
                            InputData = port.ReadExisting();
                            if (InputData != string.Empty)
                                SetPortText(InputData);
                            break;
                        case 2:  //彩讯
                            this.Invoke(new EventHandler(delegate
                            {
                                InputData += port.ReadExisting();
                                if (InputData.Length > 16)
                                {
                                    string sTail = InputData.Substring(InputData.Length - 16);
                                    int iKgPos = sTail.IndexOf("kg");
                                    if (iKgPos > 6)
                                    {
                                        string copystr = sTail.Substring(iKgPos - 6, 6);
                                        lblScaleQty.Text = SysFunction.ConvertToDecimal(copystr).ToString();
                                        InputData = "";
                                    }
                                }
                                if (InputData.Length > 500) InputData = "";
                            }));
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Replaces the header table with Pr_PosK rows where KInterID = 0, plus three empty text
        /// columns for display, which drops the previous bill's header.
        /// </summary>
        private void BindMaster()
        {
            try
            {
                DataTable dt = DataHelperLocal.GetDataTable("select *,'' as mczymc,'' as mVIPCardNo,'' as mPCName from Pr_PosK where KInterID = 0");
                binMaster.DataSource = dt;
            }
            catch (Exception e)
            {
                MessageBox.Show("应用程序异常！" + e.Message, "系统消息");
            }
        }
        /// <summary>
        /// Sets an empty-bill line table (MInterID = 0). Its inner joins bring in product, category
        /// and unit fields. mFPriceFor, mFAmountFor, mFSendForFlag and mFDiscountFor start as
        /// copies of stored line fields, and code starts as an empty text column.
        /// </summary>
        private void BindPos()
        {
            string sql = string.Format(@"select a.*,b.FNumber as mFNumber,b.prmc as mFName,b.prtm as mFCode,c.lb_mc,b.ggxh,
                        d.UnitName as mUnitName,b.lsj,b.FCouponType,b.FPriceMode,
                        a.mFActualPrice as mFPriceFor,a.mFActualPrice as mFAmountFor,
                        a.mF_Przdm as mFSendForFlag,a.mFDiscount as mFDiscountFor,b.Fcompagesflag,'' as code
                        from dbo.Pr_PosMx a 
                        inner join ProductK b
                        on a.mFItemID = b.FItemID
                        inner join ProductLb c
                        on b.prlbID = c.LB_ID
                        inner join ProductUnit d
                        on b.UnitID = d.FUnitID
                        where a.MInterID = 0");
            DataTable dt = DataHelperLocal.GetDataTable(sql);
            binDetail.DataSource = dt;
            // Each new bill calls this method, so the handler is taken off before it is added and
            // stays subscribed once.
            gridPos.CellFormatting -= new DataGridViewCellFormattingEventHandler(gridPos_CellFormatting);
            gridPos.CellFormatting += new DataGridViewCellFormattingEventHandler(gridPos_CellFormatting);
        }
        /// <summary>
        /// Renumbers the lines and recomputes the totals; an empty detail list gives zero totals.
        /// Piece-priced lines (FPriceMode 1) count as 1 each, while other lines add their
        /// quantity. For example, 2 piece lines plus 0.5 kg gives 2.5.
        /// </summary>
        private void A_CalTotal()
        {
            // Kept so the LED display is updated only when the payable total text actually
            // changes.
            string sOldAmount = txtTotalAmt.Text;

            decimal dQty = 0;
            DataTable dtDetail = (DataTable)binDetail.DataSource;
            if (dtDetail == null) return;
            for (int i = 0; i < dtDetail.Rows.Count; i++)
            {
                dtDetail.Rows[i]["mEntryNO"] = i + 1;
                if (CommFunc.ConvertDBNullToInt32(dtDetail.Rows[i]["FPriceMode"]) == 1) //计件
                {
                    dQty = dQty + 1;
                }
                else
                {
                    dQty = dQty + CommFunc.ConvertDBNullToDecimal(dtDetail.Rows[i]["mFQty"]);
                }
            }
            // Rows with mFPromType 99 are left out of both sums. Compute returns DBNull when no
            // row qualifies.
            object dTotal = dtDetail.Compute("sum(mFActualAmount)", "mFPromType <> 99");
            object dTotal2 = dtDetail.Compute("sum(mFAmount)", "mFPromType <> 99");
            DataRow dr = ((DataRowView)binMaster.Current).Row;
            dr.BeginEdit();
            // pAmount on the header takes the mFAmount sum, while the payable labels below use the
            // mFActualAmount sum.
            dr["pAmount"] = dTotal2;
            dr.EndEdit();

            lbQty.Text = CommFunc.ConvertDBNullToDecimal(dQty).ToString("#0.##") + "件";
            lblAmount.Text = CommFunc.ConvertDBNullToDecimal(dTotal2).ToString("#0.00");
            lbMoney.Text = CommFunc.ConvertDBNullToDecimal(dTotal).ToString("#0.00");
            txtTotalAmt.Text = CommFunc.ConvertDBNullToDecimal(dTotal).ToString();

            // The changed total is re-formatted to two decimals before it is sent to the LED
            // through SysClass.SetLedShow.
            if (sOldAmount != txtTotalAmt.Text && txtTotalAmt.Text != "")
            {
                sOldAmount = CommFunc.ConvertDBNullToDecimal(txtTotalAmt.Text).ToString("#0.00");
                SysClass s = new SysClass();
                s.SetLedShow(sOldAmount,3);
            }
        }
        #endregion
        #endregion

        public BindingSource binGoodsList;
        private DataGridView DGV_GoodsList;
        private DataGridViewTextBoxColumn FItemID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private Button btn_KeyDH;
        private DataGridViewTextBoxColumn mEntryNO;
        private DataGridViewTextBoxColumn mFNumber;
        private DataGridViewTextBoxColumn mFCode;
        private DataGridViewTextBoxColumn mFName;
        private DataGridViewTextBoxColumn ggxh;
        private DataGridViewTextBoxColumn mUnitName;
        private DataGridViewTextBoxColumn mFQty;
        private DataGridViewTextBoxColumn mFPrice;
        private DataGridViewTextBoxColumn mFActualPrice;
        private DataGridViewTextBoxColumn mFDiscount;
        private DataGridViewTextBoxColumn mFActualAmount;
        private DataGridViewTextBoxColumn mFCode1;
        private DataGridViewTextBoxColumn mFAmount;
        private DataGridViewTextBoxColumn mFDisAmount;
        private DataGridViewTextBoxColumn mFReduceAmount;
        private DataGridViewTextBoxColumn mFDiscount2;
        private DataGridViewTextBoxColumn mFPromType;
        private DataGridViewTextBoxColumn sourceRowId;
        private DataGridViewTextBoxColumn rowId;
        private DataGridViewTextBoxColumn code;
        /// <summary>
        /// 当前输入
        /// </summary>
        private int currentAddPrzdm = 0;
        private decimal currentAddPrzdmQty = 0;
        private long currentRowId = 0;
        private Label lbpoint;
    }
}
