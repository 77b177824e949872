using System;
using BaseLib;

namespace POS.WxPay
{
    /// <summary>WeChat micro-pay dialog.</summary>
    public class frmMicroPay : BaseForm
    {
        /// <summary>title, amount text.</summary>
        public frmMicroPay(string title, string amount) => throw new NotImplementedException();
        /// <summary>Output: WeChat transaction id.</summary>
        public string TransactionID { get; set; }
    }
}
