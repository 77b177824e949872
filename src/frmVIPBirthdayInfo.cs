/*
 * Lists members whose card state is 0 and whose birthday month and day match today's date on the
 * server, fetched from headquarters through RmoWebService one page at a time. SetLoadDataPage must
 * run before the first BindData: iPageSize starts at 0, and the page-count division in BindData
 * needs it to be at least 1. The page buttons and the PageUp/PageDown keys change iPageIndex, then
 * call BindData again for that page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 今日生日会员：从总部分页取今天过生日的会员
    /// </summary>
    public partial class frmVIPBirthdayInfo : BaseForm
    {
        public DataTable dtGoods = null;
        private int iPageIndex = 0;
        private int iPageSize = 0;
        private int iRowCount = 0;

        public frmVIPBirthdayInfo()
        {
            InitializeComponent();
            this.gridList.AutoGenerateColumns = false;
        }

        //每页行数按表格高度算，从第一页开始
        public void SetLoadDataPage()
        {
            iPageIndex = 0;
            // Page size is the number of rows that fit below the header. For example, a client
            // height of 300, a header of 30 and a row of 27 give 270/27 = 10 rows. Math.Max keeps
            // the size at 1 when the grid is shorter than one row.
            iPageSize = Math.Max(1, (gridList.ClientSize.Height - gridList.ColumnHeadersHeight) / gridList.RowTemplate.Height);
        }

        //取当前页的生日会员
        public void BindData()
        {
            string sSql = @"from VIP_UserInfo left outer join VIP_Group on VIP_UserInfo.VIP_VGID = VIP_Group.VGItemID
                where (VIP_UserInfo.CardState = 0) and (month(VIP_UserInfo.Birthday) = month(getdate())) and (day(VIP_UserInfo.Birthday) = day(getdate()))";
            sSql = string.Format("Declare @PageIndex int Declare @PageSize int Set @PageIndex = {0} Set @PageSize = {1} ", iPageIndex, iPageSize) +
                SysFunction.GetPageSQL("VIP_UserInfo.VIP_InterID", "VIP_UserInfo.CardNo, VIP_UserInfo.UserName, VIP_UserInfo.Telephone, VIP_UserInfo.Birthday, VIP_Group.VG_mc, VIP_UserInfo.mSpareFs", sSql);
            dtGoods = RmoWebService.GetPosDataTableBySql(sSql);
            if (dtGoods == null)
                dtGoods = new DataTable();
            // The total count comes back as FRowCount on every row of the page, so the first row
            // is enough. An empty page gives 0.
            iRowCount = dtGoods.Rows.Count > 0 ? CommFunc.ConvertDBNullToInt32(dtGoods.Rows[0]["FRowCount"]) : 0;
            gridList.DataSource = dtGoods;
            // The page count rounds up: 23 members at 10 per page gives (23+9)/10 = 3. Math.Max
            // still shows "1/1" when nobody matches.
            lblPage.Text = string.Format("共 {0} 人，第 {1}/{2} 页", iRowCount, iPageIndex + 1, Math.Max(1, (iRowCount + iPageSize - 1) / iPageSize));
        }

        private void btnPrePage_Click(object sender, EventArgs e)
        {
            if (iPageIndex == 0) return;
            iPageIndex--;
            BindData();
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // This stops on the last page. With index 2, size 10 and 23 members, (2+1)*10 = 30 >=
            // 23, so nothing happens.
            if ((iPageIndex + 1) * iPageSize >= iRowCount) return;
            iPageIndex++;
            BindData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmVIPBirthdayInfo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 27://ESC 
                    this.Close();
                    break;
                case 33://PageUp 
                    // The click handlers are called directly with null arguments, which is fine
                    // because they never read sender or e.
                    btnPrePage_Click(null, null);
                    break;
                case 34://PageDown 
                    btnNextPage_Click(null, null);
                    break;
            }
        }
    }
}
