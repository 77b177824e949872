using System;

namespace POS
{
    /// <summary>Receipt printing and cash drawer.</summary>
    public class SysPrint
    {
        /// <summary>Prints the sales receipt of bill no; bOpenCashBox also kicks the drawer.</summary>
        public void setPrinDataPos(string billNo, bool bOpenCashBox) => throw new NotImplementedException();
        /// <summary>Kicks the cash drawer (SysVar.sCashBoxPort).</summary>
        public void OpenCashbox() => throw new NotImplementedException();
        /// <summary>Prints the online-mall order with key kInterId (called with false: meaning of the flag unknown, e.g. preview/reprint).</summary>
        public void PrintMallBill(int kInterId, bool reprint) => throw new NotImplementedException();
    }
}
