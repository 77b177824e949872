using BaseLib;

namespace POS
{
    /// <summary>Licence registration / verification dialog.</summary>
    public class frmVerification : BaseForm { }
}
