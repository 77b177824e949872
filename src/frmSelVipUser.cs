using System;
using BaseLib;

namespace POS
{
    /// <summary>VIP user picker.</summary>
    public class frmSelVipUser : BaseForm
    {
        /// <summary>vipId = current member id.</summary>
        public frmSelVipUser(int vipId) => throw new NotImplementedException();
        /// <summary>Selected VIP id (0 = none).</summary>
        public int iVipID;
    }
}
