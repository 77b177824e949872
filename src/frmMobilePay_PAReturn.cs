/*
 * Refunds one finished POS sale, identified by the KInterID passed to the constructor. On load the
 * form starts whichever payment SDK SysVar.mbPay_type selects, sends any sale not yet uploaded
 * through the data exchange dialog, and fills two grids: the sale's mobile payments and its other
 * payments. Confirming runs DoOK, which checks the typed order number against the sale's payment
 * record, then button1_Click. That handler asks the bank service to refund the mobile total, gives
 * back any member stored-value payment, and writes a negated copy of the sale locally. The
 * provider refund helpers share isSendPay as a busy flag and leave the refund order number in
 * sRetOrderNo, which SetPosDataSave writes into the copied payment rows.
 */
using BaseLib;
using ControlLib;
using Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using TPaySDK;

namespace POS
{
    public class frmMobilePay_PAReturn : BaseForm
    {
        private ControlLib.KsKeyBoard ksKeyBoard1;
        public System.Windows.Forms.TextBox txtSendKey;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.DataGridView gridList;
        private System.Windows.Forms.BindingSource binList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridList_mn;
        private System.Windows.Forms.BindingSource binList_mn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Label lbl_msg1;
        private System.Windows.Forms.TextBox txt_Msg;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DataGridViewTextBoxColumn PBillNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_CardType;
        private System.Windows.Forms.DataGridViewTextBoxColumn POS_PayJe;
        private System.Windows.Forms.DataGridViewTextBoxColumn PPOSTime;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Native cashier entry point. The request goes out as ANSI characters and the reply is
        /// written into the byte buffer the caller supplies; SetUnitPay passes a 4096-byte buffer
        /// and ignores the int return value.
        /// </summary>
        [DllImport("HuiyiCashierPos.dll", EntryPoint = "HYBankCashier", CharSet = CharSet.Ansi, SetLastError = true)]//返回接口号
        public static extern int HYBankCashier(char[] request, byte[] response);
        /// <summary>
        /// Holds the PayResult of the last row SetPaySDK processed, so a caller can read the
        /// outcome after the dialog closes.
        /// </summary>
        public PayResult Result { get; private set; }
        /// <summary>
        /// Mobile-payment rows shown in gridList. The field is null until the first LoadData call,
        /// and the KeyDown handler uses that to choose between loading the list and confirming.
        /// </summary>
        DataTable dtList_mp = null;
        /// <summary>
        /// Rows for every other payment method of the sale, shown in gridList_mn and used to
        /// prefill the order-number box.
        /// </summary>
        DataTable dtList_mn = null;
        /// <summary>
        /// KInterID of the sale being returned. It is the key of its Pr_PosK row and the MInterID
        /// of its Pr_PosMx and Pr_PosPay rows.
        /// </summary>
        private int mKInterID = 0;
        /// <summary>
        /// Busy flag for the refund helpers. SetPaySDK returns false at once while it is set, and
        /// each helper clears it in a finally block.
        /// </summary>
        private bool isSendPay = false;
        /// <summary>
        /// Refund order number from the last provider call. SetPaySDK builds it, SetPaySDK_XJL
        /// takes it from the SDK reply, and SetPosDataSave stores it as POS_POSID of the copied
        /// payment rows.
        /// </summary>
        private string sRetOrderNo = "";
        /// <summary>
        /// Kept between rows in SetPaySDK, so a row whose mpayindex is neither 8 nor 9 reuses the
        /// type chosen for the row before it, or WECHAT for the first row.
        /// </summary>
        private PayType paytype = PayType.WECHAT;

        /// <summary>
        /// Only stores the sale id and builds the controls; the SDK start and the grid loading wait
        /// until the Load event.
        /// </summary>
        public frmMobilePay_PAReturn(int iKInterID)
        {
            mKInterID = iKInterID;
            InitializeComponent();
        }

