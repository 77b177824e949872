using BaseLib;

namespace POS
{
    /// <summary>Dialog that clears local business data after a reconnect.</summary>
    public class frmClearData : BaseForm { }
}
