using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Mobile-pay refund amount dialog.</summary>
    public class frmMobileRef : BaseForm
    {
        /// <summary>Shows paid amount, remaining refundable amount and a caption.</summary>
        public frmMobileRef(decimal amount, decimal remainingRefundAmount, string caption) => throw new NotImplementedException();
        /// <summary>Entered refund amount.</summary>
        public TextBox txtSendKey;
    }
}