        #region 收款开始
        /// <summary>
        /// Load handler: starts the provider SDK, makes sure earlier sales are uploaded, and then
        /// fills both grids.
        /// </summary>
        private void frmPrintBill_Load(object sender, EventArgs e)
        {
            // Providers 1–3, 4, 5, 6–7 and 8–9 each map to their own shared SDK instance; any
            // other value starts nothing.
            switch (SysVar.mbPay_type)
            {
                case 1:
                case 2:
                case 3:
                    StartWosai_10();
                    break;
                case 4:
                    StartWosai_20();
                    break;
                case 5:
                    StartCash_XJL();
                    break;
                case 6:
                case 7:
                    StartWosai_WebAPI(0);
                    break;
                case 8:
                case 9:
                    A_StartCash_XJL2(9);
                    break;
            }

            // Returns a row if any sale that has at least one detail row still has K_UpBz = 0,
            // which means it was not uploaded.
            string strsql = @"SELECT TOP 1 Pr_PosK.KInterID, Pr_PosK.K_UpBz
                        FROM Pr_PosK INNER JOIN
                              Pr_PosMx ON Pr_PosK.KInterID = Pr_PosMx.MInterID
                        WHERE (Pr_PosK.K_UpBz = 0)";
            DataTable dtb = DataHelperLocal.GetDataTable(strsql);
            // The data exchange dialog is modal, so the grids load only after the operator closes
            // it.
            if (dtb.Rows.Count > 0)
            {
                MessageBox.Show("有未上传的零售数据，请检查!", "提示");
                frmDataExchange frm = new frmDataExchange();
                frm.ShowDialog();
            }

            // The first load passes no order number; DoOK loads the list again with the typed one.
            LoadData("");
        }
        /// <summary>
        /// Creates and starts the shared XPaySDK2 instance only once per process, because SysVar
        /// keeps it across forms.
        /// </summary>
        private void A_StartCash_XJL2(int iPayType)
        {
            if (SysVar.XPay2 == null)
            {
                try
                {
                    // The instance is assigned before Start runs. If Start throws, the field stays
                    // set and later loads skip creating it again.
                    SysVar.XPay2 = new TPaySDK.XPaySDK2(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                    SysVar.XPay2.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Providers 1–3 share one TPay instance, created on first use with its UI turned off.
        /// </summary>
        private void StartWosai_10()
        {
            if (SysVar.pay == null)
            {
                try
                {
                    SysVar.pay = new TPaySDK.TPay(SysVar.mbPay_storeid, SysVar.mbPay_appid, SysVar.mbPay_appkey);
                    SysVar.pay.isUI = false;
                    SysVar.pay.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Provider 4 uses a separate TPay2 instance, built from the vendor serial, key and
        /// activation code.
        /// </summary>
        private void StartWosai_20()
        {
            if (SysVar.pay2 == null)
            {
                try
                {
                    SysVar.pay2 = new TPaySDK.TPay2(SysVar.mbPay_endor_sn, SysVar.mbPay_vendor_key, SysVar.mbPay_activate_code);
                    SysVar.pay2.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Provider 5 uses the XPaySDK instance that SetPaySDK_XJL refunds through.
        /// </summary>
        private void StartCash_XJL()
        {
            if (SysVar.XPay == null)
            {
                try
                {
                    SysVar.XPay = new TPaySDK.XPaySDK(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                    SysVar.XPay.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Providers 6 and 7 share a web-API instance. It is cast to Wosai_APay to set its startup
        /// path to the application folder before Start.
        /// </summary>
        private void StartWosai_WebAPI(int iPayType)
        {
            if (SysVar.pay_web == null)
            {
                try
                {
                    SysVar.pay_web = new TPaySDK.WoSai_WebPay(SysVar.mbPay_endor_sn, SysVar.mbPay_vendor_key,
                        SysVar.mbPay_activate_code, SysVar.mbPay_WebAPI_Http);
                    ((TPaySDK.Wosai_APay)SysVar.pay_web).StartupPath = AppDomain.CurrentDomain.BaseDirectory + "\\";
                    ((TPaySDK.Wosai_APay)SysVar.pay_web).Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// Fills both grids for the current sale. The typed order number only narrows the mobile
        /// list, and only for providers 1–4 and 8.
        /// </summary>
        private void LoadData(string mPOS_Trace)
        {
            // FMinutes is the refund window from Parameter_Pos minus the minutes since the sale.
            // For example, a 30-minute window and a sale 10 minutes old give 20. A missing setting
            // counts as 0.
            string sSql = @"Declare @mFMPayRtTime int
                        Select @mFMPayRtTime = IsNull(mFMPayRtTime,0) FROM Parameter_Pos
                        SELECT a.MInterID, b.mpayindex, a.POS_Refno, a.POS_Trace, a.POS_POSID, a.POS_CardType, b.mpayname, 
                        a.POS_PayJe, c.PPOSTime,@mFMPayRtTime - DATEDIFF(minute, c.PPOSTime, Getdate()) as FMinutes,
                        c.PBillNo,@mFMPayRtTime as FMPayRtTime
                        FROM dbo.Pr_PosPay AS a INNER JOIN
	                        dbo.PayTypeInfo AS b ON a.POS_PayID = b.mpayid INNER JOIN
	                        dbo.Pr_PosK AS c ON a.MInterID = c.KInterID";
            string strWhere = "";
            // Doubling single quotes keeps the typed number inside its SQL string literal. A null
            // argument is treated as an empty string.
            string sTrace = (mPOS_Trace ?? "").Replace("'", "''");
            switch (SysVar.mbPay_type)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 8:
                    // The sale's positive Alipay or WeChat rows (mpayindex 8 or 9) are listed only
                    // when some payment row of the same sale has the typed number as POS_Trace or
                    // POS_POSID.
                    strWhere = sSql + string.Format(@" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID ={0} 
                        and (a.MInterID in (Select MInterID from Pr_PosPay where POS_Trace ='{1}' or POS_POSID = '{1}'))", mKInterID, sTrace);
                    break;
                case 5:
                case 9:
                    strWhere = sSql + string.Format(@" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID={0}", mKInterID);
                    break;
                case 6:
                case 7:
                    strWhere = sSql + string.Format(@" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID ={0}", mKInterID);
                    break;
                case 10:
                    // Provider 10 also lists mpayindex 13 among the mobile payments.
                    strWhere = sSql + string.Format(@" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9) OR (b.mpayindex = 13)) and a.MInterID ={0}", mKInterID);
                    break;
                default:
                    strWhere = sSql + string.Format(@" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID ={0}", mKInterID);
                    break;
            }

            dtList_mp = DataHelperLocal.GetDataTable(strWhere);
            binList.DataSource = dtList_mp;

            // The other-methods list drops the positive-amount filter and shows every row whose
            // index is not 8, 9 or 13.
            strWhere = sSql + string.Format(@" Where (b.mpayindex <> 8) and (b.mpayindex <> 9) and (b.mpayindex <> 13) and a.MInterID={0}", mKInterID);
            dtList_mn = DataHelperLocal.GetDataTable(strWhere);
            binList_mn.DataSource = dtList_mn;

            // Prefills the order-number box from the first other-method row, and only when the
            // operator has typed nothing yet.
            if (txtSendKey.Text == "" && dtList_mn.Rows.Count > 0)
            {
                txtSendKey.Text = CommFunc.ConvertDBNullToString(dtList_mn.Rows[0]["POS_Refno"]);
            }
        }

        /// <summary>
        /// Returns a member stored-value payment (FPayIndex = 1) through the remote member service.
        /// It returns true when there is nothing to return or the return succeeds, and false after
        /// showing the reason otherwise. Through sPOS_Refno it passes back the POS_Trace of the
        /// stored-value payment.
        /// </summary>
        public bool A_SetMemberRefund(int mKInterID, int mRefundType, ref string sPOS_Refno)
        {
            string sql = @"Declare @mFMPayRtTime int
                    Select @mFMPayRtTime = IsNull(mFMPayRtTime,0) FROM Parameter_Pos
                    SELECT b.PBillNo as FBillNo, a.POS_PayJe as FAmount, m.VIP_InterID as FMemberID,b.KInterID,{1} as FLinkType,{2} as FUserID,
                    {3} as FStockID, @mFMPayRtTime - DATEDIFF(minute, b.PPOSTime, Getdate()) as FMinutes, @mFMPayRtTime as FMPayRtTime, 
                    '{4}' as FIdentify,m.FStockQty as FQty,m.mSpareFs as FIntegral, m.mSpareJe as FMemberAmt,m.FAmountStr,
                    a.POS_Refno,a.POS_Trace, c.FHeaQ_InterID AS hClassID,b.K_UpBz,a.FVIP_SpareJeID
                    FROM dbo.Pr_PosPay AS a INNER JOIN
                      dbo.Pr_PosK AS b ON a.MInterID = b.KInterID INNER JOIN
                      dbo.VIP_UserInfo AS m ON b.mVIP_ID = m.VIP_InterID INNER JOIN
                      Pr_PosClass as c ON b.mClassID = c.KInterID
                    WHERE (b.KInterID = {0}) AND (a.FPayIndex = 1)";
            // Placeholder order: {0} sale id, {1} link type, {2} user, {3} stock, {4} identify
            // string. Only the first row returned is used later.
            sql = string.Format(sql, mKInterID, SysVar.mVIP_LinkType, SysVar.iUserID, SysVar.iStockID, SysVar.sFIdentify);
            DataTable dtbll = DataHelperLocal.GetDataTable(sql);
            // A sale without a stored-value payment needs no member refund, so the caller goes on.
            if (dtbll.Rows.Count == 0)
            {
                return true;
            }
            // With link type 3 or 5 the sale must already exist on the head office side. The
            // shift's class record must carry a head-office id, and an unsent sale is uploaded on
            // the spot.
            if (SysVar.mVIP_LinkType == 3 || SysVar.mVIP_LinkType == 5)
            {
                if (CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["hClassID"]) == 0)
                {
                    MessageBox.Show("当班数据未上传，不能退单（提示：请交换数据后退单)。", "提示");
                    return false;
                }
                if (!CommFunc.ConvertDBNullToBool(dtbll.Rows[0]["K_UpBz"]))
                {
                    frmDataExchange frm = new frmDataExchange();
                    int hKInterID = CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["KInterID"]);
                    int hClassID = CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["hClassID"]);
                    // A positive id from the single-sale upload marks the sale uploaded and stores
                    // that id. Anything else refuses the return.
                    int iFBillID = frm.A_UpPosData_One(hKInterID, hClassID);
                    if (iFBillID > 0)
                    {
                        sql = "Update Pr_PosK Set K_UpBz = 1,FHeaQ_InterID = " + iFBillID.ToString() + " where KInterID = " + hKInterID.ToString();
                        DataHelperLocal.ExecuteSQL(sql);
                    }
                    else
                    {
                        MessageBox.Show("源单数据未上传，不能退单（提示：请尝试交换数据后退单)。", "提示");
                        return false;
                    }
                }
            }
            int iMinutes = CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["FMinutes"]);
            // A return is allowed inside the window or when the window is 0. For example, a
            // 30-minute window with a sale 45 minutes old gives FMinutes −15 and is refused.
            if (iMinutes > 0 || CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["FMPayRtTime"]) == 0)
            {
                int mMemberID = CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["FMemberID"]);
                sql = string.Format(@"SELECT VIP_InterID, mSpareJe,FAmountStr,FVIP_Type FROM dbo.VIP_UserInfo Where CardState = 0 and VIP_InterID ={0}", mMemberID);
                DataTable dtVip = RmoWebService.GetPosDataTableBySql(sql);
                // The member is read from the remote database and must have CardState 0.
                if (dtVip == null || dtVip.Rows.Count == 0)
                {
                    String strErr = "会员储值卡不存在！";
                    MessageBox.Show(strErr, "提示");
                    return false;
                }

                DataRow dr = dtVip.Rows[0];
                decimal mAmount = CommFunc.ConvertDBNullToDecimal(dr["mSpareJe"]);
                // The paid amount is negated, so a balance of 50 with 20 paid gives mFNewAmount
                // −20 and mNewAmount 50 − (−20) = 70. The new balance is sent encrypted as
                // FAmountStr.
                decimal mFNewAmount = -CommFunc.ConvertDBNullToDecimal(dtbll.Rows[0]["FAmount"]);
                string sPosNo = CommFunc.ConvertDBNullToString(dtbll.Rows[0]["FBillNo"]);

                decimal mNewAmount = mAmount - mFNewAmount;
                string sNewAmount = KSSecurity.Security.Encrypt(mNewAmount.ToString());
                string sRefundNo = "13558662265825236521552";
                // The assigned literal is always replaced here by the payment's POS_Refno.
                sRefundNo = CommFunc.ConvertDBNullToString(dtbll.Rows[0]["POS_Refno"]);

                string strTrace = CommFunc.ConvertDBNullToString(dtbll.Rows[0]["POS_Trace"]);
                sPOS_Refno = strTrace;


                // The placeholders do not follow column order. {15} fills FEntryID from
                // FVIP_SpareJeID, {11} fills FQRCode with POS_Refno, {12} fills FRefundNo with
                // POS_Trace, and {14} fills FPosItemID with the terminal id.
                sql = @"Select {0} as FUserID,{1} as FClassID,{2} as FStockID,{3} as FMemberID,{4} as FAmount,{5} as FRealAmount,'{6}' as FAmountStr,0 as FQty,0 as FRealQty,0 as FBillAmount,0 as FPaymentID,0 as FGoodsID,-1 as FDataType,'{7}' as FBillNo,{8} as FLinkType,'{9}' as FIdentify,{15} as FEntryID,{10} as FPosClassID,'{11}' as FQRCode,'{12}' as FRefundNo,{13} as FRefundType,{14} as FPosItemID";
                sql = string.Format(sql, SysVar.iUserID, SysVar.iClassID, SysVar.iStockID, mMemberID, mFNewAmount, mFNewAmount,
                    sNewAmount, sPosNo, SysVar.mVIP_LinkType, SysVar.sFIdentify, SysFunction.GetHeaQClassID(SysVar.iClassID),
                    sRefundNo, strTrace, mRefundType, SysVar.iClientPosID, CommFunc.ConvertDBNullToInt32(dtbll.Rows[0]["FVIP_SpareJeID"]));

                DataSet ds = DataHelperLocal.GetDataSet(sql);
                // The local database only shapes the single-row request DataSet; the refund itself
                // happens in the remote service call.
                DataTable dtres = RmoWebService.SetMemberRefund(ds);
                if (dtres == null || dtres.Rows.Count < 1)
                {
                    MessageBox.Show("会员退费返回失败，请查明原因！");
                    return false;
                }
                // The service reports success with a positive KInterID; otherwise FMessage carries
                // the reason shown to the operator.
                if (CommFunc.ConvertDBNullToInt32(dtres.Rows[0]["KInterID"]) <= 0)
                {
                    sql = CommFunc.ConvertDBNullToString(dtres.Rows[0]["FMessage"]);
                    MessageBox.Show("会员退费返回失败，原因：！" + sql);
                    return false;
                }
                return true;
            }
            else
            {
                MessageBox.Show("有会员支付的单据，必须在规定时间内退单！");
                return false;
            }
        }

        /// <summary>
        /// Confirm action, run by the Enter key. It refuses when the sale has positive mobile
        /// payments that the typed number does not match, and otherwise hands over to
        /// button1_Click.
        /// </summary>
        public override void DoOK()
        {
            // The list is loaded again with the typed number, which providers 1-4 and 8 list the
            // mobile payments by. A number that lists none of them refuses the return.
            LoadData(txtSendKey.Text);
            // Counts the sale's positive mobile payments without the order-number filter, so an
            // empty grid can be told apart from a sale that has none.
            string sql = @"SELECT count(*) FROM dbo.Pr_PosPay AS a INNER JOIN dbo.PayTypeInfo AS b ON a.POS_PayID = b.mpayid
                WHERE (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID = @MInterID";
            // Reached with an empty grid: a positive count means the typed number matched nothing.
            // A count of zero goes on as a sale without mobile payments.
            if (gridList.Rows.Count == 0 && CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetDataTable(sql, new SqlParameter[] { new SqlParameter("@MInterID", mKInterID) }).Rows[0][0]) > 0)
            {
                MessageBox.Show("未查询到移动支付订单");
                return;
            }
            if (gridList.Rows.Count > 0)
            {
                if (string.IsNullOrEmpty(txtSendKey.Text))
                {
                    MessageBox.Show("存在移动支付方式，请输入移动支付订单号");
                    return;
                }
                // Only the first Pr_PosPay row of the sale is compared, against the trimmed text
                // of the box.
                string kInterIDSql = @"SELECT * FROM Pr_PosPay WHERE MInterID=" + mKInterID;
                DataTable kInterIDDt = DataHelperLocal.GetDataTable(kInterIDSql);
                string refundno = kInterIDDt.Rows[0]["POS_Refno"] == DBNull.Value ? "" : kInterIDDt.Rows[0]["POS_Refno"].ToString();
                if (refundno != txtSendKey.Text.Trim())
                {
                    MessageBox.Show("未查询到移动支付订单");
                    return;
                }
            }
            // Passing null sender and event arguments is enough, because the click handler uses
            // neither.
            button1_Click(null, null);
        }

        /// <summary>
        /// Parses a JSON reply taken from the first '{' to the first '}'. A reply with no braces, a
        /// nested object or invalid JSON gives null instead of throwing.
        /// </summary>
        private Hashtable GetResponseList(string response)
        {
            try
            {
                int from = response.IndexOf('{');
                int end = response.IndexOf('}');

                // For "xx{\"resp_cd\":\"00\"}" followed by zero bytes, from and end bound the
                // object, so the padding after it is cut off.
                string strRet = response.Substring(from, (end - from + 1));

                Hashtable ht = JsonConvert.DeserializeObject<Hashtable>(strRet);
                return ht;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Sends one transaction to the native cashier DLL using the first row's FAmount and
        /// POS_Refno, and shows any error itself. A resp_cd of "00" is the only success.
        /// </summary>
        private bool SetUnitPay(DataTable dt_BankPos, string tran_cd)
        {
            string strRetInfo = "";
            try
            {
                DataRow dr = dt_BankPos.Rows[0];
                string FAmount = CommFunc.ConvertDBNullToString(dr["FAmount"]);
                // The amount goes in fen, cut toward zero: "12.34" becomes 1234.
                int amt = (int)(SysFunction.ConvertToDecimal(FAmount) * 100);
                char[] request = new char[4096];
                byte[] response = new byte[4096];
                strRetInfo = "{\"tran_cd\":\"" + tran_cd + "\",\"tran_amt\":\"" + amt.ToString()
                    + "\",\"orig_sys_order_id\":\"" + CommFunc.ConvertDBNullToString(dr["POS_Refno"]) + "\"}";
                request = strRetInfo.ToCharArray();
                HYBankCashier(request, response);

                // The whole 4096-byte buffer is decoded, so trailing zero bytes become '\0'
                // characters; GetResponseList ignores them because it stops at the first '}'.
                string ret = System.Text.Encoding.UTF8.GetString(response);
                Hashtable ht = GetResponseList(ret);
                if (ht == null)
                {
                    string strErr = "支付失败。返回异常。";
                    MessageBox.Show(strErr);
                    return false;
                }

                // Success and failure are both logged under code "1010", with the flag 1 or 0 and
                // the raw request and reply.
                if (CommFunc.ConvertDBNullToString(ht["resp_cd"]) == "00")
                {
                    SysFunction.WriteServiceLog("1010", strRetInfo, ret, 1);
                    return true;
                }
                else
                {
                    String strErr = "支付失败。错误为：" + CommFunc.ConvertDBNullToString(ht["resp_msg"]);
                    SysFunction.WriteServiceLog("1010", strRetInfo, ret, 0);
                    MessageBox.Show(strErr);
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysFunction.WriteServiceLog("1", strRetInfo, ex.Message, 0);
                return false;
            }
        }


        /// <summary>
        /// Writes the return as a negated copy of the sale in one SQL batch and returns the new
        /// bill number. It returns an empty string when nothing is read back or on error.
        /// </summary>
        private string SetPosDataSave(int iKInterID, string sPOS_Refno)
        {
            string FBillNo = "";
            try
            {
                SysFunction sf = new SysFunction();
                // The value GetMaxID returns becomes the new KInterID through @MaxID.
                int MaxID = sf.GetMaxID("Pr_PosK", "KInterID");
                SysMemberService sms = new SysMemberService();
                // The member points flag is computed from the source sale before the copy is
                // written.
                int mFIntegralFlag = sms.SetMemberIntRef(iKInterID);
                // The header keeps most source fields but negates amounts and points, appends 'RT'
                // to the bill number and stamps the current time, user and class. Detail rows are
                // negated with mFPOSType −1. Payment rows are negated and take the new refund
                // numbers.
                string salesql = @"Declare @hKinterID int
                Declare @MaxID int Set @hKinterID = {0} Set @MaxID = {1}
                Insert into dbo.Pr_PosK(KInterID, PBillNo, PAmount, PRealAmount, PDiscount, PDisAmount, PReduceAmount, PPayAmount, PChangeAmount,
                PPOSDate, PPOSTime, PStID, mczyID, mywyID,mposID, mVIP_ID, mClassID, mClassInfoID, mPayTypeID, POSreck_Year, POSreck_Month, 
                POSreckon_bz, DayReckon_bz, VIP_Integral, FHeaQ_InterID, FSourceInterID, K_UpBz,FBatchID,FIntegralFlag,FUpLoadFlag)
                SELECT @MaxID as KInterID, PBillNo+'RT' as PBillNo, -PAmount as PAmount, -PRealAmount as PRealAmount, PDiscount, -PDisAmount as PDisAmount, 
                -PReduceAmount as PReduceAmount, -PPayAmount as PPayAmount, 0 as PChangeAmount,convert(varchar(10),Getdate(),120) as PPOSDate,
                Getdate() as PPOSTime, PStID, {2} as mczyID, mywyID, mposID, mVIP_ID,{3} as mClassID, mClassInfoID, mPayTypeID, POSreck_Year, 
                POSreck_Month, POSreckon_bz, DayReckon_bz,-VIP_Integral as VIP_Integral,0 as FHeaQ_InterID, KInterID as FSourceInterID,0 as K_UpBz,FBatchID,
                {5} as FIntegralFlag,0 as FUpLoadFlag FROM dbo.Pr_PosK where KInterID = @hKinterID
                Insert into dbo.Pr_PosMx(MInterID, mEntryNO, mFItemID, mF_Przdm, mFUnitID, mFQty, mFPrice, mFDiscount, mFDisAmount, mFActualPrice, 
                mFAmount, mFActualAmount, mFReduceAmount, mFCostPrice, mFDiscount2, mFUnitXS, mFUpload, mFDis_Count, Mx_UpBz, mFPOSType, 
                mFDataType, mlb_ID, minpfj, mFEmItemID,FCompagesFlag)
                SELECT @MaxID as MInterID, mEntryNO, mFItemID, mF_Przdm, mFUnitID, -mFQty as mFQty, mFPrice, mFDiscount, -mFDisAmount as mFDisAmount, 
                mFActualPrice, -mFAmount as mFAmount, -mFActualAmount as mFActualAmount, -mFReduceAmount as mFReduceAmount, 
                mFCostPrice, mFDiscount2, mFUnitXS, mFUpload, mFDis_Count, Mx_UpBz,-1 as mFPOSType, mFDataType, mlb_ID, minpfj, mFEmItemID,FCompagesFlag
                FROM dbo.Pr_PosMx Where MInterID = @hKinterID
                Insert into dbo.Pr_PosPay(MInterID, POS_PayID, POS_PayJe, POS_CardNo, POS_Space, FPayAmount, FPayIndex, POS_Refno, 
                POS_Trace, POS_POSID, POS_CardType) SELECT @MaxID as MInterID, POS_PayID, -POS_PayJe as POS_PayJe, POS_CardNo, POS_Space, 
                FPayAmount, FPayIndex,'{6}' as POS_Refno, POS_Trace,'{4}' as POS_POSID, POS_CardType FROM dbo.Pr_PosPay Where MInterID = @hKinterID 
                SELECT a.MEntryID,b.PBillNo FROM dbo.Pr_PosMx AS a INNER JOIN dbo.Pr_PosK AS b ON a.MInterID = b.KInterID Where a.MInterID = @MaxID";
                // Placeholder {4} puts sRetOrderNo into POS_POSID and {6} puts the passed
                // sPOS_Refno into POS_Refno, so sRetOrderNo must be set by a refund helper first.
                salesql = string.Format(salesql, iKInterID, MaxID, SysVar.iUserID, SysVar.iClassID, sRetOrderNo, mFIntegralFlag, sPOS_Refno);
                DataTable dt = DataHelperLocal.GetDataTable(salesql);
                // The closing SELECT returns one row per copied detail line, so a sale without
                // detail rows reports no bill number even though its header and payment rows were
                // inserted.
                if (dt.Rows.Count > 0)
                {
                    FBillNo = CommFunc.ConvertDBNullToString(dt.Rows[0]["PBillNo"]);
                    MessageBox.Show("退单成功！");
                }
                return FBillNo;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("错误：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Refunds each mobile row through the SDK of the current provider. The result returned
        /// belongs to the last row processed, not to all rows.
        /// </summary>
        private bool SetPaySDK(DataTable dt)
        {
            // A refund already running makes any further call return false at once.
            if (isSendPay) return false;
            bool re = false;//返回值
            int iTimes = 1;
            // Provider 0 has no SDK, so the refund counts as done.
            if (SysVar.mbPay_type == 0) return true;//已付过款

            foreach (DataRow dr in dt.Rows)
            {
                string strCode = CommFunc.ConvertDBNullToString(dr["POS_Trace"]);
                // Provider 5 refunds only the first row and returns its result right away.
                if (SysVar.mbPay_type == 5)//{"现金罗-新大陆"}
                {
                    bool rett = SetPaySDK_XJL(strCode, dr);
                    return rett;
                }

                string msg = "微信退款";//{刷卡,微信,现金,支付宝}
                // mpayindex 8 is Alipay and 9 is WeChat. Provider 4 uses its own WeChat type,
                // XJLWX.
                if (CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 8) //8	支付宝  9	微信支付
                {
                    msg = "支付宝退款";
                    paytype = PayType.ALIPAY;
                }
                else if (CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 9) //8	支付宝  9	微信支付
                {
                    if (SysVar.mbPay_type == 4)
                    {
                        msg = "微信退款";
                        paytype = PayType.XJLWX;
                    }
                    else
                    {
                        msg = "微信退款";
                        paytype = PayType.WECHAT;
                    }
                }
                lbl_msg1.Text = "提示：正在处理,请稍候........";
                SysClass.SetPayResultNull();
                // Set before the provider call and cleared in the finally block below, even when
                // the call throws.
                isSendPay = true;
                string logtext = msg + ",商户单号[" + CommFunc.ConvertDBNullToString(dr["POS_Trace"]) + "]，退款金额[" + CommFunc.ConvertDBNullToString(dr["POS_PayJe"]) + "]";
                // The request is logged first; the returned id lets the later log calls update the
                // same entry.
                int iWX_id = SysFunction.WriteWxPayLog(logtext, 0,0,false);
                try
                {
                    PayParam param = new PayParam();
                    param.Mark = "";
                    param.OrderCode = strCode;
                    param.Operator = "p1";
                    param.type = paytype;
                    param.Shopid = SysVar.mbPay_shopid;
                    // Converted to fen. Convert.ToInt32 rounds, so 12.345 becomes 1234 because
                    // ties go to the even number.
                    param.Amount = Convert.ToInt32(CommFunc.ConvertDBNullToDecimal(dr["POS_PayJe"]) * 100);
                    param.PayCode = "";

                    // For the second row of an order with Refno "ABC", the refund number becomes
                    // "ABCR2"; the bill-side number gets the same suffix.
                    sRetOrderNo = CommFunc.ConvertDBNullToString(dr["POS_Refno"]) + "R" + iTimes.ToString();
                    string strRTBillNo = CommFunc.ConvertDBNullToString(dr["PBillNo"]) + "R" + iTimes.ToString();

                    PayResult p = new PayResult();
                    try
                    {
                        // Providers 8, 10 and any others have no case here, so p keeps the state
                        // of a new PayResult.
                        switch (SysVar.mbPay_type)
                        {
                            case 1:
                            case 2:
                            case 3:
                                SysVar.pay.RefundCreate(strCode, paytype, param.Amount, ref p);
                                break;
                            case 4:
                                SysVar.pay2.RefundCreate(sRetOrderNo, strCode, strRTBillNo, paytype, param.Amount, "1001", ref p);
                                break;
                            case 6:
                            case 7:
                                ((TPaySDK.Wosai_APay)SysVar.pay_web).RefundCreate(sRetOrderNo, strCode, sRetOrderNo, paytype, param.Amount, "1001", ref p);
                                break;
                            case 9:
                                p.isSuccess = SetPaySDK_XJL2(strCode, dr);
                                break;
                        }
                        SysFunction.WriteWxPayLog(p.Result_Text, 1, iWX_id, p.isSuccess);
                    }
                    catch
                    {
                        p.isSuccess = false;
                        lbl_msg1.Text = "错误：" + p.Error_Text;
                        txt_Msg.Text += ";" + lbl_msg1.Text;
                        SysFunction.WriteWxPayLog(p.Result_Text, 1, iWX_id, p.isSuccess);
                    }
                    // Result is overwritten for each row, so after the loop it holds the last
                    // row's outcome.
                    Result = p;
                    if (p.isSuccess)
                    {
                        strCode = "退款成功，商户单号：" + sRetOrderNo + ";零售单号：" + CommFunc.ConvertDBNullToString(dr["PBillNo"]);
                        SysFunction.WriteWxPayLog(strCode, 1, iWX_id, p.isSuccess);
                        // Setting DialogResult closes a modally shown form once the current
                        // handler returns.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        lbl_msg1.Text = "返回失败：" + p.Error_Text.Replace("\0", "");
                        txt_Msg.Text += ";" + lbl_msg1.Text;
                        SysFunction.WriteWxPayLog(lbl_msg1.Text.Replace("\0", ""), 1, iWX_id, p.isSuccess);
                    }

                    // re takes each row's outcome in turn, so an earlier failure is hidden when a
                    // later row succeeds.
                    re = p.isSuccess;
                }
                catch (Exception ex)
                {
                    lbl_msg1.Text = "错误：" + ex.Message.Replace("\0", "");
                    txt_Msg.Text += ";" + lbl_msg1.Text;
                    SysFunction.WriteWxPayLog(lbl_msg1.Text, 1, iWX_id, false);
                    re = false;
                }
                finally
                {
                    isSendPay = false;
                }
                iTimes = iTimes + 1;
            }
            return re;
        }

        /// <summary>
        /// Refunds one row through XPaySDK2, using the original order code and "Re" plus that code
        /// as the refund number. It returns true only when the SDK reports success.
        /// </summary>
        private bool SetPaySDK_XJL2(string hBillCode, DataRow dr)
        {
            bool rt = false;//返回值

            string msg = "移动支付微信";//{刷卡,微信,现金,支付宝}
            lbl_msg1.Text = "提示：正在处理,请稍候........";
            TPaySDK.LFT.Result result = null;
            isSendPay = true;
            string logtext = msg + ",商户单号[" + CommFunc.ConvertDBNullToString(dr["POS_Trace"]) + "]，退款金额[" + CommFunc.ConvertDBNullToString(dr["POS_PayJe"]) + "]";
            int iWX_id = SysFunction.WriteWxPayLog(logtext, 0, 0, false);

            try
            {
                // The amount goes as yuan text with up to two decimals: 12.50 becomes "12.5" and
                // 12.00 becomes "12".
                SysVar.XPay2.RefundCreate(hBillCode, "Re" + hBillCode, CommFunc.ConvertDBNullToDecimal(dr["POS_PayJe"]).ToString("0.##"), ref result);
                if (result.Success)
                {
                    rt = true;
                    // The success log shows sRetOrderNo as SetPaySDK set it just before the call.
                    logtext = "退款成功，商户单号：" + sRetOrderNo + ";零售单号：" + CommFunc.ConvertDBNullToString(dr["PBillNo"]);
                    SysFunction.WriteWxPayLog(logtext, 1, iWX_id, result.Success);
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    lbl_msg1.Text = "返回失败：" + result.err_msg.Replace("\0", "");
                    txt_Msg.Text += ";" + lbl_msg1.Text;
                    SysFunction.WriteWxPayLog(result.err_msg, 1, iWX_id, result.Success);
                }
            }
            catch (Exception ex)
            {
                lbl_msg1.Text = "错误：" + ex.Message.Replace("\0", "");
                txt_Msg.Text += ";" + lbl_msg1.Text;
                SysFunction.WriteWxPayLog(lbl_msg1.Text, 1, iWX_id, false);
                rt = false;
            }
            finally
            {
                isSendPay = false;
            }
            return rt;
        }

        /// <summary>
        /// Two-step refund through XPaySDK: a refund request, then an approval of the new order
        /// number. It succeeds only if both steps report success.
        /// </summary>
        private bool SetPaySDK_XJL(string hBillCode, DataRow dr)
        {
            bool rt = false;//返回值

            string msg = "移动支付微信";//{刷卡,微信,现金,支付宝}
            lbl_msg1.Text = "提示：正在处理,请稍候........";
            TPaySDK.Result result = null;
            isSendPay = true;
            string logtext = msg + ",商户单号[" + CommFunc.ConvertDBNullToString(dr["POS_Trace"]) + "]，退款金额[" + CommFunc.ConvertDBNullToString(dr["POS_PayJe"]) + "]";
            int iWX_id = SysFunction.WriteWxPayLog(logtext, 0, 0, false);

            try
            {
                SysVar.XPay.RefundCreate(hBillCode, "退款申请", ref result);
                if (result.Success)
                {
                    // The new order number comes from the SDK after a successful request and is
                    // kept in sRetOrderNo for the approval and for SetPosDataSave.
                    sRetOrderNo = SysVar.XPay.RefundResults.refundInfo.newOrderNo;
                    ApprovalReq req = new ApprovalReq();
                    req.account = SysVar.mFPay_XJL_Code;
                    req.password = SysVar.mFPay_XJL_Key;
                    req.oldOrderNo = hBillCode;
                    req.newOrderNo = sRetOrderNo;
                    TPaySDK.Result result2 = null;
                    // The approval sends the account code and key along with the old and new order
                    // numbers.
                    SysVar.XPay.RefundApproval(req, ref result2);
                    if (result2.Success)
                    {
                        rt = true;
                        logtext = "退款成功，商户单号：" + sRetOrderNo + ";零售单号：" + CommFunc.ConvertDBNullToString(dr["PBillNo"]);
                        SysFunction.WriteWxPayLog(logtext, 1, iWX_id, true);
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        lbl_msg1.Text = "返回失败：" + result2.err_msg.Replace("\0", "");
                        txt_Msg.Text += ";" + lbl_msg1.Text;

                        SysFunction.WriteWxPayLog(result2.err_msg, 1, iWX_id, result2.Success);
                    }
                }
                else
                {
                    lbl_msg1.Text = "返回失败：" + result.err_msg.Replace("\0", "");
                    txt_Msg.Text += ";" + lbl_msg1.Text;
                    SysFunction.WriteWxPayLog(result.err_msg, 1, iWX_id, result.Success);
                }
            }
            catch (Exception ex)
            {
                lbl_msg1.Text = "错误：" + ex.Message.Replace("\0", "");
                txt_Msg.Text += ";" + lbl_msg1.Text;
                SysFunction.WriteWxPayLog(lbl_msg1.Text, 1, iWX_id, false);
                rt = false;
            }
            finally
            {
                isSendPay = false;
            }
            return rt;
        }
        #endregion 退款结束

        /// <summary>
        /// KeyPreview is on, so this handler sees keys before the focused control does.
        /// </summary>
        private void frmMobilePay_Return_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Escape://Esc退出
                    this.Close();
                    break;
                case (char)Keys.Enter:
                    // Before the first load Enter only fills the grids; after it, Enter confirms
                    // through DoOK.
                    if (dtList_mp == null)
                        LoadData(txtSendKey.Text);
                    else
                        DoOK();
                    break;
            }
        }
        #region 取消确定

        /// <summary>
        /// Closes without refunding or writing anything.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Carries out the return. After the gift warning it either refunds the mobile total
        /// through the bank service, or skips that step when the sale has no mobile rows. Either
        /// way it then runs the member refund and writes the local negated sale, stopping at the
        /// first failure, and closes the form only on full success.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //判断单据中是否包含赠品
            string sqlgift = "SELECT count(1) FROM Pr_PosMx WHERE mFActualAmount=0 and MInterID=" + mKInterID;
            // Detail rows with a zero actual amount count as gifts; the question defaults to Yes.
            int giftNum =(int)DataHelperLocal.GetValue(sqlgift);
            if (giftNum > 0)
            {
                DialogResult dr1 = MessageBox.Show("该订单含有赠品，赠品退货后需手工到NC系统调整库存,是否确认退货？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr1 == DialogResult.No)
                {
                    return;
                }
            }

            //会员储值退款
            // The stored value is given back after the bank's refund below, so a declined refund
            // leaves it untouched.
            string sPOS_Refno = "";
            if (gridList.Rows.Count > 0)
            {
                string kInterIDSql = @"SELECT * FROM Pr_PosK WHERE kInterID=" + mKInterID;
                DataTable kInterIDDt = DataHelperLocal.GetDataTable(kInterIDSql);
                string kInterIDSql1 = @"SELECT * FROM Pr_PosPay WHERE MInterID=" + mKInterID;
                DataTable DT_pay_pos = DataHelperLocal.GetDataTable(kInterIDSql1);

                // Sums FPayAmount over payment rows whose POS_PayID is 8, 9 or 13. For example,
                // 30.00 and 20.00 on two mobile rows plus 10.00 cash give a refund of 50.00.
                decimal amount = DT_pay_pos.AsEnumerable().Where(r => r.Field<int>("POS_PayID") == 8
                       || r.Field<int>("POS_PayID") == 9
                       || r.Field<int>("POS_PayID") == 13).Sum(r => r.Field<decimal>("FPayAmount"));


                string FPayAmount = kInterIDDt.Rows[0]["PRealAmount"].ToString();
                string oldtradeno = kInterIDDt.Rows[0]["PBillNo"].ToString();
                string tradetime = kInterIDDt.Rows[0]["PPOSTime"].ToString();
                string reason = "门店:" + SysVar.storeName + ",用户:" + SysVar.iUserID + ",机台号:" + SysVar.iClientPosID;
                // The refund uses the original bill number plus "Rt" as its own number, and
                // records the store, user and terminal as the reason.
                PingAnBankService.PAResp res = PingAnBankService.ApplyRefund(amount.ToString(), oldtradeno, tradetime, reason, oldtradeno + "Rt");
                // A non-empty Code means the request itself failed, and its Message is shown.
                if (!string.IsNullOrEmpty(res.Code))
                {
                    MessageBox.Show(res.Message);
                    return;
                }
                //判断订单状态
                int status = res.Data.ReturnOrderStatus;
                // Order status 4 is the only failure status checked; any other status is treated
                // as a successful refund.
                if (status == 4)
                {
                    MessageBox.Show("退款失败，请联系管理员");
                    return;
                }
                else
                {
                    MessageBox.Show("移动支付退款成功");
                    //调用退款订单
                    string bankOrderNo = res.Data.BankOrderNo;
                    // If the member refund fails after the bank refund, the local negated sale is
                    // not written.
                    if (!A_SetMemberRefund(mKInterID, 1, ref sPOS_Refno)) return;
                    //冲正，处理完成疏忽本地单据
                    if (!FullOrderRef(bankOrderNo))
                    {
                        MessageBox.Show("本地退款订单生成失败，请联系管理员");
                        return;
                    }
                }
            }
            else//大于0但没有移动支付时
            {
                // With no mobile rows, only the member refund and the local negative sale are
                // written, with an empty refund number.
                if (!A_SetMemberRefund(mKInterID, 1, ref sPOS_Refno)) return;
                if (!FullOrderRef(""))
                {
                    MessageBox.Show("本地退款订单生成失败，请联系管理员");
                    return;
                }
                else//又没有支付数据也没有报问题数据
                {
                    MessageBox.Show("退货成功");
                }
            }
            // Reached only after every step has succeeded.
            this.Close();
        }
        
        /// <summary>
        /// 退款成功后，处理本地库存单据
        /// </summary>
        public bool FullOrderRef(string refNo)
        {
            // Copies the sale's header, detail and payment rows as negated rows of a new sale and
            // inserts them in one transaction. It returns false only if that transaction fails;
            // errors while reading or building rows are not caught here.
            bool flag = true;
            string constr = SysVar.sLocalCon;
            SqlConnection myconn = new SqlConnection(constr);
            SqlDataAdapter av = new SqlDataAdapter("SELECT * FROM Pr_PosK WHERE kInterID=" + mKInterID, myconn);
            SqlDataAdapter bv = new SqlDataAdapter("SELECT * FROM Pr_PosMx WHERE MInterID=" + mKInterID, myconn);
            SqlDataAdapter cv = new SqlDataAdapter("SELECT * FROM Pr_PosPay WHERE MInterID=" + mKInterID, myconn);
            // The command builders generate the INSERT commands that Update uses for the added
            // rows, based on each adapter's SELECT.
            SqlCommandBuilder sqlCmdBldv = new SqlCommandBuilder(av);
            SqlCommandBuilder sqlCmdBldvx = new SqlCommandBuilder(bv);
            SqlCommandBuilder sqlCmdBldvc = new SqlCommandBuilder(cv);

            DataTable Dv = new DataTable();
            DataTable Dvx = new DataTable();
            DataTable Dvc = new DataTable();

            av.Fill(Dv);
            bv.Fill(Dvx);
            cv.Fill(Dvc);

            
            DateTime date = DateTime.Now;
            // Clone copies only the schema, so every row added below is in the Added state and
            // Update inserts it.
            DataTable newDv = Dv.Clone();
            DataTable newDvx = Dvx.Clone();
            DataTable newDvc = Dvc.Clone();

            
            //大表
            int returnKinterID = new SysFunction().GetMaxID("Pr_PosK", "KInterID");

            // A new FBatchID is taken once and shared by the copied header.
            int fbatchID = new SysFunction().GetMaxID("Pr_PosK", "FBatchID");

            // Each header row keeps its source values except for negated amounts and points, a
            // bill number with "Rt" appended, the current date and time, the current store, user,
            // terminal and class, and cleared upload flags.
            foreach (DataRow Drv in Dv.Rows)
            {
                DataRow newDr = newDv.NewRow();
                foreach (DataColumn Dcv in Dv.Columns)
                {

                    newDr[Dcv.ColumnName] = Drv[Dcv.ColumnName];
                }

                newDr["KInterID"] = returnKinterID;
                newDr["PBillNo"] = Convert.ToString(Drv["PBillNo"]) + "Rt";
                newDr["PAmount"] = -Convert.ToDecimal(Drv["PAmount"]);
                newDr["PRealAmount"] = -Convert.ToDecimal(Drv["PRealAmount"]);
                newDr["PDisAmount"] = -Convert.ToDecimal(Drv["PDisAmount"]);
                newDr["PReduceAmount"] = -Convert.ToDecimal(Drv["PReduceAmount"]);
                newDr["PPayAmount"] = -Convert.ToDecimal(Drv["PPayAmount"]);
                newDr["PPOSDate"] = date.ToShortDateString();
                newDr["PPOSTime"] = date.ToString();
                newDr["PStID"] = SysVar.userStoreId;
                newDr["mczyID"] = SysVar.iUserID;
                newDr["mposID"] = SysVar.iClientPosID;
                newDr["mClassID"] = SysVar.iClassID;
                newDr["POSreck_Year"] = date.Year;
                newDr["POSreck_Month"] = date.Month;
                newDr["FSourceInterID"] = mKInterID;
                newDr["K_UpBz"] = 0;//上传标志
                newDr["FBatchID"] = fbatchID;
                newDr["FUpLoadFlag"] = 0;//上传标志
                newDr["VIP_Integral"] = -Convert.ToDecimal(Drv["VIP_Integral"]);
                newDv.Rows.Add(newDr);

            }
            //表体
            foreach (DataRow Drvx in Dvx.Rows)
            {
                DataRow newDr = newDvx.NewRow();
                foreach (DataColumn Dcvx in Dvx.Columns)
                {
                    newDr[Dcvx.ColumnName] = Drvx[Dcvx.ColumnName];
                }
               // Each detail row gets its MEntryID from its own GetMaxID call.
               int Pos_MEntryID = new SysFunction().GetMaxID("Pr_PosMx", "MEntryID");

                newDr["MEntryID"] = Pos_MEntryID;
                newDr["MInterID"] = returnKinterID;
                newDr["mFQty"] = -Convert.ToDecimal(Drvx["mFQty"]);
                newDr["mFDisAmount"] = -Convert.ToDecimal(Drvx["mFDisAmount"]);
                newDr["mFAmount"] = -Convert.ToDecimal(Drvx["mFAmount"]);
                newDr["mFActualAmount"] = -Convert.ToDecimal(Drvx["mFActualAmount"]);
                newDr["mFReduceAmount"] = -Convert.ToDecimal(Drvx["mFReduceAmount"]);
                newDr["mFPOSType"] = -1;
                // The copied detail row points back to its source line through FSourceInterID.
                newDr["FSourceInterID"] = Drvx["MEntryID"];
               
                newDvx.Rows.Add(newDr);
            }
            
            //支付表
            foreach (DataRow Drvc in Dvc.Rows)
            {
                DataRow newDr = newDvc.NewRow();
                foreach (DataColumn Dcvc in Dvc.Columns)
                {
                    newDr[Dcvc.ColumnName] = Drvc[Dcvc.ColumnName];
                }
                int Pos_MEntryID = new SysFunction().GetMaxID("Pr_PosPay", "MEntryID");
                newDr["MEntryID"] = Pos_MEntryID;
                newDr["MInterID"] = returnKinterID;
                //负数、退款单号、三方单号
                newDr["POS_PayJe"] = -Convert.ToDecimal(Drvc["POS_PayJe"]);
                newDr["FPayAmount"] = -Convert.ToDecimal(Drvc["FPayAmount"]);
                // Both the refund number and the card number take the bank order number; when the
                // sale had no mobile payment that is an empty string.
                newDr["POS_Refno"] = refNo;//退款单号
                newDr["POS_CardNo"] = refNo;//交易批次号
                newDvc.Rows.Add(newDr);
            }
            // The adapters' Fill calls opened and closed the connection on their own; here it is
            // opened and stays open for the transaction.
            myconn.Open();
            SqlTransaction trv = myconn.BeginTransaction();
            try
            {
                av.SelectCommand.Transaction = trv;
                bv.SelectCommand.Transaction = trv;//设置查询语句的事务
                cv.SelectCommand.Transaction = trv;//设置查询语句的事务
                av.Update(newDv);
                bv.Update(newDvx);
                cv.Update(newDvc);
                trv.Commit();
                Console.WriteLine("操作成功完成！");
            }
            catch (Exception e)
            {
                flag = false;
                // Rollback undoes the header, detail and payment inserts together, so no partial
                // copy remains.
                trv.Rollback();
                Console.WriteLine("操作失败: " + e.Message);
            }
            finally
            {
                myconn.Close();
            }
           
            return flag;
        }
        #endregion

        /// <summary>
        /// Releases the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the order-number box and keypad on the right, the mobile grid above the
        /// other-methods grid, confirm and cancel buttons, and the Load and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMobilePay_PAReturn));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtSendKey = new System.Windows.Forms.TextBox();
            this.lblCaption = new System.Windows.Forms.Label();
            this.gridList = new System.Windows.Forms.DataGridView();
            this.PBillNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_CardType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.POS_PayJe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PPOSTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.binList = new System.Windows.Forms.BindingSource(this.components);
            this.ksKeyBoard1 = new ControlLib.KsKeyBoard();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gridList_mn = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.binList_mn = new System.Windows.Forms.BindingSource(this.components);
            this.lbl_msg1 = new System.Windows.Forms.Label();
            this.txt_Msg = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridList_mn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binList_mn)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSendKey
            // 
            this.txtSendKey.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSendKey.Location = new System.Drawing.Point(517, 35);
            this.txtSendKey.Name = "txtSendKey";
            this.txtSendKey.Size = new System.Drawing.Size(392, 35);
            this.txtSendKey.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(514, 7);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(135, 24);
            this.lblCaption.TabIndex = 3;
            this.lblCaption.Text = "商户单号：";
            // 
            // gridList
            // 
            this.gridList.AllowUserToAddRows = false;
            this.gridList.AllowUserToResizeRows = false;
            this.gridList.AutoGenerateColumns = false;
            this.gridList.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(251)))), ((int)(((byte)(227)))));
            this.gridList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(240)))), ((int)(((byte)(175)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridList.ColumnHeadersHeight = 30;
            this.gridList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PBillNo,
            this.POS_CardType,
            this.POS_PayJe,
            this.PPOSTime});
            this.gridList.DataSource = this.binList;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridList.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridList.Location = new System.Drawing.Point(0, 34);
            this.gridList.MultiSelect = false;
            this.gridList.Name = "gridList";
            this.gridList.ReadOnly = true;
            this.gridList.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridList.RowTemplate.Height = 23;
            this.gridList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridList.Size = new System.Drawing.Size(511, 169);
            this.gridList.TabIndex = 19;
            // 
            // PBillNo
            // 
            this.PBillNo.DataPropertyName = "PBillNo";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.PBillNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.PBillNo.HeaderText = "单据编号";
            this.PBillNo.Name = "PBillNo";
            this.PBillNo.ReadOnly = true;
            this.PBillNo.Width = 150;
            // 
            // POS_CardType
            // 
            this.POS_CardType.DataPropertyName = "mpayname";
            this.POS_CardType.HeaderText = "支付方式";
            this.POS_CardType.Name = "POS_CardType";
            this.POS_CardType.ReadOnly = true;
            this.POS_CardType.Width = 110;
            // 
            // POS_PayJe
            // 
            this.POS_PayJe.DataPropertyName = "POS_PayJe";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.POS_PayJe.DefaultCellStyle = dataGridViewCellStyle5;
            this.POS_PayJe.HeaderText = "金额";
            this.POS_PayJe.Name = "POS_PayJe";
            this.POS_PayJe.ReadOnly = true;
            this.POS_PayJe.Width = 90;
            // 
            // PPOSTime
            // 
            this.PPOSTime.DataPropertyName = "PPOSTime";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.Format = "G";
            dataGridViewCellStyle6.NullValue = null;
            this.PPOSTime.DefaultCellStyle = dataGridViewCellStyle6;
            this.PPOSTime.HeaderText = "时间";
            this.PPOSTime.Name = "PPOSTime";
            this.PPOSTime.ReadOnly = true;
            this.PPOSTime.Width = 170;
            // 
            // ksKeyBoard1
            // 
            this.ksKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(249)))), ((int)(((byte)(233)))));
            this.ksKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ksKeyBoard1.BackgroundImage")));
            this.ksKeyBoard1.InputControl = null;
            this.ksKeyBoard1.Location = new System.Drawing.Point(512, 78);
            this.ksKeyBoard1.Name = "ksKeyBoard1";
            this.ksKeyBoard1.Size = new System.Drawing.Size(413, 309);
            this.ksKeyBoard1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 18);
            this.label1.TabIndex = 20;
            this.label1.Text = "移动支付退款：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(3, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 18);
            this.label2.TabIndex = 22;
            this.label2.Text = "其它方式退款：";
            // 
            // gridList_mn
            // 
            this.gridList_mn.AllowUserToAddRows = false;
            this.gridList_mn.AllowUserToResizeRows = false;
            this.gridList_mn.AutoGenerateColumns = false;
            this.gridList_mn.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(251)))), ((int)(((byte)(227)))));
            this.gridList_mn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridList_mn.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(240)))), ((int)(((byte)(175)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridList_mn.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.gridList_mn.ColumnHeadersHeight = 30;
            this.gridList_mn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            this.gridList_mn.DataSource = this.binList_mn;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridList_mn.DefaultCellStyle = dataGridViewCellStyle8;
            this.gridList_mn.Location = new System.Drawing.Point(0, 244);
            this.gridList_mn.MultiSelect = false;
            this.gridList_mn.Name = "gridList_mn";
            this.gridList_mn.ReadOnly = true;
            this.gridList_mn.RowHeadersVisible = false;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gridList_mn.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.gridList_mn.RowTemplate.Height = 23;
            this.gridList_mn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridList_mn.Size = new System.Drawing.Size(511, 126);
            this.gridList_mn.TabIndex = 21;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "PBillNo";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn1.HeaderText = "单据编号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "mpayname";
            this.dataGridViewTextBoxColumn2.HeaderText = "支付方式";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 110;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "POS_PayJe";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = null;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn3.HeaderText = "金额";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 90;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "PPOSTime";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.Format = "G";
            dataGridViewCellStyle12.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn4.HeaderText = "时间";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 170;
            // 
            // lbl_msg1
            // 
            this.lbl_msg1.AutoSize = true;
            this.lbl_msg1.BackColor = System.Drawing.Color.White;
            this.lbl_msg1.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_msg1.ForeColor = System.Drawing.Color.Red;
            this.lbl_msg1.Location = new System.Drawing.Point(514, 386);
            this.lbl_msg1.Name = "lbl_msg1";
            this.lbl_msg1.Size = new System.Drawing.Size(93, 20);
            this.lbl_msg1.TabIndex = 30;
            this.lbl_msg1.Text = "请扫描！";
            this.lbl_msg1.Visible = false;
            // 
            // txt_Msg
            // 
            this.txt_Msg.BackColor = System.Drawing.Color.White;
            this.txt_Msg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Msg.Enabled = false;
            this.txt_Msg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_Msg.Location = new System.Drawing.Point(514, 416);
            this.txt_Msg.MaxLength = 30;
            this.txt_Msg.Multiline = true;
            this.txt_Msg.Name = "txt_Msg";
            this.txt_Msg.ReadOnly = true;
            this.txt_Msg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_Msg.Size = new System.Drawing.Size(408, 56);
            this.txt_Msg.TabIndex = 38;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(266, 415);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(116, 37);
            this.button1.TabIndex = 39;
            this.button1.Text = "\u007F确认";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(382, 415);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(116, 37);
            this.button2.TabIndex = 40;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frmMobilePay_PAReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(250)))), ((int)(((byte)(230)))));
            this.ClientSize = new System.Drawing.Size(921, 376);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txt_Msg);
            this.Controls.Add(this.lbl_msg1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gridList_mn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridList);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.txtSendKey);
            this.Controls.Add(this.ksKeyBoard1);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMobilePay_PAReturn";
            this.ShowInTaskbar = false;
            this.Text = "退货及移动支付原单退款";
            this.Load += new System.EventHandler(this.frmPrintBill_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMobilePay_Return_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridList_mn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binList_mn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
