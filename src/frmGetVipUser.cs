using System;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>VIP lookup dialog by card/phone number.</summary>
    public class frmGetVipUser : BaseForm
    {
        /// <summary>number = card/phone number to look up.</summary>
        public frmGetVipUser(string number) => throw new NotImplementedException();
        /// <summary>Selected VIP_InterID as text.</summary>
        public TextBox txtResult;
    }
}
