using System;
using System.Data;
using BaseLib;

namespace POS.MobilePay
{
    /// <summary>Mobile (scan) payment dialog.</summary>
    public class frmMobilePay : BaseForm
    {
        /// <summary>title, amount text, bill no, pay type, extra, optional goods table.</summary>
        public frmMobilePay(string title, string amount, string billNo, int payType, string extra, DataTable goods) => throw new NotImplementedException();
        /// <summary>Output: provider transaction id.</summary>
        public string TransactionID { get; set; }
        /// <summary>Output: pay result (Result.Wosai_No read by frmSelMember.cs:268).</summary>
        public TPaySDK.PayResult Result { get; set; }
    }
}
