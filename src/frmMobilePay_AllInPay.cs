/*
 * Takes a mobile payment by scanning the customer's payment code and sending it to the payment
 * client held in SysVar.XPay. That client is created and started on load only while SysVar.XPay is
 * null, so later forms reuse it. DoOK builds a PayParam from the constructor values and the
 * scanned code, logs the request, calls Pay, then logs the result against the request's log id. On
 * success it copies the order code into TransactionID and shared SysVar fields and closes with OK;
 * on failure it shows the error and reselects the code for a rescan.
 */
using System;
using System.Windows.Forms;
using BaseLib;
using TPaySDK;

namespace POS.MobilePay
{
    /// <summary>
    /// 通联支付：扫顾客付款码，经通联接口（SysVar.XPay，商户号 mFPay_XJL_Code）收款
    /// </summary>
    public partial class frmMobilePay_AllInPay : BaseForm
    {
        /// <summary>交易号（商户单号）</summary>
        public string TransactionID { get; set; }

        string mTitle = "";
        decimal mAmount = 0;
        string mBillNo = "";
        int mPayType = 0;

        /// <summary>title 付款名称，amount 金额，billNo 单号，payType 付款序号（8 支付宝，9 微信）</summary>
        public frmMobilePay_AllInPay(string title, string amount, string billNo, int payType)
        {
            mTitle = title;
            // The amount arrives as text and is converted to decimal once here; every later
            // display and the charged amount use this value.
            mAmount = CommFunc.ConvertDBNullToDecimal(amount);
            mBillNo = billNo;
            mPayType = payType;
            InitializeComponent();
        }

        private void frmMobilePay_AllInPay_Load(object sender, EventArgs e)
        {
            lblCaption.Text = "通联支付：" + mTitle;
            lblAmount.Text = "金额：" + mAmount.ToString("0.00");
            if (SysVar.XPay == null)
            {
                try
                {
                    // If construction or Start throws, only a message is shown and the form stays
                    // open, so DoOK's Pay call may still fail and report through its catch.
                    SysVar.XPay = new XPaySDK(SysVar.mFPay_XJL_Code, SysVar.mFPay_XJL_Key);
                    SysVar.XPay.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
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
            // An empty scan stops here before anything is logged or sent.
            if (txtSendKey.Text.Trim() == "")
            {
                lbl_msg1.Text = "请扫描顾客的付款码！";
                return;
            }
            PayParam param = new PayParam();
            param.Mark = mTitle;
            param.OrderCode = SysFunction.GetMobilePayClientSn(mBillNo);
            param.Operator = SysVar.iUserID.ToString();
            // Only payType 8 maps to Alipay; any other value, not just 9, is sent as WeChat.
            param.type = mPayType == 8 ? PayType.Alipay : PayType.WeChat;
            param.Shopid = SysVar.mbPay_shopid;
            // The amount is sent in cents, for example 12.34 becomes 1234.
            param.Amount = (System.Int64)(Convert.ToInt32(mAmount * 100));
            param.PayCode = txtSendKey.Text.Trim();

            lbl_msg1.Text = "提示：正在处理,请稍候........";
            // Repaints the label now, because the Pay call blocks the UI thread until it returns.
            lbl_msg1.Refresh();
            string sTxt = "通联支付," + mTitle + ",商户单号[" + param.OrderCode + "]，支付金额[" + mAmount.ToString("0.00") + "]";
            // The id returned here is passed to the second log call so the result is recorded
            // against this request.
            int iWxPayID = SysFunction.WriteWxPayLog(sTxt, 0, 0, false);
            TPaySDK.Result Result_XJL = null;
            try
            {
                SysVar.XPay.Pay(param, ref Result_XJL);
            }
            catch (Exception ex)
            {
                // An exception becomes a Result carrying its message, so the log and failure
                // display below run the same way as for a declined payment.
                Result_XJL = new TPaySDK.Result();
                Result_XJL.err_msg = ex.Message;
            }
            SysFunction.WriteWxPayLog(Result_XJL.err_msg, 1, iWxPayID, Result_XJL.Success);
            if (Result_XJL.Success)
            {
                TransactionID = param.OrderCode;
                SysVar.mPOS_Trace = param.OrderCode;
                SysVar.mPOS_Refno = param.OrderCode;
                SysVar.mPOS_CardType = mTitle;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The error text may be null or contain NUL characters, so both are cleaned before
                // display.
                lbl_msg1.Text = "支付失败：" + (Result_XJL.err_msg ?? "").Replace("\0", "");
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

        private void frmMobilePay_AllInPay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 27: //Esc
                    Close();
                    break;
                case 13:
                    // Enter is suppressed so the key press is not also handled by the focused
                    // control.
                    e.SuppressKeyPress = true;
                    DoOK();
                    break;
            }
        }
    }
}
