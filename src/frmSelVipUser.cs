/*
 * Picks the member for a sale. The caller reads the public iVipID after the form closes with OK,
 * and 0 means no member. A member is looked up by the text in the search box through
 * GetMemberInfo, or, on load, by the id passed in. The first returned row is shown by
 * A_SetVipInfo, which also sets iVipID, so confirming always takes the last member displayed. F6
 * clears the member and still returns OK, F7 searches and ESC closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 读会员卡：按卡号或电话查本地会员，本地没有时到总部取，选定会员的内码放在 iVipID（0 为不用会员）
    /// </summary>
    public partial class frmSelVipUser : BaseForm
    {
        /// <summary>
        /// Holds the selected member's id; 0 means no member.
        /// </summary>
        public int iVipID = 0;

        public frmSelVipUser(int vipId)
        {
            InitializeComponent();
            iVipID = vipId;
        }

        //加载窗口：单据上已有会员时先显示该会员
        private void frmSelVipUser_Load(object sender, EventArgs e)
        {
            // A member already chosen by the caller is shown at once, using location type 0 and
            // the id instead of search text.
            if (iVipID > 0)
                A_GetVipInfo(0, iVipID);
        }

        protected override void FormShowed(object sender, EventArgs e)
        {
            base.FormShowed(sender, e);
            txtSendKey.Focus();
        }

        //查会员资料
        private void A_GetVipInfo(int mLocaType, int hMemberID)
        {
            SysMemberService sysMemberService = new SysMemberService();
            // Searches pass member id 0 and SysVar.mVIP_LocaType, while the load path passes the
            // id with type 0.
            DataTable dt = sysMemberService.GetMemberInfo(txtSendKey.Text.Trim(), hMemberID, mLocaType, false);
            // 多个会员时没有选择，或商城会员在总部没有找到
            if (dt == null)
                return;
            // An empty result clears the display and resets iVipID to 0, dropping any earlier
            // selection.
            if (dt.Rows.Count == 0)
            {
                A_SetVipInfo(null);
                MessageBox.Show("没此会员卡号,请检查!", "提示");
                return;
            }
            A_SetVipInfo(dt.Rows[0]);
            // 查到后清空输入框，再按回车即确定
            txtSendKey.Text = "";
        }

        //显示会员资料
        private void A_SetVipInfo(DataRow dr)
        {
            // iVipID changes only here and in btnSetCancel_Click.
            iVipID = dr == null ? 0 : CommFunc.ConvertDBNullToInt32(dr["VIP_InterID"]);
            lblCardNo.Text = dr == null ? "" : CommFunc.ConvertDBNullToString(dr["CardNo"]);
            lblUserName.Text = dr == null ? "" : CommFunc.ConvertDBNullToString(dr["UserName"]);
            lblTelephone.Text = dr == null ? "" : CommFunc.ConvertDBNullToString(dr["Telephone"]);
            lblGroup.Text = dr == null ? "" : CommFunc.ConvertDBNullToString(dr["VG_mc"]);
            // The balance shows two decimals and the points show none, so 12.3 becomes "12.30" and
            // 88.7 becomes "89".
            lblSpareJe.Text = dr == null ? "" : CommFunc.ConvertDBNullToDecimal(dr["mSpareJe"]).ToString("0.00");
            lblSpareFs.Text = dr == null ? "" : CommFunc.ConvertDBNullToDecimal(dr["mSpareFs"]).ToString("0");
        }

        //执行确定按钮
        public override void DoOK()
        {
            if (iVipID == 0)
            {
                MessageBox.Show("未选择会员");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnGetVipCard_Click(object sender, EventArgs e)
        {
            A_GetVipInfo(SysVar.mVIP_LocaType, 0);
        }

        //取消会员：单据不再用会员
        private void btnSetCancel_Click(object sender, EventArgs e)
        {
            // Cancelling still returns OK, so the caller tells it apart by iVipID being 0.
            this.iVipID = 0;
            this.DialogResult = DialogResult.OK;
        }

        //回车：输入了卡号时查会员，否则确定
        private void txtSendKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                // A successful search empties the box, so a second Enter confirms that member.
                if (txtSendKey.Text.Trim() == "")
                    DoOK();
                else
                    A_GetVipInfo(SysVar.mVIP_LocaType, 0);
            }
        }

        private void frmSelVipUser_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form even while the search box has focus.
            switch (e.KeyValue)
            {
                case 27://ESC 
                    this.Close();
                    break;
                case 117:    //F6
                    // The click handlers ignore their arguments, so null is passed.
                    btnSetCancel_Click(null, null);
                    break;
                case 118:  //F7
                    btnGetVipCard_Click(null, null);
                    break;
            }
        }
    }
}
