// Stand-in for the Ping An open bank API SDK (pingan.openbank.api.sdk): a billing stand-in.
// Declared types only until the checkout and refund issues give them their behaviour.
using System;
using Newtonsoft.Json.Linq;

namespace pingan.openbank.api.sdk.client
{
    using pingan.openbank.api.sdk.common.http;
    using pingan.openbank.api.sdk.entity;
    /// <summary>Gateway client, created from a .properties config.</summary>
    public class ApiClient
    {
        /// <summary>Singleton per configuration.</summary>
        public static ApiClient GetInstance<T>(T config) => throw new NotImplementedException();
        /// <summary>Signs and posts request; returns the HTTP result.</summary>
        public T Invoke<T>(SdkRequest request) where T : HttpResult => throw new NotImplementedException();
    }
}

namespace pingan.openbank.api.sdk.common.http
{
    public class HttpResult
    {
        /// <summary>Response body (JSON text).</summary>
        public string GetData() => throw new NotImplementedException();
    }
}

namespace pingan.openbank.api.sdk.common.util
{
    /// <summary>Reads a .properties config file.</summary>
    public class PropertyOper
    {
        /// <summary>fileName = "config.properties" / "config_dev.properties" next to the exe.</summary>
        public PropertyOper(string fileName) => throw new NotImplementedException();
    }
}

namespace pingan.openbank.api.sdk.entity
{
    public class SdkRequest
    {
        /// <summary>API path, e.g. "V1.0/order/aggregationMicropay".</summary>
        public void SetInterfaceName(string name) => throw new NotImplementedException();
        /// <summary>Request JSON body.</summary>
        public void SetBody(JObject body) => throw new NotImplementedException();
    }
}
