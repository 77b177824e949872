using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>VIP present goods (points exchange) picker.</summary>
    public class frmSelVIPPresentGoods : BaseForm
    {
        /// <summary>Input: member card number.</summary>
        public TextBox txtCardNo;
        /// <summary>Input: control holding the VIP id (its Text is set; a TextBox or Label).</summary>
        public TextBox iVipID;
        /// <summary>Input: member name.</summary>
        public TextBox txtVipName;
        /// <summary>Input: remaining points.</summary>
        public TextBox txtSpareFs;
    }
}
