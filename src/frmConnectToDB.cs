using BaseLib;

namespace POS
{
    /// <summary>Dialog to edit/test the local DB connection (shown when DataHelperLocal.CheckLocalConn fails); DialogResult.OK when connected.</summary>
    public class frmConnectToDB : BaseForm { }
}
