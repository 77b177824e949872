// Stand-in for GZTX, the WeChat Pay (WxPayAPI) client library: a billing stand-in.
// Declared types only until the checkout and refund issues give them their behaviour.
using System;

namespace GZTX
{
    /// <summary>Exception thrown by the SDK classes below (only caught by src/).</summary>
    public class WxPayException : Exception
    {
    }

    /// <summary>WeChat micro-pay (scan customer code).</summary>
    public class MicroPay
    {
        /// <summary>Micro-pay (刷卡支付) with the auth code scanned from the customer's WeChat; fee in fen as text; returns the result text; throws WxPayException.</summary>
        public static string Run(string body, string total_fee, string auth_code) => throw new NotImplementedException();
    }

    /// <summary>WeChat order query.</summary>
    public class OrderQuery
    {
        /// <summary>Queries by transaction_id or out_trade_no; returns result text.</summary>
        public static string Run(string transaction_id, string out_trade_no) => throw new NotImplementedException();
    }

    /// <summary>WeChat refund.</summary>
    public class Refund
    {
        /// <summary>Refunds refund_fee of total_fee (fen, as text); returns result text.</summary>
        public static string Run(string transaction_id, string out_trade_no, string total_fee, string refund_fee) => throw new NotImplementedException();
    }

    /// <summary>WeChat refund query.</summary>
    public class RefundQuery
    {
        /// <summary>Queries a refund by any of the ids; returns result text.</summary>
        public static string Run(string refund_id, string out_refund_no, string transaction_id, string out_trade_no) => throw new NotImplementedException();
    }

    /// <summary>WeChat statement download.</summary>
    public class DownloadBill
    {
        /// <summary>Downloads the statement of bill_date (yyyyMMdd) and bill_type (ALL/SUCCESS/REFUND); returns its text.</summary>
        public static string Run(string bill_date, string bill_type) => throw new NotImplementedException();
    }
}
