using System;
using BaseLib;

namespace POS
{
    /// <summary>Licence lease payment dialog.</summary>
    public class frmVerificationPay : BaseForm
    {
        /// <summary>Saves a lease-payment record for bill no; returns its id.</summary>
        public int SaveSysLeasePay(string billNo, int payType, int flag) => throw new NotImplementedException();
        /// <summary>Sends lease-payment record id for days; true on success.</summary>
        public bool SendSysLeasePay(int id, int days) => throw new NotImplementedException();
    }
}
