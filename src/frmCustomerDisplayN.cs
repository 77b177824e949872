using BaseLib;

namespace POS
{
    /// <summary>Customer-facing second screen, shown non-modal with Owner = main window when Parameter_Pos.mFCstShow_Flag.</summary>
    public class frmCustomerDisplayN : BaseForm { }
}
