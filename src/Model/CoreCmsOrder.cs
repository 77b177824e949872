using System;
using System.Collections.Generic;

namespace Model
{
    /// <summary>Online order downloaded at login (frmLogin.DownLoadOrderList0618) and written to Pr_PosK/Pr_PosMx/Pr_PosPay.</summary>
    public class CoreCmsOrder
    {
        /// <summary>Order number (becomes PBillNo).</summary>
        public string orderId { get; set; }
        /// <summary>Shift bill number the order belongs to.</summary>
        public string classBillNo { get; set; }
        /// <summary>Order time (PPOSDate / PPOSTime / reckoning year+month).</summary>
        public DateTime createTime { get; set; }
        /// <summary>Paid amount (PRealAmount).</summary>
        public decimal payedAmount { get; set; }
        /// <summary>Order lines.</summary>
        public List<CoreCmsOrderItem> items { get; set; }
        /// <summary>Payments.</summary>
        public List<corecmsorderpay> paymentList { get; set; }
    }
}
