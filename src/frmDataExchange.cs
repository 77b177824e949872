using System;
using BaseLib;

namespace POS
{
    /// <summary>Data up/download form (also run hidden in background); uploads pending sales.</summary>
    public class frmDataExchange : BaseForm
    {
        /// <summary>Callback with a status text (e.g. number of new bills).</summary>
        public delegate void A_SendNewBill(string str);
        /// <summary>Raised with a message for the main window's data-exchange indicator.</summary>
        public event A_SendNewBill sNewBillCount;
        /// <summary>Uploads one sale (Pr_PosK.KInterID) of shift classId at once; returns the head-office id (stored in FHeaQ_InterID), &lt;= 0 on failure.</summary>
        public int A_UpPosData_One(int kInterId, int classId) => throw new NotImplementedException();
    }
}
