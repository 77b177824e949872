// Stand-in for GZTX, the WeChat Pay (WxPayAPI) client library: a billing stand-in. No gateway is reached:
// a micro-pay is declined (WxPayException), an order query answers unpaid, a refund and a refund query
// answer failed, unless a test has set Sdk.Billing.Approve; then they answer paid/refunded with the numbers
// derived from the request. Answers are the library's "key=value<br>" result text. No statement exists.
using System;

namespace GZTX
{
    /// <summary>Exception thrown by the SDK classes below (only caught by src/).</summary>
    public class WxPayException : Exception
    {
        /// <summary>msg: what failed.</summary>
        public WxPayException(string msg) : base(msg)
        {
        }
    }

    /// <summary>The gateway's answer as result text, shared by the classes below.</summary>
    internal static class WxPayData
    {
        /// <summary>"key=value<br>" for each pair of keyValues.</summary>
        internal static string ToPrintStr(params string[] keyValues)
        {
            string str = "";
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
                str += string.Format("{0}={1}<br>", keyValues[i], keyValues[i + 1]);
            return str;
        }

        /// <summary>A new merchant order/refund number (time based).</summary>
        internal static string GenerateOutTradeNo()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }

    /// <summary>WeChat micro-pay (scan customer code).</summary>
    public class MicroPay
    {
        /// <summary>Micro-pay (刷卡支付) with the auth code scanned from the customer's WeChat; fee in fen as text; returns the result text; throws WxPayException.</summary>
        public static string Run(string body, string total_fee, string auth_code)
        {
            string out_trade_no = WxPayData.GenerateOutTradeNo();
            if (!Sdk.Billing.Approve)
                throw new WxPayException("刷卡支付失败：授权码[" + auth_code + "]的支付未完成，订单[" + out_trade_no + "]已撤销");
            return WxPayData.ToPrintStr("return_code", "SUCCESS", "result_code", "SUCCESS", "trade_type", "MICROPAY",
                "out_trade_no", out_trade_no, "transaction_id", "4200" + out_trade_no, "total_fee", total_fee, "body", body);
        }
    }

    /// <summary>WeChat order query.</summary>
    public class OrderQuery
    {
        /// <summary>Queries by transaction_id or out_trade_no; returns result text.</summary>
        public static string Run(string transaction_id, string out_trade_no)
        {
            return WxPayData.ToPrintStr("return_code", "SUCCESS", "result_code", "SUCCESS",
                "transaction_id", transaction_id, "out_trade_no", out_trade_no,
                "trade_state", Sdk.Billing.Approve ? "SUCCESS" : "NOTPAY",
                "trade_state_desc", Sdk.Billing.Approve ? "支付成功" : "订单未支付");
        }
    }

    /// <summary>WeChat refund.</summary>
    public class Refund
    {
        /// <summary>Refunds refund_fee of total_fee (fen, as text); returns result text.</summary>
        public static string Run(string transaction_id, string out_trade_no, string total_fee, string refund_fee)
        {
            if (!Sdk.Billing.Approve)
                return WxPayData.ToPrintStr("return_code", "SUCCESS", "result_code", "FAIL", "err_code", "TRADE_STATE_ERROR",
                    "err_code_des", "订单[" + out_trade_no + transaction_id + "]未支付，不能退款");
            string out_refund_no = WxPayData.GenerateOutTradeNo();
            return WxPayData.ToPrintStr("return_code", "SUCCESS", "result_code", "SUCCESS",
                "transaction_id", transaction_id, "out_trade_no", out_trade_no, "out_refund_no", out_refund_no,
                "refund_id", "5000" + out_refund_no, "total_fee", total_fee, "refund_fee", refund_fee);
        }
    }

    /// <summary>WeChat refund query.</summary>
    public class RefundQuery
    {
        /// <summary>Queries a refund by any of the ids; returns result text.</summary>
        public static string Run(string refund_id, string out_refund_no, string transaction_id, string out_trade_no)
        {
            if (!Sdk.Billing.Approve)
                return WxPayData.ToPrintStr("return_code", "SUCCESS", "result_code", "FAIL", "err_code", "REFUNDNOTEXIST",
                    "err_code_des", "退款单不存在");
            return WxPayData.ToPrintStr("return_code", "SUCCESS", "result_code", "SUCCESS",
                "transaction_id", transaction_id, "out_trade_no", out_trade_no, "refund_count", "1",
                "out_refund_no_0", out_refund_no, "refund_id_0", refund_id, "refund_status_0", "SUCCESS");
        }
    }

    /// <summary>WeChat statement download.</summary>
    public class DownloadBill
    {
        /// <summary>Downloads the statement of bill_date (yyyyMMdd) and bill_type (ALL/SUCCESS/REFUND); returns its text. Nothing is ever paid here, so no statement exists.</summary>
        public static string Run(string bill_date, string bill_type)
        {
            return WxPayData.ToPrintStr("return_code", "FAIL", "return_msg", "No Bill Exist");
        }
    }
}
