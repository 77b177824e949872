/*
 * Shows the active members whose card number equals the given number or whose telephone matches
 * it, and returns the chosen member's internal ID in txtResult. The constructor stores the number,
 * Load builds and runs the query and binds the grid, and FormShowed puts focus on the grid. The OK
 * button, a double-click on a data row and the Enter key all go through DoOK, which writes the ID
 * and sets DialogResult to OK. Cancel and Esc close the form without setting a result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 选择会员：卡号或电话查到多个会员时列出，选中会员的内码放在 txtResult
    /// </summary>
    public partial class frmGetVipUser : BaseForm
    {
        private string sNumber = "";

        public frmGetVipUser(string number)
        {
            InitializeComponent();
            sNumber = number;
        }

        private void frmGetVipUser_Load(object sender, EventArgs e)
        {
            // 与查会员时的条件相同：有效卡，卡号或电话(设置了模糊查找时电话包含该号码)，按连线方式限定门店
            string strSQL = @"SELECT VIP_UserInfo.VIP_InterID, VIP_UserInfo.CardNo, VIP_UserInfo.UserName, VIP_UserInfo.Telephone,
                VIP_Group.VG_mc, VIP_UserInfo.mSpareJe, VIP_UserInfo.mSpareFs
                FROM VIP_UserInfo LEFT OUTER JOIN VIP_Group ON VIP_UserInfo.VIP_VGID = VIP_Group.VGItemID
                WHERE (VIP_UserInfo.CardState = 0) and (VIP_UserInfo.CardNo = @mNumber or VIP_UserInfo.Telephone like @mPhone)";
            // Link type 1 limits members to the current stock ID, and type 2 to any storage of the
            // current company; any other value adds no store filter.
            if (SysVar.mVIP_LinkType == 1)
                strSQL = strSQL + " and (VIP_UserInfo.FStockID = @mStockID)";
            else if (SysVar.mVIP_LinkType == 2)
                strSQL = strSQL + " and (VIP_UserInfo.FStockID in (Select stid from Storage where FCompID = @mCompID))";
            SqlParameterList lstCmdParameters = new SqlParameterList();
            lstCmdParameters.Add("@mNumber", SqlDbType.VarChar, sNumber);
            // With iGetVipPhone set to 1 the phone is matched as a substring, so number 1234
            // becomes %1234%; otherwise the pattern has no added wildcards.
            lstCmdParameters.Add("@mPhone", SqlDbType.VarChar, SysVar.iGetVipPhone == 1 ? "%" + sNumber + "%" : sNumber);
            // Both store parameters are always added, even when the query text does not use them.
            lstCmdParameters.Add("@mStockID", SqlDbType.Int, SysVar.iStockID);
            lstCmdParameters.Add("@mCompID", SqlDbType.Int, SysVar.iCompID);
            // Turned off so the grid shows only its designed columns and does not add one per
            // query field.
            gridVipUser.AutoGenerateColumns = false;
            gridVipUser.DataSource = DataHelperLocal.GetDataTable(strSQL + " order by VIP_UserInfo.CardNo", lstCmdParameters.Get_List());
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            gridVipUser.Focus();
        }

        //选定会员
        public override void DoOK()
        {
            if (gridVipUser.CurrentRow == null)
            {
                MessageBox.Show("请选择会员！", "提示");
                return;
            }
            DataRow dr = ((DataRowView)gridVipUser.CurrentRow.DataBoundItem).Row;
            // The caller reads the member ID from txtResult once the dialog returns OK.
            txtResult.Text = CommFunc.ConvertDBNullToInt32(dr["VIP_InterID"]).ToString();
            DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DoOK();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridVipUser_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so double-clicking a header does not confirm.
            if (e.RowIndex >= 0)
                this.DoOK();
        }

        private void gridVipUser_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                // Key value 13 is Enter: it is marked handled, then the current row is confirmed.
                case 13:
                    e.Handled = true;
                    this.DoOK();
                    break;
                // Key value 27 is Esc: the form closes without setting txtResult.
                case 27:
                    this.Close();
                    break;
            }
        }
    }
}
