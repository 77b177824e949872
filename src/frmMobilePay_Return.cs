/*
 * Reverses a finished POS sale, identified by its internal ID, by refunding each of its payments
 * and then writing a negated return receipt. On load the form starts the payment client chosen by
 * SysVar.mbPay_type; the client is kept in a shared SysVar field, so it is created once and
 * reused. LoadData then splits the sale's payments into mobile rows (payment index 8 or 9) and
 * other rows, shown in two grids. Enter or DoOK reloads with the typed key and refuses a sale
 * already returned. It then refunds the mobile rows through the native cashier call or the chosen
 * SDK, returns member stored value, and only then saves and prints the return receipt. Any failing
 * step shows a message and returns before the next one runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using Model;
using BaseLib;
using KSSecurity;
using TPaySDK;
using TPaySDK.LFT;
using Newtonsoft.Json;
using System.Runtime.InteropServices;

namespace POS
{
    public partial class frmMobilePay_Return : BaseForm
    {
        /// <summary>
        /// Native cashier entry point. The request JSON goes in as ANSI characters, and the reply
        /// is written into a byte buffer the caller allocates; SetUnitPay passes 4096 bytes and
        /// decodes them as UTF-8.
        /// </summary>
        [DllImport("HuiyiCashierPos.dll", EntryPoint = "HYBankCashier", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int HYBankCashier(char[] request, byte[] response);

        /// <summary>
        /// Last refund result seen by SetPaySDK. It is overwritten for each row, so after several
        /// rows it holds the last one attempted.
        /// </summary>
        public TPaySDK.PayResult Result { get; private set; }

        /// <summary>
        /// Mobile-payment rows of the sale, which DoOK refunds; the Enter handler treats null as
        /// not yet loaded.
        /// </summary>
        DataTable dtList_mp = null;
        /// <summary>
        /// Rows paid by any other payment index; they are shown for reference and used to prefill
        /// the key box.
        /// </summary>
        DataTable dtList_mn = null;
        /// <summary>
        /// Internal ID of the sale being returned; every query in the form filters on it.
        /// </summary>
        int mKInterID = 0;
        /// <summary>
        /// Set while a refund request is outstanding. SetPaySDK refuses to start while it is set,
        /// and each refund path clears it in finally.
        /// </summary>
        bool isSendPay = false;

        /// <summary>
        /// Refund order number that SetPosDataSave writes into the return receipt's POS_POSID.
        /// SetPaySDK builds it per row and SetPaySDK_XJL takes it from the SDK, so the last
        /// refunded row decides the stored value.
        /// </summary>
        string sRetOrderNo = "";  //Y流水号
        /// <summary>
        /// Pay type handed to the SDK; SetPaySDK sets it from each row's payment index before the
        /// call.
        /// </summary>
        PayType paytype = PayType.WXTKQD;


        /// <summary>
        /// Only stores the sale ID; the clients start and the data loads in the Load handler.
        /// </summary>
        public frmMobilePay_Return(int iKInterID)
        {
            mKInterID = iKInterID;
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted T-SQL literal, e.g. a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Starts the client for the configured type, then loads with an empty key. Types 1 to 3
        /// share TPay, 6 and 7 share the web client, 8 and 9 both start XPaySDK2, and any other
        /// value starts nothing. With the empty key, types 1 to 4 and 8 list mobile rows only when
        /// some payment of the sale has an empty POS_Trace or POS_POSID, so the mobile grid usually
        /// fills only after a key is entered.
        /// </summary>
        private void frmPrintBill_Load(object sender, EventArgs e)
        {
            switch (SysVar.mbPay_type)
            {
                case 1:  //旺POS交易码
                case 2:  //付呗
                case 3:  //好哒
                    StartWosai_10();
                    break;

                case 4:  //收钱吧POS
                    StartWosai_20();
                    break;

                case 5:  //XJL POS
                    StartCash_XJL();
                    break;
                case 6:  //收钱吧POS获取公私钥对
                case 7:  //收钱吧WebApi
                    StartWosai_WebAPI(0);
                    break;

                case 8:  //XJL POS(汇宜退款）
                case 9:  //XJL POS(汇宜退款）+WebApi
                    A_StartCash_XJL2(9);
                    break;
            }
            LoadData("");
        }

        /// <summary>
        /// Creates and starts the shared XPaySDK2 client only when none exists yet, so reopening
        /// the form reuses the running client. A failure is shown, and the form still opens.
        /// </summary>
        private void A_StartCash_XJL2(int iPayType)
        {
            if (SysVar.XPay2 == null)
            {
                try
                {
                    SysVar.XPay2 = new XPaySDK2(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                    SysVar.XPay2.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same create-once pattern for the TPay client, built from the store, app ID and app key
        /// settings; isUI is cleared before Start.
        /// </summary>
        private void StartWosai_10()
        {
            if (SysVar.pay == null)
            {
                try
                {
                    SysVar.pay = new TPay(SysVar.mbPay_storeid, SysVar.mbPay_appid, SysVar.mbPay_appkey);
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
        /// Same create-once pattern for TPay2, built from SysVar.mbPay_endor_sn, mbPay_vendor_key
        /// and mbPay_activate_code.
        /// </summary>
        private void StartWosai_20()
        {
            if (SysVar.pay2 == null)
            {
                try
                {
                    SysVar.pay2 = new TPay2(SysVar.mbPay_endor_sn, SysVar.mbPay_vendor_key, SysVar.mbPay_activate_code);
                    SysVar.pay2.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern for the XPaySDK client used by type 5, built from SysVar.mFPay_XJL_Code and
        /// mFPay_XJL_Key.
        /// </summary>
        private void StartCash_XJL()
        {
            if (SysVar.XPay == null)
            {
                try
                {
                    SysVar.XPay = new XPaySDK(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                    SysVar.XPay.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Same pattern for the WoSai_WebPay client of types 6 and 7; StartupPath is set to the
        /// application folder with a trailing backslash before Start.
        /// </summary>
        private void StartWosai_WebAPI(int iPayType)
        {
            if (SysVar.pay_web == null)
            {
                try
                {
                    SysVar.pay_web = new WoSai_WebPay(SysVar.mbPay_endor_sn, SysVar.mbPay_vendor_key, SysVar.mbPay_activate_code, SysVar.mbPay_WebAPI_Http);
                    SysVar.pay_web.StartupPath = AppDomain.CurrentDomain.BaseDirectory + "\\";
                    SysVar.pay_web.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// Fills both grids for the sale. FMinutes is the configured refund window in minutes minus
        /// the minutes since the sale: with a 30-minute window, a sale 12 minutes old gives 18 and
        /// one 40 minutes old gives -10. FMPayRtTime carries the window itself, and DoOK and
        /// A_SetMemberRefund treat 0 as no limit. Mobile rows need a positive amount and payment
        /// index 8 or 9; the key filters them only for some types.
        /// </summary>
        private void LoadData(string mPOS_Trace)
        {
            // IsNull turns a missing window into 0, which disables the time limit.
            string sqlpos = @"Declare @mFMPayRtTime int
                        Select @mFMPayRtTime = IsNull(mFMPayRtTime,0) FROM Parameter_Pos
                        SELECT a.MInterID, b.mpayindex, a.POS_Refno, a.POS_Trace, a.POS_POSID, a.POS_CardType, b.mpayname, 
                        a.POS_PayJe, c.PPOSTime,@mFMPayRtTime - DATEDIFF(minute, c.PPOSTime, Getdate()) as FMinutes,
                        c.PBillNo,@mFMPayRtTime as FMPayRtTime
                        FROM dbo.Pr_PosPay AS a INNER JOIN
	                        dbo.PayTypeInfo AS b ON a.POS_PayID = b.mpayid INNER JOIN
	                        dbo.Pr_PosK AS c ON a.MInterID = c.KInterID";
            //Sql言语
            string strSql = "";
            switch (SysVar.mbPay_type)
            {
                case 1:  //旺POS交易码
                case 2:  //付呗
                case 3:  //好哒
                case 4:  //收钱吧POS
                case 8:  //XJL POS(汇宜退款）
                    // These types require the key to match the POS_Trace or POS_POSID of some
                    // payment of this sale. A key that matches none empties the mobile list, and
                    // DoOK then compares that against the real count.
                    strSql = sqlpos + string.Format(@" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID ={0} 
                        and (a.MInterID in (Select MInterID from Pr_PosPay where POS_Trace ='{1}' or POS_POSID = '{1}'))", mKInterID, SqlText(mPOS_Trace));
                    break;

                case 5:  //XJL POS
                case 9:  //XJL POS(汇宜退款）+WebApi
                    // These types ignore the key and list every positive mobile payment of the
                    // sale.
                    strSql = sqlpos + string.Format(" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID={0}", mKInterID);
                    break;

                case 6:  //收钱吧-WebApi
                case 7:  //收钱吧WebApi
                    strSql = sqlpos + string.Format(" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID ={0}", mKInterID);
                    break;

                default:
                    strSql = sqlpos + string.Format(" Where (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID ={0}", mKInterID);
                    break;

            }

            // Each load replaces the bound table with a fresh one.
            dtList_mp = DataHelperLocal.GetDataTable(strSql);
            binList.DataSource = dtList_mp;

            //其它方式退款
            strSql = sqlpos + string.Format(" Where (b.mpayindex <> 8) and (b.mpayindex <> 9) and a.MInterID={0}", mKInterID);
            // Other payments have no amount filter, so zero or negative rows appear here too.
            dtList_mn = DataHelperLocal.GetDataTable(strSql);
            binList_mn.DataSource = dtList_mn;

            // Prefills the key only while the box is empty, so a typed key survives reloads. For
            // key-filtered types, this first POS_Refno becomes the lookup key on the next Enter.
            if (txtSendKey.Text == "" && dtList_mn.Rows.Count > 0)
            {
                txtSendKey.Text = CommFunc.ConvertDBNullToString(dtList_mn.Rows[0]["POS_Refno"]);
            }
        }

        /// <summary>
        /// 设置会员退费返回
        /// </summary>
        /// <returns></returns>
        public bool A_SetMemberRefund(int mKInterID, int mRefundType, ref string sPOS_Refno)
        {
            
            // Member stored-value rows are the payments with FPayIndex 1, joined to the member,
            // shift and sale header; placeholders {1} to {4} copy the current link type, user,
            // stock and identity into each row.
            string sqlpos = @"Declare @mFMPayRtTime int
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
            // Placeholder {0} is the sale ID. Only the identity string is quoted, so it alone goes
            // through SqlText.
            sqlpos = string.Format(sqlpos, mKInterID, SysVar.mVIP_LinkType, SysVar.iUserID, SysVar.iStockID, SqlText(SysVar.sFIdentify));
            DataTable dt_Member = DataHelperLocal.GetDataTable(sqlpos);

            // A sale with no member payment has nothing to return here, so the method reports
            // success and DoOK continues.
            if (dt_Member.Rows.Count == 0) return true;

            // Link types 3 and 5 need the sale uploaded first. A zero hClassID stops the return,
            // and a sale whose K_UpBz is not set is sent by A_UpPosData_One. A positive result is
            // stored as FHeaQ_InterID with K_UpBz set to 1; any other result stops the return.
            if (SysVar.mVIP_LinkType == 3 || SysVar.mVIP_LinkType == 5)
            {
                if (CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["hClassID"]) == 0)
                {
                    MessageBox.Show("当班数据未上传，不能退单（提示：请交换数据后退单)。","提示");
                    return false;
                }

                if (!CommFunc.ConvertDBNullToBool(dt_Member.Rows[0]["K_UpBz"]))
                {
                    frmDataExchange fm2 = new frmDataExchange();
                    int hKInterID = CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["KInterID"]);
                    int hClassID = CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["hClassID"]);
                    int iInterID = fm2.A_UpPosData_One(hKInterID, hClassID);
                    if (iInterID > 0)
                    {
                        sqlpos = "Update Pr_PosK Set K_UpBz = 1,FHeaQ_InterID = " + iInterID.ToString() + " where KInterID = " + hKInterID.ToString();
                        DataHelperLocal.ExecuteSQL(sqlpos);
                    }
                    else
                    {
                        MessageBox.Show("源单数据未上传，不能退单（提示：请尝试交换数据后退单)。", "提示");
                        return false;
                    }

                }
            }

            // Same window rule as for mobile refunds: proceed while minutes remain or when the
            // window is 0.
            if (CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["FMinutes"]) > 0 || CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["FMPayRtTime"]) == 0)
            {
                int mMemberID = CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["FMemberID"]);
                // Reads the member card from the remote service and requires CardState 0; if no
                // row comes back, the refund stops.
                sqlpos = string.Format("SELECT VIP_InterID, mSpareJe,FAmountStr,FVIP_Type FROM dbo.VIP_UserInfo Where CardState = 0 and VIP_InterID ={0}", mMemberID);
                DataTable dt = RmoWebService.GetPosDataTableBySql(sqlpos);
                if (dt == null || dt.Rows.Count == 0)
                {
                    string strInfo = "会员储值卡不存在！";
                    MessageBox.Show(strInfo, "提示");
                    return false;
                }

                DataRow dr = dt.Rows[0];
                // sp_cy is the paid amount negated, and the new balance adds it back. A balance of
                // 50 and a payment of 20 give sp_cy -20 and sum_my_cy 70, which is encrypted for
                // FAmountStr.
                decimal my_cy = CommFunc.ConvertDBNullToDecimal(dr["mSpareJe"]);
                decimal sp_cy = (-CommFunc.ConvertDBNullToDecimal(dt_Member.Rows[0]["FAmount"]));
                string mFBillNo = CommFunc.ConvertDBNullToString(dt_Member.Rows[0]["FBillNo"]);
                decimal sum_my_cy = my_cy - sp_cy;
                string FAmountStr = Security.Encrypt(sum_my_cy.ToString());

                string FTkh = "13558662265825236521552";
                // POS_Refno is sent as FQRCode and POS_Trace as FRefundNo; the trace also goes
                // back through sPOS_Refno for SetPosDataSave.
                FTkh = CommFunc.ConvertDBNullToString(dt_Member.Rows[0]["POS_Refno"]);
                string FTkh2 = CommFunc.ConvertDBNullToString(dt_Member.Rows[0]["POS_Trace"]);

                sPOS_Refno = FTkh2;

                // A SELECT without FROM builds a one-row data set of refund fields. FAmount and
                // FRealAmount carry the negative sp_cy, FDataType is -1, and {15} fills FEntryID
                // from FVIP_SpareJeID, the last format argument.
                sqlpos = @"Select {0} as FUserID,{1} as FClassID,{2} as FStockID,{3} as FMemberID,{4} as FAmount,{5} as FRealAmount,
'{6}' as FAmountStr,0 as FQty,0 as FRealQty,0 as FBillAmount,0 as FPaymentID,0 as FGoodsID,-1 as FDataType,'{7}' as FBillNo,{8} as FLinkType,
'{9}' as FIdentify,{15} as FEntryID,{10} as FPosClassID,'{11}' as FQRCode,'{12}' as FRefundNo,{13} as FRefundType,{14} as FPosItemID"; 
                sqlpos = string.Format(sqlpos, SysVar.iUserID, SysVar.iClassID, SysVar.iStockID, mMemberID, sp_cy, sp_cy, SqlText(FAmountStr), SqlText(mFBillNo), SysVar.mVIP_LinkType, SqlText(SysVar.sFIdentify),
                    SysFunction.GetHeaQClassID(SysVar.iClassID), SqlText(FTkh), SqlText(FTkh2), mRefundType, SysVar.iClientPosID,CommFunc.ConvertDBNullToInt32(dt_Member.Rows[0]["FVIP_SpareJeID"]));

                DataSet ds_MemberConsumption = DataHelperLocal.GetDataSet(sqlpos);

                //提交交易
                DataTable dt_Results = RmoWebService.SetMemberRefund(ds_MemberConsumption);

                // Success needs a result row with a positive KInterID; otherwise FMessage is
                // shown, and DoOK stops before saving.
                if (dt_Results == null || dt_Results.Rows.Count < 1)
                {
                    MessageBox.Show("会员退费返回失败，请查明原因！");
                    return false;
                }
                if (!(CommFunc.ConvertDBNullToInt32(dt_Results.Rows[0]["KInterID"]) > 0))
                {
                    sqlpos = CommFunc.ConvertDBNullToString(dt_Results.Rows[0]["FMessage"]);
                    MessageBox.Show("会员退费返回失败，原因：！" + sqlpos);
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
        /// Runs the whole return. It reloads with the current key first, so the refunds use the
        /// rows the key selects at this moment, not the grids already on screen.
        /// </summary>
        public override void DoOK()
        {
            LoadData(txtSendKey.Text);
            if (dtList_mp.Rows.Count == 0 && dtList_mn.Rows.Count == 0)
            {
                MessageBox.Show("该单号的数据不存在！");
                return;
            }

            // SetPosDataSave puts the source sale ID into FSourceInterID of each return receipt,
            // so any row pointing at this sale means it was already returned.
            string strSql = string.Format(@"SELECT KInterID FROM Pr_PosK WHERE (FSourceInterID = {0})", mKInterID);
            DataTable dt = DataHelperLocal.GetDataTable(strSql);
            if (dt.Rows.Count > 0)
            {
                MessageBox.Show("该单号已退单，不能重复退单！");
                return;
            }

            // For providers 1-4 and 8 a key that names no mobile payment lists none, so a receipt
            // paid by mobile is refused rather than reversed without its refund.
            strSql = @"SELECT count(*) FROM dbo.Pr_PosPay AS a INNER JOIN dbo.PayTypeInfo AS b ON a.POS_PayID = b.mpayid
                WHERE (a.POS_PayJe > 0) and ((b.mpayindex = 8) OR (b.mpayindex = 9)) and a.MInterID = @MInterID";
            if (dtList_mp.Rows.Count == 0 && CommFunc.ConvertDBNullToInt32(DataHelperLocal.GetDataTable(strSql, new SqlParameter[] { new SqlParameter("@MInterID", mKInterID) }).Rows[0][0]) > 0)
            {
                MessageBox.Show("未查询到移动支付订单");
                return;
            }

            //XJL POS（汇宜退款）
            if (SysVar.mbPay_type == 8)
            {
                // For type 8, payments with FPayIndex 2 go through SetUnitPay with code 904 first;
                // the mobile rows follow later with 907.
                strSql = @"SELECT b.PBillNo as FBillNo, a.POS_PayJe, a.POS_Refno
                    FROM dbo.Pr_PosPay AS a INNER JOIN
                      dbo.Pr_PosK AS b ON a.MInterID = b.KInterID
                    WHERE (b.KInterID = {0}) AND (a.FPayIndex = 2)";
                strSql = string.Format(strSql, mKInterID);
                DataTable dt_BankPos = DataHelperLocal.GetDataTable(strSql);

                if (dt_BankPos.Rows.Count > 0)
                {
                    if (!SetUnitPay(dt_BankPos, "904"))
                    {
                        MessageBox.Show("移动支付退单失败，请检查！");
                        return;
                    }
                }
            }

            //移动支付退货
            if (dtList_mp.Rows.Count > 0)
            {
                // All rows share the sale's PPOSTime, so the first row's FMinutes stands for the
                // whole list.
                if (CommFunc.ConvertDBNullToInt32(dtList_mp.Rows[0]["FMinutes"]) > 0 || CommFunc.ConvertDBNullToInt32(dtList_mp.Rows[0]["FMPayRtTime"]) == 0)
                {
                    // Type 8 sends the mobile rows through the native cashier call; the other
                    // types go through SetPaySDK and its SDK clients.
                    if (SysVar.mbPay_type == 8)
                    {
                        if (!SetUnitPay(dtList_mp, "907"))
                        {
                            MessageBox.Show("移动支付退单失败，请检查！");
                            return;
                        }
                    }
                    else
                    {
                        if (!SetPaySDK(dtList_mp))  
                        {
                            MessageBox.Show("移动支付退单失败，请检查！");
                            return;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("有移动支付的单据，必须在规定时间内退单！");
                    return;
                }
            }

            //会员退费
            string sPOS_Refno = "";
            // The member funds are returned after the bank and mobile refunds, so a declined
            // refund leaves the stored value untouched. A later failure returns without saving a
            // return receipt.
            if (!A_SetMemberRefund(mKInterID, 1, ref sPOS_Refno)) return;

            //保存退单数据
            string strRetNo = SetPosDataSave(mKInterID, sPOS_Refno);
            // An empty number means the batch returned no row or failed. A non-empty one prints
            // the return receipt and closes the form with OK.
            if (strRetNo != "")
            {
                SysPrint oPrint = new SysPrint();
                oPrint.setPrinDataPos(strRetNo, false);
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("生成退单失败，请查明原因！");
            }

        }




        /// <summary>
        /// Extracts the JSON object from a reply, taking the text from the first '{' to the first
        /// '}'. A flat reply such as xx{"resp_cd":"00"} followed by zero bytes yields
        /// {"resp_cd":"00"}. A reply lacking either brace makes Substring throw, and that or any
        /// JSON error returns null.
        /// </summary>
        private Hashtable GetResponseList(string response)
        {
            try{
                int iStartPos = response.IndexOf('{');
                int iEndPos = response.IndexOf('}');
                string JsonResult = response.Substring(iStartPos, (iEndPos - iStartPos + 1));
                Hashtable rtn = JsonConvert.DeserializeObject<Hashtable>(JsonResult);
                return rtn;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 移动支付退单
        /// </summary>
        /// <param name="dt_BankPos"></param>
        /// <returns></returns>
        private bool SetUnitPay(DataTable dt_BankPos, string tran_cd)
        {
            string JsonData = "";

            try
            {
                // Each row is refunded in turn; the first that fails stops the rest.
                foreach (DataRow dr_BankPos in dt_BankPos.Rows)
                {
                    string FAmount = CommFunc.ConvertDBNullToString(dr_BankPos["POS_PayJe"]);
                    int FAmountInt = (int)(SysFunction.ConvertToDecimal(FAmount) * 100);

                    char[] request = new char[4096];
                    byte[] response = new byte[4096];
                    JsonData = "{\"tran_cd\":\""+tran_cd+"\",\"tran_amt\":\"" + FAmountInt.ToString() + "\",\"orig_sys_order_id\":\"" + CommFunc.ConvertDBNullToString(dr_BankPos["POS_Refno"]) + "\"}";
                    request = JsonData.ToCharArray();
                    HYBankCashier(request, response);
                    // The whole 4096-byte buffer is decoded, trailing zero bytes included;
                    // GetResponseList cuts out the object between the braces.
                    string JsonResult = System.Text.Encoding.UTF8.GetString(response);
                    Hashtable strResponse = GetResponseList(JsonResult);

                    if (strResponse == null)
                    {
                        string sMsg = "支付失败。返回异常。";
                        MessageBox.Show(sMsg);
                        return false;
                    }
                    else if(CommFunc.ConvertDBNullToString(strResponse["resp_cd"]) == "00")
                    {
                        SysFunction.WriteServiceLog("1010", JsonData, JsonResult, 1);
                    }
                    else
                    {
                        string sMsg = "支付失败。错误为：" + CommFunc.ConvertDBNullToString(strResponse["resp_msg"]);
                        SysFunction.WriteServiceLog("1010", JsonData, JsonResult, 0);
                        MessageBox.Show(sMsg);
                        return false;
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                // An exception from the call or the parsing is shown, then logged with code 1
                // together with the request that was being sent.
                MessageBox.Show(ex.Message);
                SysFunction.WriteServiceLog("1", JsonData, ex.Message, 0);
                return false;
            }
        }



        /// <summary>
        /// 保存退单数据
        /// </summary>
        /// <param name="iKInterID"></param>
        /// <param name="sPOS_Refno"></param>
        /// <returns></returns>
        private string SetPosDataSave(int iKInterID, string sPOS_Refno)
        {
            string sRet = "";

            try
            {
                SysFunction oSysFunction = new SysFunction();
                int MaxID = oSysFunction.GetMaxID("Pr_PosK", "KInterID");
                SysMemberService oSys_MemberService = new SysMemberService();
                // Member points are returned before the insert, and the call's result goes into
                // FIntegralFlag of the return header.
                int iVIP_IntRef = oSys_MemberService.SetMemberIntRef(iKInterID);    //会员积分返回接口
                string sqlpos = @"Declare @hKinterID int
                Declare @MaxID int Set @hKinterID = {0} Set @MaxID = {1}
                Insert into dbo.Pr_PosK(KInterID, PBillNo, PAmount, PRealAmount, PDiscount, PDisAmount, PReduceAmount, PPayAmount, PChangeAmount,
                PPOSDate, PPOSTime, PStID, mczyID, mywyID,mposID, mVIP_ID, mClassID, mClassInfoID, mPayTypeID, POSreck_Year, POSreck_Month, 
                POSreckon_bz, DayReckon_bz, VIP_Integral, FHeaQ_InterID, FSourceInterID, K_UpBz,FBatchID,FIntegralFlag,FUpLoadFlag,mobile,vipName)
                SELECT @MaxID as KInterID, PBillNo+'Rt' as PBillNo, -PAmount as PAmount, -PRealAmount as PRealAmount, PDiscount, -PDisAmount as PDisAmount, 
                -PReduceAmount as PReduceAmount, -PPayAmount as PPayAmount, 0 as PChangeAmount,convert(varchar(10),Getdate(),120) as PPOSDate,
                Getdate() as PPOSTime, PStID, {2} as mczyID, mywyID, mposID, mVIP_ID,{3} as mClassID, mClassInfoID, mPayTypeID, POSreck_Year, 
                POSreck_Month, POSreckon_bz, DayReckon_bz,-VIP_Integral as VIP_Integral,0 as FHeaQ_InterID, KInterID as FSourceInterID,0 as K_UpBz,FBatchID,
                {5} as FIntegralFlag,0 as FUpLoadFlag,mobile,vipName FROM dbo.Pr_PosK where KInterID = @hKinterID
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
                sqlpos = string.Format(sqlpos, iKInterID, MaxID, SysVar.iUserID, SysVar.iClassID, SqlText(sRetOrderNo), iVIP_IntRef, SqlText(sPOS_Refno));
                DataTable dt = DataHelperLocal.GetDataTable(sqlpos);

                if (dt.Rows.Count > 0)
                {
                    sRet = CommFunc.ConvertDBNullToString(dt.Rows[0]["PBillNo"]);
                    MessageBox.Show("退单成功！");
                }

                return sRet;
            }
            catch (Exception ex)
            {
                // Any error shows its message and returns an empty string, which DoOK reports as a
                // failed return.
                MessageBox.Show("错误：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <returns></returns>
        private bool SetPaySDK(System.Data.DataTable dt)
        {
            if (isSendPay) return false;
            bool bRet = false;
            int iNo = 1;

            if (SysVar.mbPay_type == 0) return true;

            //退款循环执行
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                // The original POS_Trace, passed to every SDK as the order to refund.
                string hBillCode = CommFunc.ConvertDBNullToString(dr["POS_Trace"]);

                //移动支付类型
                if (SysVar.mbPay_type == 5)  //XJL POS
                {
                    bRet = SetPaySDK_XJL(hBillCode, dr);
                    if (!bRet) break;
                    continue;
                }

                string sPayType = "微信退款";
                // Index 8 selects PayType.Alipay. Index 9 selects PayType.WeChat for type 4 and
                // PayType.WXTKQD otherwise, and sPayType only feeds the log text.
                if (CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 8)
                {
                    sPayType = "支付宝退款";
                    paytype = PayType.Alipay;
                }
                else if (CommFunc.ConvertDBNullToInt32(dr["mpayindex"]) == 9)
                {
                    if (SysVar.mbPay_type == 4)
                    {
                        sPayType = "微信退款";
                        paytype = PayType.WeChat;
                    }
                    else
                    {
                        sPayType = "微信退款";
                        paytype = PayType.WXTKQD;
                    }

                }

                lbl_msg1.Text = "提示：正在处理,请稍候........";
                // Clears the shared result before the call; the flag then blocks reentry until
                // finally.
                SysClass.SetPayResultNull();
                isSendPay = true;
                string sTxt = sPayType + ",商户单号[" + CommFunc.ConvertDBNullToString(dr["POS_Trace"]) + "]，退款金额[" + CommFunc.ConvertDBNullToString(dr["POS_PayJe"]) + "]";
                // The returned log ID ties every later log entry of this row to this opening
                // entry.
                int iWxPayID = SysFunction.WriteWxPayLog(sTxt, 0, 0, false);
                try
                {
                    PayParam PayParameter = new PayParam();
                    PayParameter.Mark = "";
                    PayParameter.OrderCode = hBillCode;
                    PayParameter.Operator = "p1";
                    PayParameter.type = paytype;
                    PayParameter.Shopid = SysVar.mbPay_shopid;
                    // Amount in cents. Convert.ToInt32 rounds to nearest with ties to even, so
                    // 12.345 becomes 1234 and 12.355 becomes 1236.
                    PayParameter.Amount = (System.Int64)(Convert.ToInt32(CommFunc.ConvertDBNullToDecimal(dr["POS_PayJe"]) * 100));
                    PayParameter.PayCode = "";

                    sRetOrderNo = CommFunc.ConvertDBNullToString(dr["POS_Refno"]) + "R" + iNo.ToString();
                    string sRetOrderNo2 = CommFunc.ConvertDBNullToString(dr["PBillNo"]) + "R" + iNo.ToString();
                    PayResult PayResultModel = new PayResult();

                    try
                    {
                        // Types 6 and 7 pass sRetOrderNo in both number positions, while type 4
                        // passes sRetOrderNo2, built from PBillNo, as the third argument. Type 9
                        // fills only isSuccess through SetPaySDK_XJL2.
                        switch (SysVar.mbPay_type)
                        {
                            case 1:
                            case 2:
                            case 3:
                                SysVar.pay.RefundCreate(hBillCode, paytype, PayParameter.Amount, ref PayResultModel);
                                break;

                            case 4:
                                SysVar.pay2.RefundCreate(sRetOrderNo, hBillCode, sRetOrderNo2, paytype, PayParameter.Amount, "1001", ref PayResultModel);
                                break;

                            case 6:  //收钱吧
                            case 7:  //收钱吧WebApi
                                SysVar.pay_web.RefundCreate(sRetOrderNo, hBillCode, sRetOrderNo, paytype, PayParameter.Amount, "1001", ref PayResultModel);
                                break;

                            case 9:  //XJL+WebApi
                                PayResultModel.isSuccess = SetPaySDK_XJL2(hBillCode, dr);
                                break;
                        }

                        SysFunction.WriteWxPayLog(PayResultModel.Result_Text, 1, iWxPayID, PayResultModel.isSuccess);
                    }
                    catch
                    {
                        // An SDK exception counts as a failed refund and is reported with whatever
                        // Error_Text the model holds.
                        PayResultModel.isSuccess = false;
                        lbl_msg1.Text = "错误：" + PayResultModel.Error_Text;
                        txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                        SysFunction.WriteWxPayLog(PayResultModel.Result_Text, 1, iWxPayID, PayResultModel.isSuccess);
                    }

                    Result = PayResultModel;
                    if (PayResultModel.isSuccess)
                    {
                        string sMsg2 = "退款成功，商户单号：" + sRetOrderNo + ";零售单号：" + CommFunc.ConvertDBNullToString(dr["PBillNo"]);
                        SysFunction.WriteWxPayLog(sMsg2, 1, iWxPayID, PayResultModel.isSuccess);
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // Zero characters are stripped from the SDK error text before it is shown
                        // and appended to the running message box.
                        lbl_msg1.Text = "返回失败：" + PayResultModel.Error_Text.Replace("\0", "");
                        txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                        SysFunction.WriteWxPayLog(lbl_msg1.Text.Replace("\0", ""), 1, iWxPayID, PayResultModel.isSuccess);

                    }

                    bRet = PayResultModel.isSuccess;
                }
                catch (Exception ex)
                {
                    lbl_msg1.Text = "错误：" + ex.Message.Replace("\0", "");
                    txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                    SysFunction.WriteWxPayLog(lbl_msg1.Text, 1, iWxPayID, false);
                    bRet = false;
                }
                finally
                {
                    isSendPay = false;
                }
                // A row that is not refunded stops the rest, and the refund reports failure.
                if (!bRet) break;

                iNo++;
            }

            return bRet;
        }

        /// <summary>
        /// Refunds one row through XPaySDK2 for type 9. The refund number is Re plus the original
        /// trace, so T9 becomes ReT9. The amount is sent as text with at most two decimals: 12.50
        /// becomes 12.5, and 12 stays 12. Only Result_XJL.Success decides the outcome; errors go to
        /// the label and the message box.
        /// </summary>
        private bool SetPaySDK_XJL2(string hBillCode, DataRow dr)
        {
            bool bRet = false;
            string sPayType = "移动支付微信";

            lbl_msg1.Text = "提示：正在处理,请稍候........";
            TPaySDK.LFT.Result Result_XJL = null;
            isSendPay = true;
            string sTxt = sPayType + ",商户单号[" + CommFunc.ConvertDBNullToString(dr["POS_Trace"]) + "]，退款金额[" + CommFunc.ConvertDBNullToString(dr["POS_PayJe"]) + "]";
            int iWxPayID = SysFunction.WriteWxPayLog(sTxt, 0, 0, false);

            try
            {
                SysVar.XPay2.RefundCreate(hBillCode, "Re" + hBillCode, CommFunc.ConvertDBNullToDecimal(dr["POS_PayJe"]).ToString("0.##"), ref Result_XJL);

                if (Result_XJL.Success)
                {
                    bRet = true;
                    string sMsg2 = "退款成功，商户单号：" + sRetOrderNo + ";零售单号：" + CommFunc.ConvertDBNullToString(dr["PBillNo"]);
                    SysFunction.WriteWxPayLog(sMsg2, 1, iWxPayID, true);
                    DialogResult = DialogResult.OK;

                }
                else
                {
                    lbl_msg1.Text = "返回失败：" + Result_XJL.err_msg.Replace("\0", "");
                    txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                    SysFunction.WriteWxPayLog(Result_XJL.err_msg, 1, iWxPayID, Result_XJL.Success);
                }

            }
            catch (Exception ex)
            {
                lbl_msg1.Text = "错误：" + ex.Message.Replace("\0", "");
                txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                SysFunction.WriteWxPayLog(lbl_msg1.Text, 1, iWxPayID, false);
                bRet = false;
            }
            finally
            {
                isSendPay = false;
            }


            return bRet;
        }

        /// <summary>
        /// Refunds one row through XPaySDK for type 5 in two steps. RefundCreate requests the
        /// refund, then RefundApproval confirms it with the account settings, the original trace
        /// and the new order number the SDK returned. Both steps must succeed, and a failure at
        /// either shows its err_msg.
        /// </summary>
        private bool SetPaySDK_XJL(string hBillCode, DataRow dr)
        {
            bool bRet = false;
            string sPayType = "移动支付微信";

            lbl_msg1.Text = "提示：正在处理,请稍候........";
            TPaySDK.Result Result_XJL = null;
            isSendPay = true;
            string sTxt = sPayType + ",商户单号[" + CommFunc.ConvertDBNullToString(dr["POS_Trace"]) + "]，退款金额[" + CommFunc.ConvertDBNullToString(dr["POS_PayJe"]) + "]";
            int iWxPayID = SysFunction.WriteWxPayLog(sTxt, 0, 0, false);
            try
            {
                SysVar.XPay.RefundCreate(hBillCode, "退款申请", ref Result_XJL);

                if (Result_XJL.Success)
                {
                    // RefundResults supplies the new order number. The approval request needs it,
                    // and SetPosDataSave later stores it through sRetOrderNo.
                    sRetOrderNo = SysVar.XPay.RefundResults.refundInfo.newOrderNo;
                    //进行退款确认
                    TPaySDK.ApprovalReq apprReq = new TPaySDK.ApprovalReq();
                    apprReq.account = SysVar.mFPay_XJL_Code;
                    apprReq.password = SysVar.mFPay_XJL_Key;
                    apprReq.oldOrderNo = hBillCode;
                    apprReq.newOrderNo = sRetOrderNo;
                    TPaySDK.Result Result2 = null;
                    SysVar.XPay.RefundApproval(apprReq, ref Result2);

                    if (Result2.Success)
                    {
                        bRet = true;
                        string sMsg2 = "退款成功，商户单号：" + sRetOrderNo + ";零售单号：" + CommFunc.ConvertDBNullToString(dr["PBillNo"]);
                        SysFunction.WriteWxPayLog(sMsg2, 1, iWxPayID, true);
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        lbl_msg1.Text = "返回失败：" + Result2.err_msg.Replace("\0", "");
                        txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                        SysFunction.WriteWxPayLog(Result2.err_msg, 1, iWxPayID, Result2.Success);
                    }
                }
                else
                {
                    lbl_msg1.Text = "返回失败：" + Result_XJL.err_msg.Replace("\0", "");
                    txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                    SysFunction.WriteWxPayLog(Result_XJL.err_msg, 1, iWxPayID, Result_XJL.Success);
                }

            }
            catch (Exception ex)
            {
                lbl_msg1.Text = "错误：" + ex.Message.Replace("\0", "");
                txt_Msg.Text = txt_Msg.Text + ";" + lbl_msg1.Text;
                SysFunction.WriteWxPayLog(lbl_msg1.Text, 1, iWxPayID, false);
                bRet = false;
            }
            finally
            {
                isSendPay = false;
            }


            return bRet;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Esc closes
        /// the form. Enter loads only if the mobile list was never loaded and otherwise runs DoOK,
        /// which reloads with the key itself.
        /// </summary>
        private void frmMobilePay_Return_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Escape: //Esc
                    Close();
                    break;

                case (int)Keys.Enter:
                    if (dtList_mp == null)
                    {
                        LoadData(txtSendKey.Text);
                    }
                    else
                    {
                        DoOK();
                    }
                    break;
            }
        }

    }
}
