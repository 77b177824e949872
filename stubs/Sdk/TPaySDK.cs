// Stand-in for the TPaySDK payment library (its TPay/TPay2 clients, the Shouqianba/WoSai web client and the
// XJL XPaySDK/XPaySDK2 clients): a billing stand-in. No gateway is reached: every payment and refund answers
// declined, with a plain error text, unless a test has set Sdk.Billing.Approve; then it answers done, with the
// transaction and refund numbers derived from the request.
using System;

namespace TPaySDK
{
    /// <summary>Pay channel. frmMobilePay_Return uses WeChat/Alipay/WXTKQD, frmMobilePay_PAReturn uses WECHAT/ALIPAY/XJLWX; both sets must exist in ONE enum (the PAReturn file also imports WXPAY, so a second PayType there would be ambiguous). Numeric values unknown.</summary>
    public enum PayType
    {
        /// <summary>WeChat (frmMobilePay_Return).</summary>
        WeChat,
        /// <summary>Alipay (frmMobilePay_Return).</summary>
        Alipay,
        /// <summary>WeChat refund channel "WXTKQD" (default in frmMobilePay_Return).</summary>
        WXTKQD,
        /// <summary>WeChat (default in frmMobilePay_PAReturn).</summary>
        WECHAT,
        /// <summary>Alipay (frmMobilePay_PAReturn).</summary>
        ALIPAY,
        /// <summary>XJL WeChat (frmMobilePay_PAReturn).</summary>
        XJLWX,
    }

    /// <summary>Result of TPay/TPay2/Wosai calls (passed by ref, filled by the SDK).</summary>
    public class PayResult
    {
        /// <summary>True when the refund/payment succeeded; also set by callers.</summary>
        public bool isSuccess { get; set; }
        /// <summary>Raw result text, written to the pay log.</summary>
        public string Result_Text { get; set; }
        /// <summary>Error text shown to the user (may contain '\0').</summary>
        public string Error_Text { get; set; }
        /// <summary>收钱吧 transaction number (read via frmMobilePay.Result).</summary>
        public string Wosai_No { get; set; }
    }

    /// <summary>Pay/refund request parameters (Pay takes them all; before RefundCreate they are filled, but only Amount is passed on).</summary>
    public class PayParam
    {
        /// <summary>Remark ("").</summary>
        public string Mark { get; set; }
        /// <summary>Merchant order number.</summary>
        public string OrderCode { get; set; }
        /// <summary>Operator id ("p1").</summary>
        public string Operator { get; set; }
        /// <summary>Channel.</summary>
        public PayType type { get; set; }
        /// <summary>Shop id (SysVar.mbPay_shopid).</summary>
        public string Shopid { get; set; }
        /// <summary>Amount in fen (cents); assigned from int and (Int64).</summary>
        public long Amount { get; set; }
        /// <summary>Customer pay code scanned at the till ("" for refunds).</summary>
        public string PayCode { get; set; }
    }

    /// <summary>Refund-approval request for XPaySDK.RefundApproval.</summary>
    public class ApprovalReq
    {
        /// <summary>Merchant account (SysVar.mFPay_XJL_Code).</summary>
        public string account { get; set; }
        /// <summary>Merchant key (SysVar.mFPay_XJL_Key).</summary>
        public string password { get; set; }
        /// <summary>Original order number.</summary>
        public string oldOrderNo { get; set; }
        /// <summary>Refund order number from XPaySDK.RefundResults.refundInfo.newOrderNo.</summary>
        public string newOrderNo { get; set; }
    }

    /// <summary>Result of XPaySDK calls (passed by ref).</summary>
    public class Result
    {
        /// <summary>True on success.</summary>
        public bool Success { get; set; }
        /// <summary>Error text (may contain '\0'); logged and shown.</summary>
        public string err_msg { get; set; }
    }

    /// <summary>Type of XPaySDK.RefundResults.refundInfo (name guessed; only reached through the property chain).</summary>
    public class RefundInfo
    {
        /// <summary>Refund order number created by RefundCreate.</summary>
        public string newOrderNo { get; set; }
    }

    /// <summary>Type of XPaySDK.RefundResults (name guessed).</summary>
    public class RefundResults
    {
        /// <summary>Details of the created refund.</summary>
        public RefundInfo refundInfo { get; set; }
    }

