using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Generic numeric/option entry ("other" functions).</summary>
    public class frmOther : BaseForm
    {
        /// <summary>Entered integer (Convert.ToInt32 after DialogResult.OK).</summary>
        public TextBox txtKey;
    }
}
