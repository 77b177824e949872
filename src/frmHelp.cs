using BaseLib;

namespace POS
{
    /// <summary>Hot-key help window (modal).</summary>
    public class frmHelp : BaseForm { }
}
