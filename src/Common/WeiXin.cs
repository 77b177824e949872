/*
 * Offers point-of-sale WeChat Pay operations: code payment, order query, refund, refund query and
 * bill download. Each method checks its required arguments, then calls the Run method of the
 * matching GZTX class. Every method returns a new dictionary with exactly one entry, and the key
 * tells the outcome. "prompt" holds a Chinese message when an argument is missing, and "result"
 * holds the string returned by Run. "WxPayException" or "Exception" holds a three-string array for
 * an error thrown by Run. Errors from Run are caught here, so callers look at the key rather than
 * handling exceptions.
 */
using GZTX;
using System;
using System.Collections.Generic;

namespace POS.Common {
    /// <summary>
    /// 商户平台微信支付方法
    /// </summary>
    public static class WeiXin {
        /// <summary>
        /// 刷卡支付：收银员使用扫码设备读取微信用户刷卡授权码以后，二维码或条码信息传送至商户收银台，由商户收银台或者商户后台调用该
        /// 接口发起支付
        /// </summary>
        /// <param name="body">商品描述</param>
        /// <param name="fee">总金额，单位分</param>
        /// <param name="auth_code">微信客户端显示的刷卡授权码</param>
        public static Dictionary<string, object> TrMicroPay(string body, string fee, string auth_code) {
            // A new dictionary is made on each call, and each path adds one key, so Add never
            // meets a duplicate.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The checks run in the order auth_code, body, fee, so only the first missing argument
            // is reported. The fee is only checked for being empty, not for being a whole number
            // of cents.
            if(String.IsNullOrEmpty(auth_code)) {
                dic.Add("prompt", "请输入授权码！");
            }
            else if(String.IsNullOrEmpty(body)) {
                dic.Add("prompt", "请输入商品描述！");
            }
            else if(String.IsNullOrEmpty(fee)) {
                dic.Add("prompt", "请输入商品总金额！");
            }
            else {
                try {
                    // Run's string is stored under "result" as it is, and this method does not
                    // inspect it for success or failure.
                    string s = MicroPay.Run(body, fee, auth_code);
                    dic.Add("result", s);
                }
                catch(WxPayException e) {
                    // The array holds, in order, the full ToString text, the stack trace and the
                    // message. The WxPayException handler comes before the general one, so
                    // payment-library errors are reported under their own key.
                    dic.Add("WxPayException", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
                catch(Exception e) {
                    dic.Add("Exception", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
            }
            return dic;
        }

        /// <summary>
        /// 查询订单：
        /// 1，收银员通过微信钱包提示的付款码或条码即时向用户收款时，可能会出现银行或其他原因导致的下单状态不确定（支付中），这时需使
        /// 用此接口查询订单状态；
        /// 2，对账时，对处理中或异常的订单进行查询，确认订单的实际状态。
        /// </summary>
        /// <param name="transaction_id">微信订单号</param>
        /// <param name="out_trade_no">商户订单号</param>
        static Dictionary<string, object> TrOrderQuery(string transaction_id, string out_trade_no) {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Only one of the two order numbers is required. The check passes if either one is
            // non-empty, and both are handed to Run unchanged.
            if(String.IsNullOrEmpty(transaction_id) && String.IsNullOrEmpty(out_trade_no)) {
                dic.Add("prompt", "微信订单号和商户订单号至少填写一个,微信订单号优先！");
            }
            else {
                try {
                    string s = OrderQuery.Run(transaction_id, out_trade_no);
                    dic.Add("result", s);
                }
                catch(WxPayException e) {
                    dic.Add("WxPayException", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
                catch(Exception e) {
                    dic.Add("Exception", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
            }
            return dic;
        }

        /// <summary>
        /// 申请退款：
        /// 当交易发生之后一段时间内，由于买家或者卖家的原因需要退款时，卖家可以通过退款接口将支付款退还给买家，微信将在收到退
        /// 款请求并且验证成功之后，按照退款规则将支付款按原路退到买家帐号上目前。订单状态，1）交易时间超过一年的订单无法提交退款；
        /// 2）微信支付退款支持单笔交易分多次退款,多次退款需要提交原支付订单的商户订单号和设置不同的退款单号。申请退款总金额不能
        /// 超过订单金额。一笔退款失败后重新提交，要采用原来的退款单号。一笔退款失败后重新提交，若总退款金额大于订单金额会引起退
        /// 款失败。注意：请求量按照 1.5 的倍数递增。
        /// </summary>
        /// <param name="transaction_id">微信订单号</param>
        /// <param name="out_trade_no">商户订单号</param>
        /// <param name="total_fee">订单总金额，单位为分</param>
        /// <param name="refund_fee">退款金额，单位为分</param>
        public static Dictionary<string, object> TrTransaction(string transaction_id, string out_trade_no, string total_fee, string refund_fee) {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // As with the order query, either identifier is enough. Both amounts must then be
            // non-empty strings in cents. The code here does not parse them or compare refund_fee
            // with total_fee.
            if(String.IsNullOrEmpty(transaction_id) && String.IsNullOrEmpty(out_trade_no)) {
                dic.Add("prompt", "微信订单号和商户订单号至少填一个！");
            }
            else if(String.IsNullOrEmpty(total_fee)) {
                dic.Add("prompt", "订单总金额必填！");
            }
            else if(String.IsNullOrEmpty(refund_fee)) {
                dic.Add("prompt", "退款金额必填！");
            }
            else {
                try {
                    // Both order numbers are forwarded as given, even when one of them is empty.
                    string s = Refund.Run(transaction_id, out_trade_no, total_fee, refund_fee);
                    dic.Add("result", s);
                }
                catch(WxPayException e) {
                    dic.Add("WxPayException", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
                catch(Exception e) {
                    dic.Add("Exception", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
            }
            return dic;
        }

        /// <summary>
        /// 退款查询：
        /// 提交退款申请后，通过调用该接口查询退款状态。退款有一定延时，用零钱支付的退款 20 分钟内到账，银行卡支付的退款 3 个工作日后
        /// 重新查询退款状态。
        /// </summary>
        /// <param name="refund_id">微信退款单号</param>
        /// <param name="out_refund_no">商户退款单号</param>
        /// <param name="transaction_id">微信订单号</param>
        /// <param name="out_trade_no">商户订单号</param>
        public static Dictionary<string, object> TrRefundQuery(string refund_id, string out_refund_no, string transaction_id, string out_trade_no) {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // The prompt appears only when all four identifiers are empty. Any single one lets the
            // query go ahead, with all four passed to Run.
            if(String.IsNullOrEmpty(refund_id) && String.IsNullOrEmpty(out_refund_no) &&
                String.IsNullOrEmpty(transaction_id) && String.IsNullOrEmpty(out_trade_no)) {
                dic.Add("prompt", "微信订单号、商户订单号、商户退款单号、微信退款单号选填至少一个，微信退款单号优先！");
            }
            else {
                try {
                    string s = RefundQuery.Run(refund_id, out_refund_no, transaction_id, out_trade_no);
                    dic.Add("result", s);
                }
                catch(WxPayException e) {
                    dic.Add("WxPayException", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
                catch(Exception e) {
                    dic.Add("Exception", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
            }
            return dic;
        }

        /// <summary>
        /// 下载对账单：
        /// 商户可以通过该接口下载历史交易清单，比如掉单、系统错误等导致商户侧和微信侧数据不一致，通过对账单核对后可校正支
        /// 付状态。注意：1) 微信侧未成功下单的交易不会出现在对账单中。支付成功后撤销的交易会出现在对账单中，跟原支付单订单
        /// 号一致； 2) 对账单中涉及金额的字段单位为“元”； 3)对账单接口只能下载三个月以内的账单。
        /// </summary>
        /// <param name="bill_date">对账单日期，微信侧未成功下单的交易不会出现在对账单中</param>
        /// <param name="bill_type">账单类型，包括：ALL、SUCCESS、REFUND、RECHARGE_REFUND</param>
        public static Dictionary<string, object> TrDownloadBill(string bill_date, string bill_type) {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Only the date is required. bill_type is passed on as given, including when it is
            // null or empty.
            if(String.IsNullOrEmpty(bill_date)) {
                dic.Add("prompt", "请输入对账单日期！");
            }
            else {
                try {
                    string s = DownloadBill.Run(bill_date, bill_type);
                    dic.Add("result", s);
                }
                catch(WxPayException e) {
                    dic.Add("WxPayException", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
                catch(Exception e) {
                    dic.Add("Exception", new string[] { e.ToString(), e.StackTrace, e.Message });
                }
            }
            return dic;
        }
    }
}
