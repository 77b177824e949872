using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Checkout (settlement) dialog.</summary>
    public class frmSetBalance : BaseForm
    {
        /// <summary>vipId = current member, payType = preselected payment type.</summary>
        public frmSetBalance(int vipId, int payType) => throw new NotImplementedException();
        /// <summary>Input: bill header table (binMaster.DataSource).</summary>
        public DataTable dtMaster;
        /// <summary>Input: bill lines table (binDetail.DataSource).</summary>
        public DataTable dtSlaver;
        /// <summary>Member card box; Text and Tag (member id) are copied in.</summary>
        public TextBox txtCardNo;
        /// <summary>Output: open the cash drawer when printing.</summary>
        public bool isOpenCashBox;
    }
}
