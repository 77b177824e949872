using BaseLib;

namespace POS
{
    /// <summary>Remote server (Rmo) connection settings dialog (super user only).</summary>
    public class frmConnectToRmo : BaseForm { }
}
