using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Generic numeric input dialog (qty, price, amount).</summary>
    public class frmInputTxt : BaseForm
    {
        /// <summary>Prompt text ("请输入单价：" etc.).</summary>
        public Label lbFlag;
        /// <summary>Entered value (parsed with CommFunc.ConvertDBNullToDecimal).</summary>
        public TextBox txtSendKey;
    }
}
