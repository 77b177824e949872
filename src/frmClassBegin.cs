using BaseLib;

namespace POS
{
    /// <summary>Start-of-shift (开班) dialog shown by frmLogin.showClassBegin after the server closed the shift; Cancel = continue login.</summary>
    public class frmClassBegin : BaseForm { }
}
