using BaseLib;

namespace POS
{
    /// <summary>POS terminal (机台号) picker shown at login when SysVar.iClientPosID &lt; 2000; OK = chosen.</summary>
    public class frmPosInfoSel : BaseForm { }
}
