// Stand-in for the Ping An open bank API SDK (pingan.openbank.api.sdk): a billing stand-in. No gateway is
// reached: every request answers the JSON shape PingAnBankService.PostData parses with an error Code and
// Message (declined), unless a test has set Sdk.Billing.Approve; then it answers without a Code and with a
// Data object whose order numbers are derived from the request (a refund: ReturnOrderStatus 1, done).
using System;
using Newtonsoft.Json.Linq;

namespace pingan.openbank.api.sdk.client
{
    using pingan.openbank.api.sdk.common.http;
    using pingan.openbank.api.sdk.entity;
    /// <summary>Gateway client, created from a .properties config.</summary>
    public class ApiClient
    {
        private static ApiClient mInstance;

        /// <summary>Singleton per configuration.</summary>
        public static ApiClient GetInstance<T>(T config)
        {
            if (mInstance == null) mInstance = new ApiClient();
            return mInstance;
        }

        /// <summary>Signs and posts request; returns the HTTP result.</summary>
        public T Invoke<T>(SdkRequest request) where T : HttpResult, new()
        {
            JObject body = request.mBody ?? new JObject();
            JObject answer = new JObject();
            if (!Sdk.Billing.Approve)
            {
                answer.Add("Code", "E50001");
                answer.Add("Message", "平安银行拒绝交易：商户[" + body.Value<string>("TraderNo") + "]未开通" + request.mInterfaceName);
            }
            else
            {
                // The order this request is about: a refund's own number, else the (original) merchant order.
                string orderNo = body.Value<string>("ReturnOrderNo") ?? body.Value<string>("TraderOrderNo") ?? body.Value<string>("OldMerOrderNo");
                JObject data = new JObject();
                data.Add("BankOrderNo", "PA" + orderNo);
                if (request.mInterfaceName == "V1.0/order/applyRefund")
                {
                    data.Add("ReturnOrderNo", orderNo);
                    data.Add("ReturnAmt", body["ReturnAmt"]);
                    data.Add("ReturnOrderStatus", 1);   // 1 退款成功 (callers treat only 4 as failed)
                }
                answer.Add("Message", "成功");
                answer.Add("Data", data);
            }
            T result = new T();
            result.mData = answer.ToString(Newtonsoft.Json.Formatting.None);
            return result;
        }
    }
}

namespace pingan.openbank.api.sdk.common.http
{
    public class HttpResult
    {
        internal string mData;

        /// <summary>Response body (JSON text).</summary>
        public string GetData()
        {
            return mData;
        }
    }
}

namespace pingan.openbank.api.sdk.common.util
{
    /// <summary>Reads a .properties config file.</summary>
    public class PropertyOper
    {
        /// <summary>fileName = "config.properties" / "config_dev.properties" next to the exe. Nothing in it is needed here: no gateway is reached.</summary>
        public PropertyOper(string fileName) { }
    }
}

namespace pingan.openbank.api.sdk.entity
{
    public class SdkRequest
    {
        internal string mInterfaceName;
        internal JObject mBody;

        /// <summary>API path, e.g. "V1.0/order/aggregationMicropay".</summary>
        public void SetInterfaceName(string name)
        {
            mInterfaceName = name;
        }

        /// <summary>Request JSON body.</summary>
        public void SetBody(JObject body)
        {
            mBody = body;
        }
    }
}
