using System;
using BaseLib;

namespace POS
{
    /// <summary>Bank card terminal (POS) settings / sign-in dialog.</summary>
    public class frmSetBankCardPF : BaseForm
    {
        /// <summary>Called as ("1", "900", 0) at start-up, then GetSignInPos(); meaning of the arguments unknown (type / trade code / flag).</summary>
        public frmSetBankCardPF(string type, string code, int flag) => throw new NotImplementedException();
        /// <summary>Performs the bank terminal sign-in.</summary>
        public void GetSignInPos() => throw new NotImplementedException();
    }
}
