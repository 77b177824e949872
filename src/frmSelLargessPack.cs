using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Gift package picker.</summary>
    public class frmSelLargessPack : BaseForm
    {
        /// <summary>Input: scanned package barcode.</summary>
        public string sCodeBar;
        /// <summary>Input: member card number.</summary>
        public string sMemberNum;
        /// <summary>Chosen rows (DataSource is a DataTable).</summary>
        public BindingSource binDetail;
    }
}
