/*
 * Customer-facing form that shows the store name and a member, amount, points and bill-state line
 * pushed to it by its owning sales window. On load it fills the second monitor without a border
 * when one exists, or else sits at the bottom-right of the primary working area. It then attaches
 * SetMemberCustDisp to the owner's setMemberCustDisp and shows a blank state, and it detaches
 * again when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseLib;

namespace POS
{
    /// <summary>
    /// 顾客副屏：由销售界面(Owner)的 setMemberCustDisp 事件显示会员、金额、积分和单据状态
    /// </summary>
    public partial class frmCustomerDisplayN : BaseForm
    {
        public frmCustomerDisplayN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示时不抢销售界面的焦点
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void frmCustomerDisplayN_Load(object sender, EventArgs e)
        {
            lblStore.Text = SysVar.storeName;
            // 有第二块屏时铺满第二块屏，否则放在主屏右下角
            if (Screen.AllScreens.Length > 1)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.Bounds = Screen.AllScreens[1].Bounds;
            }
            else
            {
                Rectangle rect = Screen.PrimaryScreen.WorkingArea;
                this.Location = new Point(rect.Right - this.Width, rect.Bottom - this.Height);
            }
            frmMainWin frmMain = this.Owner as frmMainWin;
            if (frmMain != null) frmMain.setMemberCustDisp += SetMemberCustDisp;
            // Blank start: an empty member name, amount 0.00, points 0 and the welcome text.
            SetMemberCustDisp("", 0, 0, 0);
        }

        /// <summary>
        /// 显示会员信息；sBillState 0 新单，1 已结账
        /// </summary>
        private void SetMemberCustDisp(string sMemberName, decimal dAmount, decimal dIntegral, int sBillState)
        {
            lblMember.Text = "会员：" + sMemberName;
            // The amount always keeps two decimals (3 becomes 3.00), while points drop trailing
            // zeros (12.50 becomes 12.5, and 0 stays 0).
            lblAmount.Text = "金额：" + dAmount.ToString("#0.00");
            lblIntegral.Text = "积分：" + dIntegral.ToString("#0.##");
            lblState.Text = sBillState == 1 ? "谢谢惠顾，欢迎再次光临！" : "欢迎光临！";
        }

        private void frmCustomerDisplayN_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmMainWin frmMain = this.Owner as frmMainWin;
            // Detaching keeps the owner's event from calling into this closed form; it only works
            // if the owner is still the same frmMainWin at close.
            if (frmMain != null) frmMain.setMemberCustDisp -= SetMemberCustDisp;
        }
    }
}
