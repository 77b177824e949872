/*
 * Charges a customer's scanned WeChat payment code for the constructor's amount through
 * WeiXin.TrMicroPay, running on the UI thread. DoOK, run by the OK button or Enter, logs the
 * start, calls the gateway and looks for a transaction_id in the reply. On success it stores the
 * trade and transaction numbers in SysVar and sets DialogResult to OK. On failure it logs and
 * shows the reply text and reselects the code for another scan.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BaseLib;
using POS.Common;

namespace POS.WxPay
{
    /// <summary>
    /// 微信刷卡支付：扫顾客微信付款码，经商户平台（WeiXin.TrMicroPay）收款
    /// </summary>
    public partial class frmMicroPay : BaseForm
    {
        /// <summary>微信支付订单号</summary>
        public string TransactionID { get; set; }

        string mTitle = "";
        decimal mAmount = 0;

        /// <summary>title 商品描述，amount 金额</summary>
        public frmMicroPay(string title, string amount)
        {
            mTitle = title;
            mAmount = CommFunc.ConvertDBNullToDecimal(amount);
            InitializeComponent();
        }

        private void frmMicroPay_Load(object sender, EventArgs e)
        {
            lblCaption.Text = "微信支付：" + mTitle;
            lblAmount.Text = "金额：" + mAmount.ToString("0.00");
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
        }

        //刷卡支付
        public override void DoOK()
        {
            lbl_msg1.Text = "提示：正在处理,请稍候........";
            // Forces the label to paint now: the gateway call below blocks the UI thread, so
            // without this the message would appear only after the call returns.
            lbl_msg1.Refresh();
            string sTxt = "微信支付," + mTitle + "，支付金额[" + mAmount.ToString("0.00") + "]";
            // The id returned here is passed as the third argument of the closing WriteWxPayLog
            // call, so both calls share one id.
            int iWxPayID = SysFunction.WriteWxPayLog(sTxt, 0, 0, false);
            // The fee goes in fen, as text.
            Dictionary<string, object> dic = WeiXin.TrMicroPay(mTitle, Convert.ToInt32(mAmount * 100).ToString(), txtSendKey.Text.Trim());
            string sResult = "";
            if (dic.ContainsKey("result"))
            {
                // The result text is "key=value<br>" pairs; a payment done carries its transaction_id.
                sResult = dic["result"].ToString();
                string sTradeNo = "";
                foreach (string sItem in sResult.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int i = sItem.IndexOf('=');
                    if (i < 0) continue;
                    // Only the text before the first '=' is the key, and the value keeps any later
                    // '=' signs, so "transaction_id=42=1" yields "42=1".
                    if (sItem.Substring(0, i) == "transaction_id") TransactionID = sItem.Substring(i + 1);
                    if (sItem.Substring(0, i) == "out_trade_no") sTradeNo = sItem.Substring(i + 1);
                }
                // A reply without a transaction_id counts as a failure, and the whole result text
                // is logged and shown.
                if (!string.IsNullOrEmpty(TransactionID))
                {
                    SysFunction.WriteWxPayLog(sResult, 1, iWxPayID, true);
                    SysVar.mPOS_Trace = sTradeNo;
                    SysVar.mPOS_Refno = TransactionID;
                    SysVar.mPOS_CardType = "微信支付";
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            else if (dic.ContainsKey("prompt"))
            {
                sResult = dic["prompt"].ToString();
            }
            else
            {
                // With neither key present, the third item of the last value in the dictionary
                // becomes the message; each value is cast to string[].
                foreach (object oValue in dic.Values) sResult = ((string[])oValue)[2];
            }
            SysFunction.WriteWxPayLog(sResult, 1, iWxPayID, false);
            lbl_msg1.Text = "支付失败：" + sResult;
            txtSendKey.Focus();
            // Selecting the old code lets the next scan replace it rather than append to it.
            txtSendKey.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMicroPay_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form handle Esc and Enter before the code box does, and
            // SuppressKeyPress keeps Enter from reaching the box.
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
