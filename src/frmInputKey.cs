using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Generic one-line input (password) dialog.</summary>
    public class frmInputKey : BaseForm
    {
        /// <summary>Prompt text.</summary>
        public Label lbFlag;
        /// <summary>Input box (PasswordChar may be set).</summary>
        public TextBox txtSendKey;
    }
}
