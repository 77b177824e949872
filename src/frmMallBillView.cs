using BaseLib;

namespace POS
{
    /// <summary>Online-mall order viewer (查看网上商城订单).</summary>
    public class frmMallBillView : BaseForm { }
}
