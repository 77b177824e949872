/*
 * Wraps the Ping An open-bank SDK for the POS: each public operation builds a JObject request
 * body, sends it through PostData to a named interface, and returns the reply as a PAResp.
 * BuildCommonRequestBody supplies the fields every call shares, read from SysVar's merchant code
 * and store id, so those must be set (RegisterDevice does so) before other calls. PostData sends
 * each request through one lazily created ApiClient and turns empty replies and exceptions into a
 * PAResp with Code "1". When a reply carries a Code, GetErrorMessage picks the message text.
 */
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pingan.openbank.api.sdk.client;
using pingan.openbank.api.sdk.common.http;
using pingan.openbank.api.sdk.common.util;
using pingan.openbank.api.sdk.entity;
using System;
using System.Collections.Generic;

namespace POS
{
    public class PingAnBankService
    {
        // 使用延迟初始化确保线程安全且仅初始化一次
        private static readonly Lazy<ApiClient> apiClientLazy = new Lazy<ApiClient>(() =>
        {
            // The factory runs on first use of ApiClientInstance; if it throws, Lazy keeps that
            // exception and throws it again on every later access instead of retrying.
            var propertyOper = new PropertyOper("config.properties");
            return ApiClient.GetInstance<PropertyOper>(propertyOper);
        }, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

        // 通过静态属性访问实例
        private static ApiClient ApiClientInstance => apiClientLazy.Value;


        /// <summary>
        /// Holds the deserialized bank reply; PostData also fills it itself with Code "1" when the
        /// call fails.
        /// </summary>
        public class PAResp
        {
            public object Errors { get; set; }
            /// <summary>
            /// Declared dynamic, so callers read reply fields without compile-time checks.
            /// </summary>
            public dynamic Data { get; set; }
            public string Message { get; set; }

            /// <summary>
            /// PostData treats any non-empty Code as a reason to replace Message with the extracted
            /// error text.
            /// </summary>
            public string Code { get; set; }
        }


        /// <summary>
        /// 聚合扫码支付
        /// </summary>
        /// <param name="AuthCode">码值</param>
        /// <param name="amount">原价金额</param>
        /// <param name="payCode">平台编号【指定时必须填写平台类型 ，不指定时填0】</param>
        /// <param name="pBillNo">订单号【12-32个数字、大小写字母和下划线组成,订单号生成规则：1-6位商户代码+不重复的流水号(与冲正，撤销，退货时的订单号一致)】</param>
        /// <param name="sendTime">交易请求时间【格式为yyyymmddhh24miss】</param>
        /// <returns></returns>
        public static PAResp Pay(string AuthCode, decimal amount, string payCode, string pBillNo, string sendTime)
        {
            var dic = BuildCommonRequestBody();
            dic.Add("TraderOrderNo", pBillNo);
            dic.Add("OrderSendTime", sendTime);
            if (!string.IsNullOrEmpty(payCode))
                dic.Add("PayModeNo", payCode);
            // The current shift number from SysVar goes into the remark, so the bank-side order
            // can be traced to a shift.
            var classBillNo = "班次号:" + SysVar.iClassBillNo;
            dic.Add("OrderRemark", classBillNo);
            dic.Add("AuthCode", AuthCode);
            // Amount is sent in fen: 12.34 becomes 1234; Convert.ToInt32 rounds half to even, so
            // 0.125 gives 12.
            dic.Add("TranAmt", Convert.ToInt32((amount) * 100));//金额，单位为分
            dic.Add("TerminalId", SysVar.terminalId);
            dic.Add("TerminalIp", new GetHardwareInfo().GetIPAddress());
            var jsonValue = PostData("V1.0/order/aggregationMicropay", dic);
            return jsonValue;
        }

        /// <summary>
        /// /冲正/撤销订单
        /// </summary>
        /// <param name="pBillNo"></param>
        /// <returns></returns>
        public static PAResp RevokeOrder(string pBillNo, string oldOrderSendTime)
        {
            var dic = BuildCommonRequestBody();
            dic.Add("OldOrderSendTime", oldOrderSendTime);
            // The order is identified by its number plus its original send time, so the caller
            // must pass the same time string used for Pay.
            dic.Add("OldMerOrderNo", pBillNo);
            var jsonValue = PostData("V1.0/order/revokeOrder", dic);
            var msg = Newtonsoft.Json.JsonConvert.SerializeObject(jsonValue);
            return jsonValue;
        }

        /// <summary>
        /// 申请退款
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="pBillNo"></param>
        /// <param name="OldOrderSendTime"></param>
        /// <param name="refundRemark"></param>
        /// <param name="refBillNo"></param>
        /// <returns></returns>
        public static PAResp ApplyRefund(string amount, string pBillNo, string oldOrderSendTime, string refundRemark, string refBillNo)
        {
            var dic = BuildCommonRequestBody();
            dic.Add("ReturnOrderNo", refBillNo);
            // The stored send time is parsed with the current culture and reformatted to
            // yyyyMMddHHmmss; an unparseable string throws here, before PostData, so the caller
            // sees the exception.
            dic.Add("OldOrderSendTime", Convert.ToDateTime(oldOrderSendTime).ToString("yyyyMMddHHmmss"));
            dic.Add("OldMerOrderNo", pBillNo);
            dic.Add("ReturnOrderSendTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
            // The string amount is parsed as decimal first: "12.5" becomes 1250 fen.
            dic.Add("ReturnAmt", Convert.ToInt32(Convert.ToDecimal(amount) * 100));//金额，单位为分
            dic.Add("RefundRemark", $"班次号:{SysVar.iClassBillNo}");
            var jsonValue = PostData("V1.0/order/applyRefund", dic);
            var msg = Newtonsoft.Json.JsonConvert.SerializeObject(jsonValue);
            return jsonValue;
        }

        /// <summary>
        /// 终端进件
        /// </summary>
        /// <param name="no">商户号</param>
        /// <param name="storeId">门店号</param>
        /// <returns></returns>
        public static PAResp RegisterDevice(string no, string storeId)
        {
            // Written to SysVar before building the body, so this and every later request carries
            // the new merchant code and store id.
            SysVar.merchantCode = no;
            SysVar.PAStoreId = storeId;
            var dic = BuildCommonRequestBody();
            dic.Add("TerminalType", "2");
            dic.Add("TraderTerminalId", SysFunction.GetBillNo());
            // Because PAStoreId was just set to storeId, the common body already has StoreId when
            // storeId is non-empty; the check adds it only otherwise, since JObject.Add throws on
            // a duplicate key.
            if (!dic.TryGetValue("StoreId", out JToken existingStoreId)) { dic.Add("StoreId", storeId); }
            var jsonValue = PostData("V1.0/order/terminalIncoming", dic);
            return jsonValue;
        }

        /// <summary>
        /// 聚合金融支付
        /// </summary>
        /// <param name="authCode">被扫码</param>
        public static void AggregationMicropay(string authCode)
        {
            // Works apart from the rest of the class: it makes its own client from
            // config_dev.properties, sends a fixed amount of "1" with the literal trader and
            // terminal values, returns nothing, and writes any exception to the console.
            try
            {

                // 主账户
                String traderNo = "YOUR_TRADER_NO";

                PropertyOper propertyOper = new PropertyOper("config_dev.properties");

                ApiClient client = ApiClient.GetInstance<PropertyOper>(propertyOper);
                JObject requestJson = new JObject();
                requestJson.Add("TraderNo", traderNo);
                // Order number and send time both come from the current clock, to the second.
                requestJson.Add("TraderOrderNo", "O" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                requestJson.Add("OrderSendTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                requestJson.Add("AuthCode", authCode);//"用户主扫显示的二维码"
                requestJson.Add("TranAmt", "1");
                requestJson.Add("TerminalId", "YOUR_TERMINAL_ID");
                requestJson.Add("TerminalIp", new GetHardwareInfo().GetIPAddress());
                requestJson.Add("MrchCode", traderNo);
                requestJson.Add("CnsmrSeqNo", Guid.NewGuid().ToString());

                var json1 = JsonConvert.SerializeObject(requestJson);

                SdkRequest sdkRequest = new SdkRequest();
                sdkRequest.SetInterfaceName("V1.0/order/aggregationMicropay");
                sdkRequest.SetBody(requestJson);
                HttpResult result = client.Invoke<HttpResult>(sdkRequest);

                string data = result.GetData();
            }
            catch (Exception oe)
            {
                Console.WriteLine(oe);
            }
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="orderNo">订单号</param>

        public static PAResp QuerySingleOrder(string orderNo, string sendTime)
        {
            var dic = BuildCommonRequestBody();
            dic.Add("TraderOrderNo", orderNo);
            dic.Add("OrderSendTime", sendTime);
            var jsonValue = PostData("V1.0/order/querySingleOrder", dic);
            return jsonValue;
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="orderNo">订单号</param>
        public static PAResp QuerySingleOrder(string orderNo, string StoreId, DateTime ordertTime)
        {
            var dic = BuildCommonRequestBody();
            dic.Add("TraderOrderNo", orderNo);
            // The send time is the original order's, which the bank matches the order by.
            dic.Add("OrderSendTime", ordertTime.ToString("yyyyMMddHHmmss"));
            // Removed first because JObject.Add throws if BuildCommonRequestBody already added the
            // session's StoreId; this lets the caller's store id win.
            dic.Remove("StoreId");
            dic.Add("StoreId", StoreId);
            var jsonValue = PostData("V1.0/order/querySingleOrder", dic);
            return jsonValue;
        }

        private static JObject BuildCommonRequestBody()
        {
            var dic = new JObject();
            dic.Add("TraderNo", SysVar.merchantCode);
            dic.Add("MrchCode", SysVar.merchantCode);
            dic.Add("CnsmrSeqNo", Guid.NewGuid().ToString());
            // Year and month are added as integers, not joined, so March gives the year plus 3.
            dic.Add("AppVersionNo", DateTime.Now.Year + DateTime.Now.Month);
            // StoreId is left out entirely when no store is set, which RegisterDevice and the
            // second QuerySingleOrder rely on when they check for or remove it.
            if (!string.IsNullOrEmpty(SysVar.PAStoreId))
            {
                dic.Add("StoreId", SysVar.PAStoreId);
            }
            return dic;
        }


        /// <summary>
        /// url is the SDK interface name, not a full address; the SDK client resolves it using its
        /// properties file.
        /// </summary>
        public static PAResp PostData(string url, JObject requestBody)
        {
            var result = new PAResp();
            try
            {
                var requestBodyJson = JsonConvert.SerializeObject(requestBody);
                SdkRequest sdkRequest = new SdkRequest();
                sdkRequest.SetInterfaceName(url);
                sdkRequest.SetBody(requestBody);
                var RequestStr = JsonConvert.SerializeObject(sdkRequest);

                HttpResult httpResult = ApiClientInstance.Invoke<HttpResult>(sdkRequest);
                string retValue = httpResult.GetData();

                // A reply with no data counts as a failure and gets the same Code "1" as an
                // exception, so callers can test Code alone.
                if (httpResult == null || string.IsNullOrEmpty(httpResult.GetData()))
                {
                    return new PingAnBankService.PAResp
                    {
                        Code = "1",
                        Message = "平安银行接口请求异常"
                    };
                }

                // 解析响应数据
                result = JsonConvert.DeserializeObject<PAResp>(retValue);
                // Only the raw reply text is passed on, so GetErrorMessage can read fields such as
                // ExtendData that PAResp does not declare.
                if (!string.IsNullOrEmpty(result.Code))
                {
                    result.Message = GetErrorMessage(retValue);
                }

            }
            catch (Exception err)
            {
                // result is still the empty PAResp made at the start unless deserialization got
                // this far, so any fields set before the throw remain.
                result.Message = "平安银行接口请求异常:" + err.Message;
                result.Code = "1";
            }

            return result;
        }

        /// <summary>
        /// 错误类型判断
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static string GetErrorMessage(string jsonString)
        {
            try
            {
                // Tries sources in order: first entry of Errors, then ExtendData.TxnReturnMsg,
                // then top-level Message, and finally a fixed unknown-error text.
                if (string.IsNullOrEmpty(jsonString))
                    return "JSON字符串为空";

                // 解析JSON字符串
                dynamic response = JObject.Parse(jsonString);
                // 检查Errors字段是否存在且不为null
                if (response?.Errors != null && response.Errors.Count > 0)
                {
                    // 返回Errors数组的第一个ErrorMessage值
                    return response.Errors[0]?.ErrorMessage?.ToString() ?? "错误信息未定义";
                }
                else if (response?.ExtendData?.TxnReturnMsg != null)
                {
                    // 返回扩展数据中的错误信息
                    return response.ExtendData.TxnReturnMsg.ToString();
                }

                // 如果没有明确的错误信息，返回主消息
                return response?.Message?.ToString() ?? "未知错误";
            }
            catch (Newtonsoft.Json.JsonException ex)
            {
                // 处理JSON解析异常
                Console.WriteLine($"JSON解析失败: {ex.Message}");
                // JObject.Parse throws JsonReaderException, a JsonException subtype, for malformed
                // text, so bad replies end here with a fixed message.
                return "JSON解析失败";
            }
            catch (Exception ex)
            {
                // 处理其他异常
                Console.WriteLine($"处理异常: {ex.Message}");
                // Other failures, such as dynamic member access on an unexpected JSON shape,
                // return a generic text instead of propagating.
                return "处理错误";
            }
        }
    }
}
