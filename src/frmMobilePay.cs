/*
 * Charges a scanned customer payment code through whichever gateway SysVar.mbPay_type selects.
 * Load creates the selected provider once and keeps it in SysVar, so DoOK relies on Load having
 * run; type 10 calls PingAnBankService directly and needs no setup. DoOK fills a PayParam, calls
 * the provider, turns each provider's answer into one PayResult and logs the start and the
 * outcome. On success it writes the trace, reference and card type to SysVar and sets DialogResult
 * to OK. On failure it shows the message and reselects the code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;
using Newtonsoft.Json;
using TPaySDK;

namespace POS.MobilePay
{
    /// <summary>
    /// 移动支付（扫顾客付款码）：按 SysVar.mbPay_type 所选的支付接口收款，与退单时的退款接口相同
    /// </summary>
    public partial class frmMobilePay : BaseForm
    {
        /// <summary>支付平台的交易号</summary>
        public string TransactionID { get; set; }
        /// <summary>支付结果（Wosai_No 为交易号）</summary>
        public TPaySDK.PayResult Result { get; set; }

        string mTitle = "";
        decimal mAmount = 0;
        string mBillNo = "";
        int mPayType = 0;
        /// <summary>
        /// Only the type 10 branch reads this; an empty string there means the current time.
        /// </summary>
        string mOrderTime = "";
        DataTable dtGoods = null;
        /// <summary>
        /// True only while a gateway call runs: DoOK sets it just before the call and clears it in
        /// finally, even when the call throws.
        /// </summary>
        bool isSendPay = false;

        /// <summary>
        /// title 付款名称，amount 金额，billNo 单号，payType 付款序号（8 支付宝，9 微信），
        /// extra 下单时间 yyyyMMddHHmmss（空为当前时间），goods 商品明细（可为 null）
        /// </summary>
        public frmMobilePay(string title, string amount, string billNo, int payType, string extra, DataTable goods)
        {
            mTitle = title;
            mAmount = CommFunc.ConvertDBNullToDecimal(amount);
            mBillNo = billNo;
            mPayType = payType;
            mOrderTime = extra;
            dtGoods = goods;
            InitializeComponent();
        }

        private void frmMobilePay_Load(object sender, EventArgs e)
        {
            lblCaption.Text = mTitle;
            lblAmount.Text = "金额：" + mAmount.ToString("0.00");
            // Each provider is created once and kept in SysVar, as the refund forms do.
            try
            {
                // Types 1 to 3 share one TPay, 6 and 7 share one WoSai_WebPay, and 8 and 9 share
                // one XPaySDK2; type 10 and unlisted values create nothing here.
                switch (SysVar.mbPay_type)
                {
                    case 1:  //旺POS交易码
                    case 2:  //付呗
                    case 3:  //好哒
                        if (SysVar.pay == null)
                        {
                            SysVar.pay = new TPay(SysVar.mbPay_storeid, SysVar.mbPay_appid, SysVar.mbPay_appkey);
                            SysVar.pay.isUI = false;
                            SysVar.pay.Start();
                        }
                        break;
                    case 4:  //收钱吧POS
                        if (SysVar.pay2 == null)
                        {
                            SysVar.pay2 = new TPay2(SysVar.mbPay_endor_sn, SysVar.mbPay_vendor_key, SysVar.mbPay_activate_code);
                            SysVar.pay2.Start();
                        }
                        break;
                    case 5:  //XJL POS
                        if (SysVar.XPay == null)
                        {
                            SysVar.XPay = new XPaySDK(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                            SysVar.XPay.Start();
                        }
                        break;
                    case 6:  //收钱吧POS获取公私钥对
                    case 7:  //收钱吧WebApi
                        if (SysVar.pay_web == null)
                        {
                            SysVar.pay_web = new WoSai_WebPay(SysVar.mbPay_endor_sn, SysVar.mbPay_vendor_key, SysVar.mbPay_activate_code, SysVar.mbPay_WebAPI_Http);
                            SysVar.pay_web.StartupPath = AppDomain.CurrentDomain.BaseDirectory + "\\";
                            SysVar.pay_web.Start();
                        }
                        break;
                    case 8:  //XJL POS(汇宜)
                    case 9:  //XJL POS(汇宜)+WebApi
                        if (SysVar.XPay2 == null)
                        {
                            SysVar.XPay2 = new XPaySDK2(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                            SysVar.XPay2.Start();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure only shows a message and the form stays open.
                MessageBox.Show(ex.Message);
            }
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
        }

        //扫码收款
        public override void DoOK()
        {
            // A scanner may send Enter again while the gateway is still answering.
            if (isSendPay) return;
            string sPayCode = txtSendKey.Text.Trim();
            // An empty code is refused before isSendPay is set, so no log entry is written and the
            // guard stays clear.
            if (sPayCode == "")
            {
                lbl_msg1.Text = "请扫描顾客的付款码！";
                return;
            }

            PayParam param = new PayParam();
            // The order subject is the first goods line, when the caller gives the goods.
            param.Mark = (dtGoods != null && dtGoods.Rows.Count > 0) ? CommFunc.ConvertDBNullToString(dtGoods.Rows[0]["mFName"]) : mTitle;
            param.OrderCode = SysFunction.GetMobilePayClientSn(mBillNo);
            param.Operator = SysVar.iUserID.ToString();
            // Only 8 selects Alipay; 9 and every other value are sent as WeChat.
            param.type = mPayType == 8 ? PayType.Alipay : PayType.WeChat;
            param.Shopid = SysVar.mbPay_shopid;
            // The amount goes in fen: 25.80 becomes 2580. Convert.ToInt32 rounds halves to even,
            // so 1.005 × 100 = 100.5 becomes 100, and the value must fit in an Int32.
            param.Amount = (System.Int64)(Convert.ToInt32(mAmount * 100));
            param.PayCode = sPayCode;

            lbl_msg1.Text = "提示：正在处理,请稍候........";
            lbl_msg1.Refresh();
            isSendPay = true;
            string sTxt = mTitle + ",商户单号[" + param.OrderCode + "]，支付金额[" + mAmount.ToString("0.00") + "]";
            // The id returned here goes to the closing WriteWxPayLog call on both the normal path
            // and the exception path.
            int iWxPayID = SysFunction.WriteWxPayLog(sTxt, 0, 0, false);
            PayResult PayResultModel = new PayResult();
            try
            {
                switch (SysVar.mbPay_type)
                {
                    case 1:
                    case 2:
                    case 3:
                        SysVar.pay.Pay(param, ref PayResultModel);
                        break;
                    case 4:
                        SysVar.pay2.Pay(param, ref PayResultModel);
                        break;
                    case 5:
                        {
                            // The XJL SDKs fill their own Result type through the ref argument;
                            // only Success and err_msg are copied, and err_msg serves as both the
                            // error text and the logged text.
                            TPaySDK.Result Result_XJL = null;
                            SysVar.XPay.Pay(param, ref Result_XJL);
                            PayResultModel.isSuccess = Result_XJL.Success;
                            PayResultModel.Error_Text = Result_XJL.err_msg;
                            PayResultModel.Result_Text = Result_XJL.err_msg;
                            break;
                        }
                    case 6:
                    case 7:
                        SysVar.pay_web.Pay(param, ref PayResultModel);
                        break;
                    case 8:
                    case 9:
                        {
                            TPaySDK.LFT.Result Result_XJL = null;
                            SysVar.XPay2.Pay(param, ref Result_XJL);
                            PayResultModel.isSuccess = Result_XJL.Success;
                            PayResultModel.Error_Text = Result_XJL.err_msg;
                            PayResultModel.Result_Text = Result_XJL.err_msg;
                            break;
                        }
                    case 10:
                        {
                            // Ping An takes the bill number and its time as the order; a refund
                            // sends both back (frmMobilePay_PAReturn).
                            string sSendTime = mOrderTime != "" ? mOrderTime : DateTime.Now.ToString("yyyyMMddHHmmss");
                            // The amount is passed in yuan as a decimal here, not in fen as
                            // PayParam.Amount is.
                            PingAnBankService.PAResp res = PingAnBankService.Pay(sPayCode, mAmount, "", mBillNo, sSendTime);
                            // A null or empty Code means success, and the whole response is
                            // serialized to JSON for the log.
                            PayResultModel.isSuccess = string.IsNullOrEmpty(res.Code);
                            PayResultModel.Error_Text = res.Message;
                            PayResultModel.Result_Text = JsonConvert.SerializeObject(res);
                            if (PayResultModel.isSuccess)
                            {
                                // On success the merchant order becomes the bill number itself, so
                                // mPOS_Trace holds mBillNo rather than the generated client
                                // serial.
                                param.OrderCode = mBillNo;
                                PayResultModel.Wosai_No = Convert.ToString(res.Data.BankOrderNo);
                            }
                            break;
                        }
                }
                // If mbPay_type matches no case, no call is made and the new PayResult is logged
                // and checked as it was built.
                SysFunction.WriteWxPayLog(PayResultModel.Result_Text, 1, iWxPayID, PayResultModel.isSuccess);
            }
            catch (Exception ex)
            {
                // Any exception, including the one thrown when Load left the provider null,
                // becomes a failed payment whose text is the exception message.
                PayResultModel.isSuccess = false;
                PayResultModel.Error_Text = ex.Message;
                SysFunction.WriteWxPayLog(ex.Message, 1, iWxPayID, false);
            }
            finally
            {
                isSendPay = false;
            }

            // Result is set whether the payment succeeded or failed.
            Result = PayResultModel;
            if (PayResultModel.isSuccess)
            {
                // The provider's Wosai_No is used when present; the XJL branches never set it, so
                // they use the order code instead.
                TransactionID = string.IsNullOrEmpty(PayResultModel.Wosai_No) ? param.OrderCode : PayResultModel.Wosai_No;
                // The payment row keeps the merchant order (refunded by it) and the provider's number.
                SysVar.mPOS_Trace = param.OrderCode;
                SysVar.mPOS_Refno = TransactionID;
                SysVar.mPOS_CardType = mTitle;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // A null Error_Text is shown as empty, and any NUL characters are removed before
                // display.
                lbl_msg1.Text = "支付失败：" + (PayResultModel.Error_Text ?? "").Replace("\0", "");
                txtSendKey.Focus();
                txtSendKey.SelectAll();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMobilePay_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form handle Esc and Enter before the code box does, and
            // SuppressKeyPress keeps Enter out of the box.
            switch (e.KeyValue)
            {
                case 27: //Esc
                    Close();
                    break;
                case 13:
                    e.SuppressKeyPress = true;
                    DoOK();
                    break;
            }
        }
    }
}
