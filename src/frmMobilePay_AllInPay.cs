using System;
using BaseLib;

namespace POS.MobilePay
{
    /// <summary>AllInPay (通联) payment dialog.</summary>
    public class frmMobilePay_AllInPay : BaseForm
    {
        /// <summary>title, amount text, bill no, pay type.</summary>
        public frmMobilePay_AllInPay(string title, string amount, string billNo, int payType) => throw new NotImplementedException();
        /// <summary>Output: provider transaction id.</summary>
        public string TransactionID { get; set; }
    }
}
