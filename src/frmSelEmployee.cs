using BaseLib;

namespace POS
{
    /// <summary>Sales-clerk picker.</summary>
    public class frmSelEmployee : BaseForm
    {
        /// <summary>Selected employee id.</summary>
        public int FItemID;
    }
}
