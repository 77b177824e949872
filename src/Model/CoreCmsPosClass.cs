using System;

namespace Model
{
    /// <summary>Cash-register shift as known by the server (TRLYService.GetPosClass / DownLoadOrderList).</summary>
    public class CoreCmsPosClass
    {
        /// <summary>Shift bill number.</summary>
        public string classBillNo { get; set; }
        /// <summary>Shift start (BeginTime; Convert.ToDateTime'd for ClassDate).</summary>
        public DateTime starTime { get; set; }
        /// <summary>Shift end.</summary>
        public DateTime endTime { get; set; }
        /// <summary>Number of bills in the shift.</summary>
        public int billCount { get; set; }
        /// <summary>Server total of the shift, compared with local sum(PRealAmount).</summary>
        public decimal classOrderAmount { get; set; }
        /// <summary>Invoice / hand-over number written to Pr_PosClass.FBillcode.</summary>
        public string invoiceNo { get; set; }
        /// <summary>NC (ERP) push state: 1 = being handed over, 2 = done (close shift locally), 3 = pushed.</summary>
        public int ncStatus { get; set; }
    }
}