    /// <summary>The gateway's answer to a refund, shared by the clients below.</summary>
    internal static class Gateway
    {
        /// <summary>Text of a declined refund of orderCode.</summary>
        internal static string Declined(string orderCode)
        {
            return "支付网关拒绝退款：订单[" + orderCode + "]未找到已支付的交易";
        }

        /// <summary>Text of a declined payment with the customer's pay code.</summary>
        internal static string PayDeclined(string payCode)
        {
            return "支付网关拒绝交易：付款码[" + payCode + "]的支付未完成";
        }

        /// <summary>Answers the payment param (amount in fen, customer's PayCode) in result.</summary>
        internal static void Pay(PayParam param, ref PayResult result)
        {
            if (result == null) result = new PayResult();
            if (Sdk.Billing.Approve)
            {
                result.isSuccess = true;
                result.Error_Text = "";
                result.Wosai_No = "T" + param.OrderCode;
                result.Result_Text = string.Format("支付成功：订单[{0}]，交易号[{1}]，渠道[{2}]，金额[{3}]分", param.OrderCode, result.Wosai_No, param.type, param.Amount);
            }
            else
            {
                result.isSuccess = false;
                result.Error_Text = PayDeclined(param.PayCode);
                result.Result_Text = result.Error_Text;
            }
        }

        /// <summary>Answers the refund refundNo of amount (fen) of orderCode in result.</summary>
        internal static void Refund(string refundNo, string orderCode, PayType type, long amount, ref PayResult result)
        {
            if (result == null) result = new PayResult();
            if (Sdk.Billing.Approve)
            {
                result.isSuccess = true;
                result.Error_Text = "";
                result.Result_Text = string.Format("退款成功：订单[{0}]，退款单号[{1}]，渠道[{2}]，金额[{3}]分", orderCode, refundNo, type, amount);
            }
            else
            {
                result.isSuccess = false;
                result.Error_Text = Declined(orderCode);
                result.Result_Text = result.Error_Text;
            }
        }
    }

    /// <summary>柏联 pay client (SysVar.pay).</summary>
    public class TPay
    {
        /// <summary>storeId/appId/appKey from SysVar.mbPay_*.</summary>
        public TPay(string storeId, string appId, string appKey) { }
        /// <summary>false = SDK shows no UI of its own.</summary>
        public bool isUI { get; set; }
        /// <summary>Initialises / signs in the client (called once after construction); there is no gateway to sign in to here.</summary>
        public void Start() { }
        /// <summary>Pays param (order param.OrderCode, amount in fen, customer's PayCode); fills result.</summary>
        public void Pay(PayParam param, ref PayResult result)
        {
            Gateway.Pay(param, ref result);
        }
        /// <summary>Refunds order orderCode of channel type for amount (fen); fills result.</summary>
        public void RefundCreate(string orderCode, PayType type, long amount, ref PayResult result)
        {
            Gateway.Refund(orderCode + "R", orderCode, type, amount, ref result);
        }
    }

    /// <summary>柏联/收钱吧 pay 2.0 client (SysVar.pay2, activation-code based).</summary>
    public class TPay2
    {
        /// <summary>vendorSn/vendorKey/activateCode from SysVar.mbPay_*.</summary>
        public TPay2(string vendorSn, string vendorKey, string activateCode) { }
        /// <summary>Activates / signs in the terminal; there is no gateway to sign in to here.</summary>
        public void Start() { }
        /// <summary>Pays param (order param.OrderCode, amount in fen, customer's PayCode); fills result.</summary>
        public void Pay(PayParam param, ref PayResult result)
        {
            Gateway.Pay(param, ref result);
        }
        /// <summary>Refund: refundRequestNo = new refund no, orderCode = original order, refundSn = bill-based refund no, amount in fen, operatorId ("1001"); fills result.</summary>
        public void RefundCreate(string refundRequestNo, string orderCode, string refundSn, PayType type, long amount, string operatorId, ref PayResult result)
        {
            Gateway.Refund(refundRequestNo, orderCode, type, amount, ref result);
        }
    }

