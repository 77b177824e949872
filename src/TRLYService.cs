using System;
using System.Collections.Generic;

namespace POS
{
    /// <summary>HTTP client of the TRLY head-office API (login, shifts, orders, users).</summary>
    public static class TRLYService
    {
        /// <summary>Cashier login; resp.code 0 = ok.</summary>
        public static Model.TRLYResp Login(string userName, string password) => throw new NotImplementedException();
        /// <summary>Gets the server copy of shift classBillNo (data = CoreCmsPosClass).</summary>
        public static Model.TRLYResp GetPosClass(string classBillNo) => throw new NotImplementedException();
        /// <summary>Fetches/stores the POS API token.</summary>
        public static void GetPosToken() => throw new NotImplementedException();
        /// <summary>Clerk list of the store.</summary>
        public static List<Model.SysUser> GetSysUserClerkPageList() => throw new NotImplementedException();
        /// <summary>All users of the store.</summary>
        public static List<Model.SysUser> GetSysUser() => throw new NotImplementedException();
        /// <summary>Downloads orders (data = List&lt;CoreCmsOrder&gt; JSON, otherData = List&lt;CoreCmsPosClass&gt; JSON).</summary>
        public static Model.TRLYResp DownLoadOrderList() => throw new NotImplementedException();
        /// <summary>Asks whether bill no may be cancelled (code 0 = yes, msg = reason).</summary>
        public static Model.TRLYResp CheckOrderCanCancel(string billNo) => throw new NotImplementedException();
    }
}
