using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>Pick a held (suspended) bill.</summary>
    public class frmGetHandBill : BaseForm
    {
        /// <summary>Selected Temp_Pr_PosK.KInterID.</summary>
        public int mKinterID;
        /// <summary>Grid with the detail rows (DataSource is a DataTable).</summary>
        public DataGridView gridPos;
    }
}