    /// <summary>XJL (通联) pay client (SysVar.XPay).</summary>
    public class XPaySDK
    {
        /// <summary>code/key = SysVar.mFPay_XJL_Code / _Key.</summary>
        public XPaySDK(string code, string key) { }
        /// <summary>Initialises the client; there is no gateway to sign in to here.</summary>
        public void Start() { }
        /// <summary>Pays param (order param.OrderCode, amount in fen, customer's PayCode); fills result.</summary>
        public void Pay(PayParam param, ref Result result)
        {
            result = new Result();
            result.Success = Sdk.Billing.Approve;
            result.err_msg = result.Success ? "" : Gateway.PayDeclined(param.PayCode);
        }
        /// <summary>Refund application for orderNo with reason text; fills result and RefundResults.</summary>
        public void RefundCreate(string orderNo, string reason, ref Result result)
        {
            result = new Result();
            RefundResults = null;
            if (Sdk.Billing.Approve)
            {
                RefundResults = new RefundResults { refundInfo = new RefundInfo { newOrderNo = "R" + orderNo } };
                result.Success = true;
                result.err_msg = "";
            }
            else
            {
                result.Success = false;
                result.err_msg = Gateway.Declined(orderNo);
            }
        }
        /// <summary>Details of the last RefundCreate (refundInfo.newOrderNo).</summary>
        public RefundResults RefundResults { get; set; }
        /// <summary>Approves the pending refund described by req: the one the last RefundCreate made.</summary>
        public void RefundApproval(ApprovalReq req, ref Result result)
        {
            result = new Result();
            result.Success = Sdk.Billing.Approve && RefundResults != null && req.newOrderNo == RefundResults.refundInfo.newOrderNo;
            result.err_msg = result.Success ? "" : "退款审核失败：没有待审核的退款单[" + req.newOrderNo + "]";
        }
    }

    /// <summary>XJL (通联) pay client v2 (SysVar.XPay2).</summary>
    public class XPaySDK2
    {
        /// <summary>code/key = SysVar.mFPay_XJL_Code / _Key.</summary>
        public XPaySDK2(string code, string key) { }
        /// <summary>Initialises the client; there is no gateway to sign in to here.</summary>
        public void Start() { }
        /// <summary>Pays param (order param.OrderCode, amount in fen, customer's PayCode); fills result.</summary>
        public void Pay(PayParam param, ref TPaySDK.LFT.Result result)
        {
            result = new TPaySDK.LFT.Result();
            result.Success = Sdk.Billing.Approve;
            result.err_msg = result.Success ? "" : Gateway.PayDeclined(param.PayCode);
        }
        /// <summary>Refunds orderNo with new refundNo ("Re"+bill) and amount in yuan as text ("0.##"); fills result.</summary>
        public void RefundCreate(string orderNo, string refundNo, string amount, ref TPaySDK.LFT.Result result)
        {
            result = new TPaySDK.LFT.Result();
            result.Success = Sdk.Billing.Approve;
            result.err_msg = result.Success ? "" : Gateway.Declined(orderNo);
        }
    }

    /// <summary>收钱吧 (WoSai) pay base client; SysVar.pay_web is cast to it.</summary>
    public class Wosai_APay
    {
        /// <summary>Folder of the exe (with trailing '\'), where the SDK keeps its files.</summary>
        public string StartupPath { get; set; }
        /// <summary>Activates / signs in the terminal; there is no gateway to sign in to here.</summary>
        public void Start() { }
        /// <summary>Pays param (order param.OrderCode, amount in fen, customer's PayCode); fills result.</summary>
        public void Pay(PayParam param, ref PayResult result)
        {
            Gateway.Pay(param, ref result);
        }
        /// <summary>Refund (same shape as TPay2.RefundCreate).</summary>
        public void RefundCreate(string refundRequestNo, string orderCode, string refundSn, PayType type, long amount, string operatorId, ref PayResult result)
        {
            Gateway.Refund(refundRequestNo, orderCode, type, amount, ref result);
        }
    }

    /// <summary>收钱吧 web-API client (SysVar.pay_web); must be (convertible to) Wosai_APay.</summary>
    public class WoSai_WebPay : Wosai_APay
    {
        /// <summary>vendorSn, vendorKey, activateCode, API base URL (SysVar.mbPay_WebAPI_Http).</summary>
        public WoSai_WebPay(string vendorSn, string vendorKey, string activateCode, string apiHttp) { }
    }
}

namespace TPaySDK.LFT
{
    /// <summary>Result of XPaySDK2 calls (same members as TPaySDK.Result).</summary>
    public class Result
    {
        /// <summary>True on success.</summary>
        public bool Success { get; set; }
        /// <summary>Error text.</summary>
        public string err_msg { get; set; }
    }
}
