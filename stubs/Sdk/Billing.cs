// The one switch of the billing stand-ins in this folder (TPaySDK, GZTX WeChat Pay, Ping An open bank): every
// pay, query and refund answers unpaid or declined.
// Only a test's own call may set Approve, to see the till's paid path.
namespace Sdk
{
    public static class Billing
    {
        /// <summary>False (always, outside a test): every pay, query and refund is declined.</summary>
        public static bool Approve;
    }
}
