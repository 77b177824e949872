using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Stock query dialog.</summary>
    public class frmStockTotalTime : BaseForm
    {
        /// <summary>Input: search text (cleared).</summary>
        public TextBox txtKey;
        /// <summary>Output: chosen goods id/code.</summary>
        public TextBox txtResult;
    }
}
