using System.Data;
using BaseLib;

namespace POS
{
    /// <summary>Largess (gift) goods picker.</summary>
    public class frmSelLargess : BaseForm
    {
        /// <summary>Chosen gift goods rows.</summary>
        public DataTable dtGoodsGet;
    }
}
