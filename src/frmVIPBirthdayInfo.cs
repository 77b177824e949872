using System;
using System.Data;
using BaseLib;

namespace POS
{
    /// <summary>VIP birthday reminder list.</summary>
    public class frmVIPBirthdayInfo : BaseForm
    {
        /// <summary>Members with a birthday today (form is shown only when Rows.Count &gt; 0).</summary>
        public DataTable dtGoods;
        /// <summary>Prepares paging of the list.</summary>
        public void SetLoadDataPage() => throw new NotImplementedException();
        /// <summary>Loads dtGoods.</summary>
        public void BindData() => throw new NotImplementedException();
    }
}
