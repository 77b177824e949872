using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Goods sales promotion lookup.</summary>
    public class frmGoodsSalesPr : BaseForm
    {
        /// <summary>Input: search text (pre-filled).</summary>
        public TextBox txtKey;
        /// <summary>Output: chosen goods id/code.</summary>
        public TextBox txtResult;
    }
}
